/*
 * Models a stock movement report as a tree. Regions hold counters with a SAP code, counters hold
 * named groups, and each group lists items. Items carry codes, English and Vietnamese names, price
 * and the quantities oQty, rQty, iTrQty, oTrQty, isuQty, returnQty and adjustQty. axis, franchise,
 * soldQty and counterCode have no JsonProperty and match by their own names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BriviRen.WSProxy;

namespace BriviRen.Transformer.Report.DTO
{
    public class StkMoReportDTO
    {
        [JsonProperty("regionName")]
        public string regionName { get; set; }

        [JsonProperty("items")]
        public List<StkMoCounterDTO> items { get; set; }
    }

    public class StkMoCounterDTO
    {
        [JsonProperty("counterName")]
        public string counterName { get; set; }

        [JsonProperty("sapCode")]
        public string sapCode { get; set; }

        [JsonProperty("items")]
        public List<StkMoInDTO> items { get; set; }
    }

    public class StkMoInDTO
    {
        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("items")]
        public List<StkMoItemDTO> items { get; set; }
    }

    public class StkMoItemDTO
    {
        [JsonProperty("sku")]
        public string sku { get; set; }

        [JsonProperty("upc")]
        public string upc { get; set; }

        [JsonProperty("elredexCode")]
        public string elredexCode { get; set; }

        [JsonProperty("nameEn")]
        public string nameEn { get; set; }

        [JsonProperty("nameVn")]
        public string nameVn { get; set; }

        public string axis { get; set; }

        public string franchise { get; set; }

        /// <summary>
        /// Decimal price and quantities default to 0 on a missing key; a JSON null for any of them
        /// fails deserialization.
        /// </summary>
        [JsonProperty("price")]
        public decimal price { get; set; }

        [JsonProperty("oQty")]
        public decimal oQty { get; set; }

        [JsonProperty("rQty")]
        public decimal rQty { get; set; }

        [JsonProperty("iTrQty")]
        public decimal iTrQty { get; set; }

        [JsonProperty("oTrQty")]
        public decimal oTrQty { get; set; }

        [JsonProperty("isuQty")]
        public decimal isuQty { get; set; }

        /// <summary>
        /// Nothing here computes soldQty; it holds what the soldQty key carries, or 0 when absent.
        /// </summary>
        public decimal soldQty { get; set; }

        public string counterCode { get; set; }

        [JsonProperty("returnQty")]
        public decimal returnQty { get; set; }

        [JsonProperty("adjustQty")]
        public decimal adjustQty { get; set; }
    }
}
