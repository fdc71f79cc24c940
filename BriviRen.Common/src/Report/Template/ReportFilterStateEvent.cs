/*
 * Carries a single filter template as its only payload.
 */
namespace BriviRen.Common.Report.Template
{
    public class ReportFilterStateEvent
    {
        public AbsFilterTemplate filter { get; set; }
    }
}
