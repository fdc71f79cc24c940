/*
 * Checks ReminderUtils.ConvertReminderOnlineToListReminderLocal, which flattens server reminderVOs
 * into local reminders, one per destination. Fields of the reminder itself are copied to every
 * local row. The group, its value and the status come from each destination.
 */
using System;
using System.Linq;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfReminderService;
using MivoLix.Utilities;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// A head-office shell lists the server's reminders in the shape of the local reminder list.
    /// </summary>
    public class ReminderUtilsTests
    {
        [Fact]
        public void EachDestinationOfAServerReminderBecomesOneLocalReminder()
        {
            var created = new DateTime(2026, 3, 5, 14, 7, 0);
            // createdDateSpecified is set because the XML serializer behind the service proxy
            // treats createdDate as absent while that flag is false.
            var reminder = new reminderVO
            {
                reminderNumber = "R0100007",
                description = "{\"Command\":1,\"Value\":\"Force Commit Request Queue\"}",
                filePath = "logs/S001_T01.zip",
                createdDate = created,
                createdDateSpecified = true,
                destinationVOs = new[]
                {
                    new reminderDestinationVO { reminderGroup = ConstantReminder.ReminderGroupStaff, reminderGroupValue = "admin", status = ReminderStatus.New },
                    new reminderDestinationVO { reminderGroup = ConstantReminder.ReminderGroupTerminal, reminderGroupValue = "T01", status = ReminderStatus.Old }
                }
            };

            // The two destinations give two local reminders from this single server reminder.
            var local = ReminderUtils.ConvertReminderOnlineToListReminderLocal(new[] { reminder });

            Assert.Equal(2, local.Count);
            Assert.All(local, r =>
            {
                Assert.Equal("R0100007", r.ReminderNumber);
                Assert.Equal(reminder.description, r.MessageDescription);
                // A filePath on the server reminder shows up as HasAttachFile.
                Assert.True(r.HasAttachFile);
                // No start date was sent, so the reminder counts from its creation.
                Assert.Equal(created, r.StartDate);
            });
            var staff = local.Single(r => r.ReminderGroup == ConstantReminder.ReminderGroupStaff);
            Assert.Equal("admin", staff.ReminderGroupValue);
            // IsNewReminder follows the destination status: New gives true here, and Old gives
            // false below.
            Assert.True(staff.IsNewReminder);
            var terminal = local.Single(r => r.ReminderGroup == ConstantReminder.ReminderGroupTerminal);
            Assert.Equal(ReminderStatus.Old, terminal.Status);
            Assert.False(terminal.IsNewReminder);
        }

        [Fact]
        public void NoRemindersOrNoDestinationsGiveAnEmptyList()
        {
            // A null array and a reminder with no destinationVOs both give an empty list rather
            // than null.
            Assert.Empty(ReminderUtils.ConvertReminderOnlineToListReminderLocal(null));
            Assert.Empty(ReminderUtils.ConvertReminderOnlineToListReminderLocal(new[] { new reminderVO { reminderNumber = "R1" } }));
        }
    }
}
