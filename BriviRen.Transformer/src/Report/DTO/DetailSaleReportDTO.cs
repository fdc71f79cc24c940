/*
 * Describes a detailed sale report sheet as sale lines grouped by axis. Each
 * DetailSaleAxisReportDTO names an axis and lists its lines. DetailSaleReportDTO closes
 * DRBaseListDTO over those groups. Each line holds receipt number, customer contact and location,
 * item codes and name, quantity, price, discount, real amount and the staff code and name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class DetailSaleAxisReportDTO
    {
        [JsonProperty("axis")]
        public string axis { get; set; }

        /// <summary>
        /// Each line also carries its own axis value, so group and line both hold it.
        /// </summary>
        [JsonProperty("items")]
        public List<DetailSaleItemDTO> items { get; set; }
    }

    public class DetailSaleItemDTO
    {
        /// <summary>
        /// Non-nullable, so a missing saleDate leaves DateTime.MinValue and a JSON null fails
        /// deserialization.
        /// </summary>
        [JsonProperty("saleDate")]
        public DateTime saleDate { get; set; }
        [JsonProperty("receiptNumber")]
        public string receiptNumber { get; set; }
        [JsonProperty("customerCode")]
        public string customerCode { get; set; }
        [JsonProperty("customerName")]
        public string customerName { get; set; }
        [JsonProperty("address")]
        public string address { get; set; }
        [JsonProperty("tel1")]
        public string tel1 { get; set; }
        [JsonProperty("tel2")]
        public string tel2 { get; set; }
        [JsonProperty("district")]
        public string district { get; set; }
        [JsonProperty("province")]
        public string province { get; set; }
        [JsonProperty("axis")]
        public string axis { get; set; }
        [JsonProperty("category")]
        public string category { get; set; }
        [JsonProperty("sku")]
        public string sku { get; set; }
        [JsonProperty("upc")]
        public string upc { get; set; }
        [JsonProperty("itemName")]
        public string itemName { get; set; }
        /// <summary>
        /// qty, price, discount and realAmount are stored as given; nothing here computes
        /// realAmount from the others.
        /// </summary>
        [JsonProperty("qty")]
        public decimal qty { get; set; }
        [JsonProperty("price")]
        public decimal price { get; set; }
        [JsonProperty("discount")]
        public decimal discount { get; set; }
        [JsonProperty("realAmount")]
        public decimal realAmount { get; set; }
        [JsonProperty("baCodeName")]
        public string baCodeName { get; set; }
        [JsonProperty("baName")]
        public string baName { get; set; }
    }

    public class DetailSaleReportDTO : DRBaseListDTO<DetailSaleAxisReportDTO>
    {
    }
}
