/*
 * Loads, edits and saves the "customer_scheduler_not_get_back" scheduler configuration, and can
 * also start that job right away. The constructor reads the stored configuration through
 * dataService and maps its stored strings onto the option lists inherited from SchedulerMaster.
 * Apply writes the chosen running time and per-counter month back as master-data objects.
 * OnRunImmediatelyAdmin builds the same settings as customer-service objects and hands them to
 * RunScheduler on a worker thread. Counter terminals always send their own month, while office
 * terminals reuse the entries cached at load time and ask for a merge.
 */
using Caliburn.Micro;
using MivoLix.Views;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.Services.CustomerServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

namespace MivoLix.Views
{
    public class CustomerSchedulerViewModel : SchedulerMaster
    {
        private string _selectedMinute;
        private string _selectedHour;
        private string _selectedDay;
        private string _selectedMonth;
        /// <summary>
        /// Store ID read from Config at construction; it becomes the counterCode used to find and
        /// write this counter's month entry.
        /// </summary>
        string currentCouter;
        ClientType storeType;

        public string SelectedMinute
        {
            get { return _selectedMinute; }
            set { _selectedMinute = value; NotifyOfPropertyChange(() => SelectedMinute); }
        }

        public string SelectedHour
        {
            get { return _selectedHour; }
            set { _selectedHour = value; NotifyOfPropertyChange(() => SelectedHour); }
        }

        public string SelectedDay
        {
            get { return _selectedDay; }
            set { _selectedDay = value; NotifyOfPropertyChange(() => SelectedDay); }
        }

        public string SelectedMonth
        {
            get { return _selectedMonth; }
            set { _selectedMonth = value; NotifyOfPropertyChange(() => SelectedMonth); }
        }

        /// <summary>
        /// Starts true and is set to false only when the terminal's ClientType is Office; it
        /// decides whether a month is required and which extra-info entries are sent.
        /// </summary>
        private bool _isCounter = true;
        public bool IsCounter
        {
            get { return _isCounter; }
            set { _isCounter = value; NotifyOfPropertyChange(() => IsCounter); }
        }

        /// <summary>
        /// The extra-info entries as loaded in the constructor, kept so an office terminal can
        /// resend every counter's month on an immediate run; null if nothing was loaded.
        /// </summary>
        extraInfoSchedulerVO[] cachedExtraInfos;

        public CustomerSchedulerViewModel()
        {
            currentCouter = Config.GetInstance.Store.ID;
            storeType = Config.GetInstance.Terminal.ClientType;
            if (storeType.CompareTo(ClientType.Office) == 0)
            {
                IsCounter = false;
            }
            schedulerVO schedulerObj = dataService.GetSchedulerConfig("customer_scheduler_not_get_back");
            if (schedulerObj != null)
            {
                // ON and OFF both start false, so when no configuration exists neither radio flag
                // is set.
                if (schedulerObj.runable == true) ON = true;
                else OFF = true;

                runningTimeVO[] runningObjs = schedulerObj.runningTimeVOs;

                if (runningObjs != null && runningObjs.Length > 0)
                {
                    // Only the first running time is shown, and Apply never writes more than one.
                    runningTimeVO runningObj = runningObjs[0];
                    // Selection is by exact string match against the unpadded option lists; for
                    // example, a stored day "5" selects "5", but "05" matches nothing and leaves
                    // SelectedDay null.
                    SelectedDay = Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault<string>();
                    SelectedHour = Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault<string>();
                    SelectedMinute = Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault<string>();
                }
                extraInfoSchedulerVO[] extraInfoObjs = schedulerObj.extraInfoSchedulerVOs;
                cachedExtraInfos = extraInfoObjs;
                if (extraInfoObjs != null && extraInfoObjs.Length > 0)
                {
                    // SingleOrDefault gives null when this counter has no entry and throws if two
                    // entries share its counterCode, which the catch-free constructor would pass
                    // to the caller.
                    extraInfoSchedulerVO extraInfoObj = extraInfoObjs.Where(ex => ex.counterCode.Equals(currentCouter)).SingleOrDefault<extraInfoSchedulerVO>();
                    if (extraInfoObj != null)
                    {
                        SelectedMonth = Month.Where(m => m.Equals(extraInfoObj.month)).SingleOrDefault<string>();
                    }
                }
            }
        }

        public void Apply()
        {
            LogUtil.WriteLog("Begin Apply", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                schedulerVO schedulerObj = new schedulerVO();
                schedulerObj.runable = ON;
                schedulerObj.configKey = "customer_scheduler_not_get_back";
                List<runningTimeVO> runningObjs = new List<runningTimeVO>();

                // A running time is sent only when day, hour and minute are all chosen; otherwise
                // an empty array is stored.
                if (!string.IsNullOrEmpty(SelectedHour) && !string.IsNullOrEmpty(SelectedMinute) && !string.IsNullOrEmpty(SelectedDay))
                {
                    runningTimeVO runningObj = new runningTimeVO();
                    runningObj.hour = SelectedHour;
                    runningObj.minute = SelectedMinute;
                    runningObj.day = SelectedDay;
                    runningObjs.Add(runningObj);
                }
                schedulerObj.runningTimeVOs = runningObjs.ToArray();

                // Office terminals skip this block, so extraInfoSchedulerVOs is never assigned for
                // them in Apply.
                if (IsCounter)
                {
                    // Counter terminals must fill all four fields; returning here leaves the
                    // dialog open and saves nothing.
                    if (string.IsNullOrEmpty(SelectedMonth) || string.IsNullOrEmpty(SelectedDay) || string.IsNullOrEmpty(SelectedHour) || string.IsNullOrEmpty(SelectedMinute))
                    {
                        DialogHelper.ShowErrorMessage("Please input full information");
                        return;
                    }
                    List<extraInfoSchedulerVO> extraInfoObjs = new List<extraInfoSchedulerVO>();
                    if (!string.IsNullOrEmpty(SelectedMonth))
                    {
                        extraInfoSchedulerVO extraInfoObj = new extraInfoSchedulerVO();
                        extraInfoObj.counterCode = currentCouter;
                        extraInfoObj.month = SelectedMonth;
                        extraInfoObjs.Add(extraInfoObj);
                    }
                    schedulerObj.extraInfoSchedulerVOs = extraInfoObjs.ToArray();
                }

                // TryClose runs only after the update returns; if it throws, the catch shows the
                // message and the dialog stays open.
                dataService.UpdateSchedulerConfig(schedulerObj);
                this.TryClose();
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("End Apply", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        public void OnRunImmediatelyAdmin()
        {
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                // This uses the customer-service proxy types rather than the master-data ones used
                // by Apply, which is why cached entries are copied field by field below.
                BriviRen.WSProxy.WcfCustomerService.schedulerVO schedulerObj = new BriviRen.WSProxy.WcfCustomerService.schedulerVO();
                schedulerObj.runable = ON;
                schedulerObj.configKey = "customer_scheduler_not_get_back";
                bool isMerge = false;

                if (IsCounter)
                {
                    // Unlike Apply, an immediate run on a counter needs only the month; day, hour
                    // and minute are not sent.
                    if (string.IsNullOrEmpty(SelectedMonth))
                    {
                        DialogHelper.ShowErrorMessage("Please choose month");
                        return;
                    }
                    List<BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO> extraInfoObjs = new List<BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO>();
                    if (!string.IsNullOrEmpty(SelectedMonth))
                    {
                        BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO extraInfoObj = new BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO();
                        extraInfoObj.counterCode = currentCouter;
                        extraInfoObj.month = SelectedMonth;
                        extraInfoObjs.Add(extraInfoObj);
                    }
                    schedulerObj.extraInfoSchedulerVOs = extraInfoObjs.ToArray();
                }
                else if (cachedExtraInfos != null && cachedExtraInfos.Length > 0)
                {
                    schedulerObj.extraInfoSchedulerVOs = new BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO[cachedExtraInfos.Length];
                    for (int i = 0; i < cachedExtraInfos.Length; i++)
                    {
                        BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO extraInfoObj = new BriviRen.WSProxy.WcfCustomerService.extraInfoSchedulerVO();
                        extraInfoObj.counterCode = cachedExtraInfos[i].counterCode;
                        extraInfoObj.month = cachedExtraInfos[i].month;
                        schedulerObj.extraInfoSchedulerVOs[i] = extraInfoObj;
                    }
                    isMerge = true;
                }
                // The job runs off the UI thread so the dialog can close at once; the lambda
                // captures the finished schedulerObj and isMerge, which are not changed
                // afterwards.
                Thread thread = new Thread(() => RunScheduler(schedulerObj, isMerge));
                thread.Start();

                // This message appears as soon as the thread starts, not when the job ends, and
                // the dialog closes while the job may still be running.
                DialogHelper.ShowInformationMessage("Scheduler is running. System will notify you after it is finished");

                this.TryClose();
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Runs on the worker thread started by OnRunImmediatelyAdmin and resolves the customer
        /// service from the container at call time.
        /// </summary>
        private void RunScheduler(BriviRen.WSProxy.WcfCustomerService.schedulerVO scheduleObj, bool isMerge)
        {
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                ISSMCustomerService customerService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.CustomerServices.ISSMCustomerService>();
                customerService.SchedulerOldCustomer(scheduleObj, isMerge);
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
    }
}
