/*
 * Shapes the MSD sheet payload. MSDReportSheetDTO carries dated MSDReportItemDTO rows in the
 * inherited item list, plus the BAList and FranchiseList headers. Each row carries its own
 * baInfoList and franchiseInfoList figures, and nothing here checks that row lists match the
 * header lists in length.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Daily sales BA report
    /// </summary>
    public class MBAInfoDTO
    {
        [JsonProperty("counterInfo")]
        public string CounterInfo;
        [JsonProperty("baName")]
        public string BAName;
    }

    /// <summary>
    /// cho MSDReportItemDTO sales of each axis  
    /// </summary>
    public class MSDAxisDTO
    {
        [JsonProperty("amount")]
        public decimal Amount;
        [JsonProperty("units")]
        public decimal Units;
    }
    public class MSDBADTO
    {
        [JsonProperty("amount")]
        public decimal Amount;
        [JsonProperty("unit")]
        public decimal Unit;
        /// <summary>
        /// The key is "trans" while the field is Transaction, so keep the attribute when renaming.
        /// </summary>
        [JsonProperty("trans")]
        public decimal Transaction;
        [JsonProperty("newCustomer")]
        public decimal NewCustomer;
    }
    public class MSDReportItemDTO
    {
        [JsonProperty("date")]
        public DateTime Date;
        [JsonProperty("amount")]
        public decimal Amount;
        [JsonProperty("units")]
        public decimal Units;
        /// <summary>
        /// These keys are short forms ("numTrans", "ocTrans", "ncTrans", "otcTrans") that differ
        /// from the field names below them.
        /// </summary>
        [JsonProperty("numTrans")]
        public decimal NoTrans;
        [JsonProperty("ocTrans")]
        public decimal OldCustomer;
        [JsonProperty("ncTrans")]
        public decimal NewCustomer;
        [JsonProperty("otcTrans")]
        public decimal OneTimeCustomer;
        [JsonProperty("baInfoList")]
        public List<MSDBADTO> baInfoList;
        [JsonProperty("franchiseInfoList")]
        public List<MSDAxisDTO> franchiseInfoList;
    }
    public class MSDReportSheetDTO : DRBaseListDTO<MSDReportItemDTO>
    {
        /// <summary>
        /// A plain flag sent with the sheet, which stays false when the key is absent.
        /// </summary>
        [JsonProperty("isTotal")]
        public bool IsTotal;
        [JsonProperty("baList")]
        public List<MBAInfoDTO> BAList;
        [JsonProperty("franchiseList")]
        public List<string> FranchiseList;
    }
}
