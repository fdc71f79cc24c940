using BriviRen.Security;
using BriviRen.WSProxy.WcfReminderService;

namespace BriviRen.Services.ReminderServices
{
    /// <summary>
    /// Abstract contract for the reminders kept on the server: counting and searching them, the
    /// reminders addressed to the current user, and a reminder's attached file.
    /// </summary>
    public abstract class IReminderService : ISSMBussinessService
    {
        /// <summary>
        /// Takes the same search criteria as SearchReminder, so a caller can check for reminders
        /// before fetching them.
        /// </summary>
        public abstract long CountReminder(reminderSCO searchCriteria);

        public abstract reminderVO[] SearchReminder(reminderSCO searchCriteria);

        public abstract reminderVO[] GetReminderByUser(reminderSCO searchCriteria);

        /// <summary>
        /// Returns the file stored on the server under filePath, carried in a dataFile.
        /// </summary>
        public abstract dataFile GetReminderFile(string filePath, dataFile file);
    }
}
