/*
 * Describes the JSON shape of a CRM gift report sheet. The sheet holds a summary of inventory
 * rows, one list per movement kind. Each row names a gift and a counter and carries quantities
 * keyed by month. Detail, totals and counter headers sit beside the summary. Json.NET maps the
 * camel-case keys onto these public fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class CRMGiftReportDTO : DRBaseDTO
    {
        [JsonProperty("reportSumVO")]
        public CRMGiftReportSumDTO ReportSum;

        [JsonProperty("giftDetailVO")]
        public CRMGiftDetailDTO GiftDetail;

        [JsonProperty("giftTotals")]
        public List<CRMGiftTotalDTO> GiftTotals;

        [JsonProperty("counterHeaders")]
        public List<string> CounterHeaders;

        /// <summary>
        /// A missing key leaves this false; a JSON null here is rejected because bool is not
        /// nullable.
        /// </summary>
        [JsonProperty("isTotalSheet")]
        public bool IsTotalSheet;
    }

    public class CRMGiftReportInvDTO
    {
        [JsonProperty("giftCode")]
        public string GiftCode;

        [JsonProperty("giftName")]
        public string GiftName;

        [JsonProperty("upc")]
        public string Upc;

        [JsonProperty("counterCode")]
        public string CounterCode;

        [JsonProperty("counterName")]
        public string CounterName;

        /// <summary>
        /// Each entry pairs a month number with a quantity. The wire key is invItemVOs, so the
        /// field can be renamed but the attribute must stay.
        /// </summary>
        [JsonProperty("invItemVOs")]
        public List<CRMGiftReportMonthItemDTO> MonthItems;
    }

    public class CRMGiftReportMonthItemDTO
    {
        [JsonProperty("month")]
        public int Month;

        [JsonProperty("quantity")]
        public decimal Quantity;
    }

    public class CRMGiftReportSumDTO
    {
        [JsonProperty("importReportVOs")]
        public List<CRMGiftReportInvDTO> ImportReports;

        [JsonProperty("exportReportVOs")]
        public List<CRMGiftReportInvDTO> ExportReports;

        [JsonProperty("storeReportVOs")]
        public List<CRMGiftReportInvDTO> StoreReports;

        [JsonProperty("openingReportVOs")]
        public List<CRMGiftReportInvDTO> OpeningReports;

        [JsonProperty("exportAdjustReportVOs")]
        public List<CRMGiftReportInvDTO> ExportAdjustReports;

        /// <summary>
        /// Year arrives as a string here, unlike the int Year in DailyReportDTO.
        /// </summary>
        [JsonProperty("year")]
        public string Year;
    }
}
