/*
 * Shapes a link-sale diagnosis sheet. Each LinkSaleDiagnoseDTO is a franchise with its customer
 * count and a list of related franchises, each with its own count. LinkSaleDiagnoseExDTO adds
 * brand and franchise names on top of DRBaseListDTO.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class LinkSaleDiagnoseExDTO : DRBaseListDTO<LinkSaleDiagnoseDTO>
    {
        [JsonProperty("brand")]
        public string brand;
        /// <summary>
        /// Without JsonProperty, this field is matched by its own name, franchise.
        /// </summary>
        public string franchise;
    }

    public class LinkSaleDiagnoseDTO
    {
        [JsonProperty("frCode")]
        public string frCode { get; set; }
        [JsonProperty("frName")]
        public string frName { get; set; }
        /// <summary>
        /// Counts are long here, where the franchise link DTOs use int.
        /// </summary>
        [JsonProperty("noCustomer")]
        public long noCustomer { get; set; }
        [JsonProperty("items")]
        public List<LinkSaleDiagnoseItemDTO> items { get; set; }
    }

    public class LinkSaleDiagnoseItemDTO
    {
        [JsonProperty("frCode")]
        public string frCode { get; set; }
        [JsonProperty("frName")]
        public string frName { get; set; }
        [JsonProperty("noCus")]
        public long noCus { get; set; }
    }
}
