using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;

using Caliburn.Micro;

using BriviRen.ServicesInterface.MDITab;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services.CatalogServices;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Common;
using BriviRen.Services;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Transactions;

namespace MivoLix.Views
{
    /// <summary>
    /// Edits the stock scheduler config stored under key scheduler_stock_check_time: up to four
    /// day/hour/minute slots plus an on/off flag. The constructor loads the saved config, copies
    /// its first four running times into the numbered Date, Hour and Minute properties, and sets ON
    /// or OFF from runable. Apply rebuilds a schedulerVO from the complete slots, sorts them by day
    /// and sends it back through dataService before closing. OnRunImmediatelyAdmin instead asks the
    /// inventory service to run the stock job at once.
    /// </summary>
    public class StockSchedulerViewModel : SchedulerMaster
    {
        #region Properties
        /// <summary>
        /// Slot N is made up of DateN, HourN and MinuteN; they are strings because they hold values
        /// picked from the base class's Days, Hours and Minutes lists.
        /// </summary>
        private String _date1;
        public String Date1
        {
            get
            {
                return _date1;
            }
            set
            {
                _date1 = value;
                NotifyOfPropertyChange(() => this.Date1);
            }
        }

        private String _date2;
        public String Date2
        {
            get
            {
                return _date2;
            }
            set
            {
                _date2 = value;
                NotifyOfPropertyChange(() => this.Date2);
            }
        }

        private String _date3;
        public String Date3
        {
            get
            {
                return _date3;
            }
            set
            {
                _date3 = value;
                NotifyOfPropertyChange(() => this.Date3);
            }
        }

        private String _date4;
        public String Date4
        {
            get
            {
                return _date4;
            }
            set
            {
                _date4 = value;
                NotifyOfPropertyChange(() => this.Date4);
            }
        }

        private String _hour1;
        public String Hour1
        {
            get
            {
                return _hour1;
            }
            set
            {
                _hour1 = value;
                NotifyOfPropertyChange(() => this.Hour1);
            }
        }

        private String _hour2;
        public String Hour2
        {
            get
            {
                return _hour2;
            }
            set
            {
                _hour2 = value;
                NotifyOfPropertyChange(() => this.Hour2);
            }
        }

        private String _hour3;
        public String Hour3
        {
            get
            {
                return _hour3;
            }
            set
            {
                _hour3 = value;
                NotifyOfPropertyChange(() => this.Hour3);
            }
        }

        private String _hour4;
        public String Hour4
        {
            get
            {
                return _hour4;
            }
            set
            {
                _hour4 = value;
                NotifyOfPropertyChange(() => this.Hour4);
            }
        }

        private String _minute1;
        public String Minute1
        {
            get
            {
                return _minute1;
            }
            set
            {
                _minute1 = value;
                NotifyOfPropertyChange(() => this.Minute1);
            }
        }

        private String _minute2;
        public String Minute2
        {
            get
            {
                return _minute2;
            }
            set
            {
                _minute2 = value;
                NotifyOfPropertyChange(() => this.Minute2);
            }
        }

        private String _minute3;
        public String Minute3
        {
            get
            {
                return _minute3;
            }
            set
            {
                _minute3 = value;
                NotifyOfPropertyChange(() => this.Minute3);
            }
        }

        private String _minute4;
        public String Minute4
        {
            get
            {
                return _minute4;
            }
            set
            {
                _minute4 = value;
                NotifyOfPropertyChange(() => this.Minute4);
            }
        }

        /// <summary>
        /// The new modifier hides the base member of the same name, so code that reaches this
        /// object through a SchedulerMaster reference sees the base property, not this one.
        /// </summary>
        private schedulerVO _SchedulerVO;
        public new schedulerVO SchedulerVO
        {
            get
            {
                return _SchedulerVO;
            }
            set
            {
                _SchedulerVO = value;
                NotifyOfPropertyChange(() => this.SchedulerVO);
            }
        }
        #endregion

        public StockSchedulerViewModel()
        {
            // Runs synchronously during construction with no try/catch, so any exception from the
            // data service escapes the constructor.
            LoadSchedulerDataFromServer();
        }

        #region Load & Logic
        private void LoadSchedulerDataFromServer()
        {
            schedulerVO scheduler = dataService.GetSchedulerConfig("scheduler_stock_check_time");

            // With no saved config every slot stays null and neither ON nor OFF is set.
            if (scheduler != null)
            {
                if (scheduler.runable)
                {
                    // Only the flag that matches runable is set to true; the other flag is not
                    // touched here.
                    ON = true;
                }
                else
                {
                    OFF = true;
                }

                runningTimeVO[] workingTimes = scheduler.runningTimeVOs;

                if (workingTimes != null && workingTimes.Length > 0)
                {
                    runningTimeVO runningObj;
                    // Slots follow the server's array order; entries beyond the fourth are
                    // ignored.
                    for (int i = 0; i < workingTimes.Length; i++)
                    {
                        runningObj = workingTimes[i];
                        if (i == 0)
                        {
                            // SingleOrDefault leaves the slot null when the saved value is not in
                            // Days, Hours or Minutes, and throws InvalidOperationException if a
                            // list holds that value twice; a saved day "3" present once gives
                            // Date1 = "3".
                            Date1 = Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                            Hour1 = Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                            Minute1 = Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();

                        }
                        if (i == 1)
                        {
                            Date2 = Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                            Hour2 = Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                            Minute2 = Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();

                        }
                        if (i == 2)
                        {
                            Date3 = Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                            Hour3 = Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                            Minute3 = Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();

                        }
                        if (i == 3)
                        {
                            Date4 = Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                            Hour4 = Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                            Minute4 = Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();

                        }
                    }
                }
            }
        }

        public void Apply()
        {
            LogUtil.WriteLog("Begin Apply", LogCategory.General, TraceEventType.Information);
            try
            {
                schedulerVO scheduler = new schedulerVO();
                // runable comes from ON alone; OFF is not consulted.
                scheduler.runable = this.ON;
                scheduler.configKey = "scheduler_stock_check_time";
                
                List<runningTimeVO> workingTimes = new List<runningTimeVO>();
                runningTimeVO workingTime;

                // A slot is kept only when day, hour and minute are all non-empty; a partly filled
                // slot is dropped without warning.
                if (!string.IsNullOrEmpty(Date1) && !string.IsNullOrEmpty(Hour1) && !string.IsNullOrEmpty(Minute1))
                {
                    workingTime = new runningTimeVO();
                    workingTime.hour = Hour1;
                    workingTime.minute = Minute1;
                    workingTime.day = Date1;
                    workingTimes.Add(workingTime);
                }

                if (!string.IsNullOrEmpty(Date2) && !string.IsNullOrEmpty(Hour2) && !string.IsNullOrEmpty(Minute2))
                {
                    workingTime = new runningTimeVO();
                    workingTime.hour = Hour2;
                    workingTime.minute = Minute2;
                    workingTime.day = Date2;
                    workingTimes.Add(workingTime);
                }

                if (!string.IsNullOrEmpty(Date3) && !string.IsNullOrEmpty(Hour3) && !string.IsNullOrEmpty(Minute3))
                {
                    workingTime = new runningTimeVO();
                    workingTime.hour = Hour3;
                    workingTime.minute = Minute3;
                    workingTime.day = Date3;
                    workingTimes.Add(workingTime);
                }

                if (!string.IsNullOrEmpty(Date4) && !string.IsNullOrEmpty(Hour4) && !string.IsNullOrEmpty(Minute4))
                {
                    workingTime = new runningTimeVO();
                    workingTime.hour = Hour4;
                    workingTime.minute = Minute4;
                    workingTime.day = Date4;
                    workingTimes.Add(workingTime);
                }

                // With no complete slot nothing is sent and the tab stays open.
                if (workingTimes.Count == 0)
                {
                    DialogHelper.ShowErrorMessage("Please input scheduler time");
                    return;
                }

                // Sorts slots by numeric day, so days "5" and "2" are saved as "2", "5"; equal
                // days keep slot order because orderby is stable. A non-numeric day makes
                // int.Parse throw, which the catch below reports.
                scheduler.runningTimeVOs = (from x in workingTimes orderby int.Parse(x.day) select x).ToArray();
                dataService.UpdateSchedulerConfig(scheduler);
                // The tab closes only after the update call returns without an exception.
                this.TryClose();
            }
            catch (Exception ex)
            {
                // The exception goes through the "General" handling policy first and is then shown
                // to the user; the tab stays open.
                ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("End Apply", LogCategory.General, TraceEventType.Information);
        }

        public void OnRunImmediatelyAdmin()
        {
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, TraceEventType.Information);
            try
            {
                var inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                // Runs the stock job straight away, independent of the saved schedule; edits in
                // the slot fields are not saved by this path.
                inventoryService.StockScheduler();
                TryClose();
            }
            catch (Exception ex)
            {
                // Handled like Apply's failures: logged through the "General" policy, its message
                // shown, and the tab left open.
                ExceptionPolicy.HandleException(ex, "General");
                DialogHelper.ShowErrorMessage(ex.Message);
            }
            LogUtil.WriteLog("End OnRunImmediatelyAdmin", LogCategory.General, TraceEventType.Information);
        }
        #endregion
    }
}
