/*
 * Daily report sheet whose rows are BADailyReportDTO, built by closing DRBaseListDTO over that
 * type.
 */
using Newtonsoft.Json;
using BriviRen.WSProxy;

namespace BriviRen.Transformer.Report.DTO
{
    public class DRByBADTO : DRBaseListDTO<BADailyReportDTO>
    {
    }
}
