/*
 * Shapes a stock movement sheet for one counter and month. Each MStockMovementItemDTO row in the
 * inherited item list carries an opening quantity and a list of MStockMovementDayDTO entries, each
 * holding the received, transfer, issued and sold figures for its date.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class MStockMovementDayDTO
    {
        [JsonProperty("date")]
        public DateTime Date;
        /// <summary>
        /// Key "receive" maps to Received, and the attribute, not the field name, must match the
        /// JSON.
        /// </summary>
        [JsonProperty("receive")]
        public decimal Received;
        [JsonProperty("transferIn")]
        public decimal TransferIn;
        [JsonProperty("transferOut")]
        public decimal TransferOut;
        [JsonProperty("issued")]
        public decimal Issued;
        [JsonProperty("soldOut")]
        public decimal SoldOut;
    }

    public class MStockMovementItemDTO
    {
        [JsonProperty("sku")]
        public string Sku;
        [JsonProperty("desc")]
        public string Description;
        [JsonProperty("volume")]
        public string Volume;
        [JsonProperty("price")]
        public decimal Price;
        [JsonProperty("franchiseName")]
        public string FranchiseName;
        [JsonProperty("franchiseCode")]
        public string FranchiseCode;
        [JsonProperty("opening")]
        public decimal OpeningQty;
        [JsonProperty("listStockDays")]
        public List<MStockMovementDayDTO> ListStockDays;
        /// <summary>
        /// No attribute here, so Newtonsoft.Json uses the name CounterCode itself as the key.
        /// </summary>
        public string CounterCode;
    }
    
    public class MStockMovementReportSheetDTO : DRBaseListDTO<MStockMovementItemDTO>
    {
        [JsonProperty("counterCode")]
        public string CounterCode;
        [JsonProperty("counterName")]
        public string CounterName;
        [JsonProperty("dkshCode")]
        public string DKSHCode;
        /// <summary>
        /// Month is an int with no year alongside it in this class.
        /// </summary>
        [JsonProperty("month")]
        public int Month;
        [JsonProperty("inventoryType")]
        public string InventoryType;
    }
}
