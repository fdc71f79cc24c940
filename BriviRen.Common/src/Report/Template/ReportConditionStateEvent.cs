/*
 * Carries a single condition template as its only payload.
 */
namespace BriviRen.Common.Report.Template
{
    public class ReportConditionStateEvent
    {
        public AbsConditionTemplate condition { get; set; }
    }
}
