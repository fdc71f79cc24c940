using System.Collections.Generic;
using BriviRen.Services.LocalService.Models;

namespace BriviRen.Services.LocalService
{
    /// <summary>
    /// Provides the community of services for the unsend reminder on terminal
    /// </summary>
    public interface IReminderLocalService
    {
        /// <summary>
        /// Get the unsend reminder count on terminal
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="ReminderSCO"/></param>
        /// <returns> Count of the remider <see cref="ReminderVO"/> </returns>
        long GetReminderCount(ReminderSCO pSearchSCO);

        /// <summary>
        ///  Get the unsend list reminder on terminal
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="ReminderSCO"/></param>
        /// <returns> List of the unsend reminder<see cref="ReminderVO"/></returns>
        List<ReminderVO> GetReminder(ReminderSCO pSearchSCO);

        /// <summary>
        /// Get the new update reminder
        /// </summary>
        /// <param name="pSearchSCO"> Search criteria condition <see cref="ReminderSCO"/></param>
        /// <param name="listCommandTerminal"> List of the new update reminder<see cref="ReminderVO"/></param>
        bool HasNewReminder(ReminderSCO pSearchSCO, ref List<ReminderVO> listCommandTerminal);

        /// <summary>
        /// Update the status of the list reminder on terminal
        /// </summary>
        /// <param name="listReminder"> List of the unsend reminder <see cref="ReminderVO"/></param>
        void UpdateStatusForListReminder(List<ReminderVO> listReminder);

        /// <summary>
        /// Update the status of the reminder
        /// </summary>
        /// <param name="Reminder"> The unsend reminder <see cref="ReminderVO"/></param>
        void UpdateStatusForReminder(ReminderVO Reminder);

        /// <summary>
        /// Delete the reminder
        /// </summary>
        /// <param name="pReminderNumber"> Reminder number </param>
        void DeleteReminder(string pReminderNumber);

        /// <summary>
        /// Force terminal update new version
        /// </summary>
        /// <param name="TerminalID">Terminal ID</param>
        /// <param name="currentStatus">Current status</param>
        /// <param name="newStatus">New status to update</param>
        bool UpdateStatusForForceUpdateNewVersion(string TerminalID, int currentStatus, int newStatus);
    }
}
