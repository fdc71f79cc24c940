using System;
using BriviRen.WSProxy.WcfReminderService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Services.ReminderServices
{
    /// <summary>
    /// Reminder calls to the remote reminder web service. A failure goes to the "Server Policy";
    /// when the policy absorbs it the call returns 0 or null, which the callers read as "nothing
    /// found".
    /// </summary>
    public class ReminderService : IReminderService
    {
        protected LogWriter logWriter;

        public ReminderService()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// A fresh web service client, addressed to the terminal's server and carrying the current
        /// user's credentials.
        /// </summary>
        private ReminderWSClient Client
        {
            get { return (ReminderWSClient)GetWsProxy<ReminderWS>(); }
        }

        public override long CountReminder(reminderSCO searchCriteria)
        {
            logWriter.Write("Begin count reminder...", "General", 2);
            long result = 0;
            try
            {
                result = Client.countReminder(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End count reminder", "General", 2);
            return result;
        }

        public override reminderVO[] SearchReminder(reminderSCO searchCriteria)
        {
            logWriter.Write("Begin search reminder...", "General", 2);
            reminderVO[] result = null;
            try
            {
                result = Client.searchReminder(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End search reminder", "General", 2);
            return result;
        }

        public override reminderVO[] GetReminderByUser(reminderSCO searchCriteria)
        {
            logWriter.Write("Begin search reminder by user...", "General", 2);
            reminderVO[] result = null;
            try
            {
                result = Client.searchReminderByUser(searchCriteria);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            logWriter.Write("End search reminder by user", "General", 2);
            return result;
        }

        /// <summary>
        /// The service fills the dataFile it is given and hands it back; that answer is returned,
        /// or null when the call fails and the policy absorbs the failure.
        /// </summary>
        public override dataFile GetReminderFile(string filePath, dataFile file)
        {
            logWriter.Write("Begin get reminder file...", "General", 2);
            try
            {
                Client.getReminderFile(filePath, ref file);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
                return null;
            }
            logWriter.Write("End get reminder file", "General", 2);
            return file;
        }
    }
}
