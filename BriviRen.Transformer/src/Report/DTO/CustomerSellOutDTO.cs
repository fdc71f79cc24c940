/*
 * Extends DRBaseDTO with a list of per-type sell-out entries read from the cusTypeVOs key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
	public class CustomerSellOutDTO : DRBaseDTO
    {
        [JsonProperty("cusTypeVOs")]
        public List<CustomerSellOutCTypeDTO> CustomerSellOuts { get; set; }
    }
}
