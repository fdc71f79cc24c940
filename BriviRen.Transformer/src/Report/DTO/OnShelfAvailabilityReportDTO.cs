/*
 * Models an on-shelf availability sheet with one row per material: codes, description, category,
 * price, class and status, plus a quantity for each counter. The sheet adds the counters' brief
 * names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class OnSheftAvSheetReportDTO : DRBaseListDTO<OnShelfAvailabilityReportDTO>
    {
        /// <summary>
        /// No JsonProperty, so it is read and written under the name counterBriefNames.
        /// </summary>
        public List<String> counterBriefNames { get; set; }
    }

    public class OnShelfCounterDTO
    {
        [JsonProperty("counterCode")]
        public string CounterCode { get; set; }

        /// <summary>
        /// Nullable, so a JSON null quantity stays null instead of failing or reading as 0.
        /// </summary>
        [JsonProperty("quantity")]
        public int? Quantity { get; set; }
    }

    public class OnShelfAvailabilityReportDTO
    {
        [JsonProperty("sapCode")]
        public string SAPCode { get; set; }

        [JsonProperty("upc")]
        public string UPC { get; set; }

        [JsonProperty("materialDescription")]
        public string MaterialDescription { get; set; }

        [JsonProperty("category")]
        public string Catergory { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("itemClass")]
        public string ItemClass { get; set; }

        [JsonProperty("descriptionStatus")]
        public string DescriptionStatus { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Entries pair a counter code with that counter's quantity of this material.
        /// </summary>
        [JsonProperty("items")]
        public List<OnShelfCounterDTO> Items { get; set; }
    }
}
