using System;
using System.Collections.Generic;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.ReminderServices;
using BriviRen.WSProxy.WcfReminderService;
using LocalReminderVO = BriviRen.Services.LocalService.Models.ReminderVO;

namespace MivoLix.Utilities
{
    /// <summary>
    /// Reminders that the terminal sends to staff through the server, and the server's reminders
    /// in the shape of the local reminder list.
    /// </summary>
    public static class ReminderUtils
    {
        /// <summary>
        /// Adds on the server a new reminder for one staff member, with message as its text and
        /// the file at filePath (on the server) attached when one is given. Returns the reminder
        /// with the number the server gave it, or null when the server did not add it.
        /// </summary>
        public static reminderVO CreateNewReminderForStaff(string staffCode, string message, string filePath)
        {
            var security = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            DateTime now = DateTime.Now;
            var reminder = new reminderVO
            {
                description = message,
                filePath = filePath,
                channel = Config.GetInstance.Terminal.Channel,
                createdBy = (security != null && security.CurrentUser != null) ? security.CurrentUser.UserName : Config.GetInstance.Terminal.ID,
                createdDate = now,
                createdDateSpecified = true,
                startDate = now,
                startDateSpecified = true,
                destinationVOs = new[]
                {
                    new reminderDestinationVO
                    {
                        reminderGroup = ConstantReminder.ReminderGroupStaff,
                        reminderGroupValue = staffCode,
                        status = ReminderStatus.New
                    }
                }
            };
            var client = (ReminderWSClient)CALDAVIOUnityContainer.Current.GetInstance<IReminderService>().GetWsProxy<ReminderWS>();
            string reminderNumber = client.addNewReminder(reminder);
            if (string.IsNullOrEmpty(reminderNumber))
            {
                return null;
            }
            reminder.reminderNumber = reminderNumber;
            return reminder;
        }

        /// <summary>
        /// One local reminder for each destination of each server reminder, as the local reminder
        /// service lists them; a reminder without destinations gives none.
        /// </summary>
        public static List<LocalReminderVO> ConvertReminderOnlineToListReminderLocal(reminderVO[] reminders)
        {
            var result = new List<LocalReminderVO>();
            if (reminders == null)
            {
                return result;
            }
            foreach (reminderVO reminder in reminders)
            {
                if (reminder == null || reminder.destinationVOs == null)
                {
                    continue;
                }
                foreach (reminderDestinationVO destination in reminder.destinationVOs)
                {
                    result.Add(new LocalReminderVO
                    {
                        ReminderNumber = reminder.reminderNumber,
                        FilePath = reminder.filePath,
                        StartDate = reminder.startDateSpecified ? reminder.startDate : reminder.createdDate,
                        MessageDescription = reminder.description,
                        ReminderGroup = destination.reminderGroup,
                        ReminderGroupValue = destination.reminderGroupValue,
                        Status = destination.status,
                        HasAttachFile = !string.IsNullOrEmpty(reminder.filePath),
                        IsNewReminder = destination.status == ReminderStatus.New
                    });
                }
            }
            return result;
        }
    }
}
