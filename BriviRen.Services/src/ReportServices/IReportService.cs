using BriviRen.Security;
using BriviRen.WSProxy.WcfReportService;

namespace BriviRen.Services.ReportServices
{
    /// <summary>
    /// Abstract contract for the report server calls: the report list, report data and pivot
    /// fields come back as JSON text, and the daily report can be sent at once.
    /// </summary>
    public abstract class IReportService : ISSMBussinessService
    {
        /// <summary>
        /// JSON list of the reports the server offers, or null when it cannot be had.
        /// </summary>
        public abstract string GetListReports();

        /// <summary>
        /// Sends one report request, its conditions as JSON, and returns the server's JSON answer.
        /// </summary>
        public abstract string Submit(requestCommand command, string data);

        /// <summary>
        /// JSON of the dimensions and measures that a pivot condition offers for a channel.
        /// </summary>
        public abstract string GetPivotData(string channel);

        /// <summary>
        /// Has the server build the daily report for these counters now and mail it to these
        /// addresses.
        /// </summary>
        public abstract void RunDailyReportImmediately(string[] inventories, string[] emails);
    }
}
