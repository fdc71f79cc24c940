using System.Collections.Generic;

namespace BriviRen.Report.Template.Dailyreport
{
    /// <summary>
    /// The payment lines of the daily sales summary, in print order.
    /// </summary>
    public class DailyReportData : List<DailyReportDataItem>
    {
    }
}
