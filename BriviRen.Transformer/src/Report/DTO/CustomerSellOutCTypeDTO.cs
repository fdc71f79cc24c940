/*
 * Groups sell-out detail rows by customer type, binding JSON "cusType" to CusType and the
 * "detailVOs" array to Details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    //----------------------------------------------
    public class CustomerSellOutCTypeDTO
    {
        [JsonProperty("cusType")]
        public string CusType;

        [JsonProperty("detailVOs")]
        public List<CustomerSellOutDetailDTO> Details;
    }
}
