/*
 * Models a franchise link report as a tree. Each franchise has a customer count and the franchises
 * listed under top3. Each of those holds the entries from itemTop2s, and every level uses frName
 * and noCus. FranchiseLinkExDTO adds brand and franchise name to the sheet.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class FranchiseLinkExDTO : DRBaseListDTO<FranchiseLinkDTO>
    {
        public string brand { get; set; }
        public string franchiseName { get; set; }
    }

    public class FranchiseLinkDTO
    {
        /// <summary>
        /// No JsonProperty, so Json.NET matches the keys frName and noCus by member name.
        /// </summary>
        public string frName;

        public int noCus;

        [JsonProperty("top3")]
        public List<FranchiseLinkTop3DTO> franchiseTop3;
    }

    public class FranchiseLinkTop3DTO
    {
        public string frName { get; set; }
        public int noCus { get; set; }

        [JsonProperty("itemTop2s")]
        public List<FranchiseLinkTop2DTO> franchiseTop2 { get; set; }
    }

    public class FranchiseLinkTop2DTO
    {
        public string frName { get; set; }
        public int noCus { get; set; }
    }
}
