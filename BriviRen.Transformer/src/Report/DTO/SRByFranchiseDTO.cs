/*
 * Rows of SRByFranchiseDetailDTO, each with item, franchise, unit and amount fields, reach the
 * sheet only through its inherited item list, because SRByFranchiseSheetDTO declares no members of
 * its own.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    //Class used to report Stock result by franchise
    public class SRByFranchiseDetailDTO
    {
        [JsonProperty("sku")]
        public string Sku;
        [JsonProperty("itemNameEn")]
        public string ItemNameEn;
        [JsonProperty("itemNameVn")]
        public string ItemNameVn;
        [JsonProperty("franchiseName")]
        public string FranchiseName;
        [JsonProperty("franchiseCode")]
        public string FranchiseCode;
        [JsonProperty("units")]
        public decimal Units;
        [JsonProperty("totalAmount")]
        public decimal TotalAmount;
    }
    public class SRByFranchiseSheetDTO : DRBaseListDTO<SRByFranchiseDetailDTO>
    {
    }
}
