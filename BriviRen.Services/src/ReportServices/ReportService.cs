using System;
using BriviRen.WSProxy.WcfReportService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Services.ReportServices
{
    /// <summary>
    /// Report calls to the remote report web service, all through its requestData operation
    /// except the daily report. Submit gives every failure back to the caller, which shows it;
    /// the other calls, whose callers run without a handler of their own, hand every failure
    /// (an unreachable server included) to the "Server Policy" and return null when the policy
    /// absorbs it.
    /// </summary>
    public class ReportService : IReportService
    {
        protected LogWriter logWriter;

        public ReportService()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// A fresh web service client, addressed to the terminal's server and carrying the current
        /// user's credentials.
        /// </summary>
        private ReportWSClient Client
        {
            get { return (ReportWSClient)GetWsProxy<ReportWS>(); }
        }

        public override string GetListReports()
        {
            logWriter.Write("Begin get list reports...", "General", 2);
            string result = null;
            try
            {
                result = Client.requestData(requestCommand.REPORT_LIST, string.Empty);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End get list reports", "General", 2);
            return result;
        }

        public override string Submit(requestCommand command, string data)
        {
            logWriter.Write(string.Format("Begin submit report {0}...", command), "General", 2);
            string result = Client.requestData(command, data);
            logWriter.Write(string.Format("End submit report {0}", command), "General", 2);
            return result;
        }

        /// <summary>
        /// Asks for the pivot fields with the generic GET_DATA command, the channel as its data.
        /// </summary>
        public override string GetPivotData(string channel)
        {
            logWriter.Write("Begin get pivot data...", "General", 2);
            string result = null;
            try
            {
                result = Client.requestData(requestCommand.GET_DATA, channel);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End get pivot data", "General", 2);
            return result;
        }

        public override void RunDailyReportImmediately(string[] inventories, string[] emails)
        {
            logWriter.Write("Begin run daily report immediately...", "General", 2);
            try
            {
                Client.runDailyReportImmediately(inventories, emails);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End run daily report immediately", "General", 2);
        }
    }
}
