/*
 * Backs a reminder dialog tab that loads the current user's reminders from the reminder service
 * and lets the user save a selected reminder's attached file locally. The constructor builds the
 * search criteria, sets a start date and runs the first search at once, so the list is filled when
 * the tab opens. SearchReminder hands the service call to a dispatcher as a job; its result is
 * stored in ReminderList, whose setter notifies the bound view. GetFile depends on
 * SelectedReminder being set by the view before it is called. Both actions send an unreachable
 * endpoint to an error dialog and other exceptions through the "UI Policy" exception policy.
 */
using Caliburn.Micro;
using BriviRen.Language;
using BriviRen.Services.ReminderServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfReminderService;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using System;
using System.ServiceModel;
using BriviRen.Framework;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.IO;

namespace MivoLix.Views.Sale
{
    public class Reminder_DlgViewModel : MDITabViewBase<IReminderService>
    {

        /// <summary>
        /// Created once in the constructor and sent unchanged to the service on every search.
        /// </summary>
        reminderSCO _searchReminder;
        reminderVO[] _reminderList;
        reminderVO _selectedReminder;
        DateTime? _startDate;
        DateTime? _endDate;


        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                this._startDate = value;
                this.NotifyOfPropertyChange(() => StartDate);
                // The search guard below reads StartDate, so the view must re-query it whenever
                // the date changes; EndDate has no such notification because the guard ignores it.
                this.NotifyOfPropertyChange(() => CanSearchReminder);
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                this._endDate = value;
                this.NotifyOfPropertyChange(() => EndDate);
            }
        }

        public reminderVO[] ReminderList
        {
            get { return _reminderList; }
            set
            {
                this._reminderList = value;
                this.NotifyOfPropertyChange(() => ReminderList);
            }
        }

        public reminderVO SelectedReminder
        {
            get { return _selectedReminder; }
            set
            {
                this._selectedReminder = value;
                this.NotifyOfPropertyChange(() => SelectedReminder);
            }
        }

        /// <summary>
        /// Caliburn.Micro treats a Can-prefixed property as the guard for the action of the same
        /// name, so the search command is enabled only while a start date is set.
        /// </summary>
        public bool CanSearchReminder
        {
            get
            {
                return (StartDate.HasValue);
            }
        }

        public Reminder_DlgViewModel()
        {
            this.IconLogo = "../../../images/NavigatorIcon/NewIcon/reminder.png";

            _searchReminder = new reminderSCO();
            // Going through the property raises the notifications, leaving the search guard true
            // before the first search runs.
            this.StartDate = DateTime.Now;
            SearchReminder();
        }

        public void SearchReminder()
        {
            logWriter.Write("Begin search reminder", "General", 2);
            try
            {
                CALDAVIODispatcher dispatcher = new CALDAVIODispatcher(true);
                JobWithoutParam job;

                // The service call runs inside this job rather than directly, so the try block
                // below only surrounds adding the job to the dispatcher.
                dispatcher.AddJob(job = new JobWithoutParam(() =>
                {
                    ReminderList = this.dataService.GetReminderByUser(_searchReminder);

                    // A null result is reported as no data and skips the time conversion; an empty
                    // array passes through with nothing to convert.
                    if (ReminderList == null)
                    {
                        string message = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(message);
                        return;
                    }

                    foreach (reminderVO vo in ReminderList)
                    {
                        // Each start date is shifted by the server-to-client time difference in
                        // place, so the bound list shows client-side times.
                        vo.startDate = ConvertDateTime.ConvertServerClientTimeDiff(vo.startDate);
                    }
                }));
            }
            catch (EndpointNotFoundException)
            {
                string message = LanguageResource.ServerDisconnect;
                string title = LanguageResource.Warning;
                DialogHelper.ShowErrorMessage(message);
            }
            catch (Exception e)
            {
                logWriter.Write("End search reminder", "General", 2);
                // Enterprise Library returns true when the named policy asks for the exception to
                // be rethrown, and the bare throw keeps the original stack trace.
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void GetFile()
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = ".xlsx";
                saveFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? showDialog = DialogHelper.ShowSaveFileDialog(saveFileDialog);

                App._fpreset();
                // The dialog result is a nullable bool; cancel or closing the dialog gives false
                // or null, and neither downloads anything.
                if (showDialog == true)
                {
                    dataFile _dataFile = new dataFile();
                    // The reminder's stored file path is what the service uses to locate the file.
                    _dataFile = dataService.GetReminderFile(SelectedReminder.filePath, _dataFile);
                    if (_dataFile != null && _dataFile.file != null)
                    {
                        byte[] file = _dataFile.file;
                        // FileMode.Create overwrites a file the user chose in the save dialog
                        // instead of failing.
                        FileStream stream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write);
                        stream.Write(file, 0, file.Length);
                        stream.Close();
                        // Opens the saved workbook with the application the system associates with
                        // .xlsx files.
                        Process.Start(saveFileDialog.FileName);
                    }
                    else
                    {
                        string message = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowErrorMessage(message);
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                string message = LanguageResource.ServerDisconnect;
                string title = LanguageResource.Warning;
                DialogHelper.ShowErrorMessage(message);
            }
            catch (Exception e)
            {
                logWriter.Write("End add promotion", "General", 2);
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void Close()
        {
            this.TryClose();
        }
    }
}
