/*
 * Stock movement sheet of StkMoReportDTO region entries, adding the brand read from the brand key.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class StockMovementReportDTO : DRBaseListDTO<StkMoReportDTO>
    {
        [JsonProperty("brand")]
        public string brand;
    }
}
