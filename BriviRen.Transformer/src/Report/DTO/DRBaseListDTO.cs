using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// Report data holding a list of report items
    /// </summary>
    public class DRBaseListDTO<BaseReportDTO> : DRBaseDTO where BaseReportDTO : class, new()
    {
        /// <summary>
        /// Every list report reads its rows from the "itemsList" key; subclasses that redeclare
        /// this key hide this property.
        /// </summary>
        [JsonProperty("itemsList")]
        public List<BaseReportDTO> ReportList { get; set; }
    }
}
