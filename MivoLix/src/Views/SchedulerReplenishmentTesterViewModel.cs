/*
 * Loads the scheduler config stored under one fixed key when the view model is constructed, and
 * exposes it for binding as up to four day, hour and minute slots plus an on/off switch. Data
 * flows from dataService into the twelve slot properties at construction, and from those
 * properties into a new schedulerVO when Apply runs. Days, Hours, Minutes, ON, OFF and dataService
 * are not declared here, so they are inherited from SchedulerMaster. OnRunImmediatelyAdmin does
 * not use the stored schedule at all. It resolves the purchase service and asks it to generate the
 * tester request at once.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.PurchaseServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.UserCtrls.DialogHelper;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace MivoLix.Views
{
    /// <summary>
    /// Same flow as the service scheduler, but tied to the config key "po_request_tester_scheduler"
    /// and the tester PO request.
    /// </summary>
    public class SchedulerReplenishmentTesterViewModel : SchedulerMaster
    {
        #region Fields

        /// <summary>
        /// Slot 1's day. Each of the four slots is held as three strings: a day, an hour and a
        /// minute. Loading matches them against the inherited lists, and Apply sends them on as
        /// they are.
        /// </summary>
        private string _date1;

        private string _date2;

        private string _date3;

        private string _date4;

        private string _hour1;

        private string _hour2;

        private string _hour3;

        private string _hour4;

        private string _minute1;

        private string _minute2;

        private string _minute3;

        private string _minute4;

        private schedulerVO _SchedulerVO;
        #endregion

        #region Properties
        /// <summary>
        /// Each setter raises NotifyOfPropertyChange, so values assigned in code while loading
        /// reach the bound controls. The other eleven slot properties follow the same pattern.
        /// </summary>
        public string Date1
        {
            get
            {
                return this._date1;
            }
            set
            {
                this._date1 = value;
                this.NotifyOfPropertyChange(() => this.Date1);
            }
        }

        public string Date2
        {
            get
            {
                return this._date2;
            }
            set
            {
                this._date2 = value;
                this.NotifyOfPropertyChange(() => this.Date2);
            }
        }

        public string Date3
        {
            get
            {
                return this._date3;
            }
            set
            {
                this._date3 = value;
                this.NotifyOfPropertyChange(() => this.Date3);
            }
        }
        public string Date4
        {
            get
            {
                return this._date4;
            }
            set
            {
                this._date4 = value;
                this.NotifyOfPropertyChange(() => this.Date4);
            }
        }

        public string Hour1
        {
            get
            {
                return this._hour1;
            }
            set
            {
                this._hour1 = value;
                this.NotifyOfPropertyChange(() => this.Hour1);
            }
        }

        public string Hour2
        {
            get
            {
                return this._hour2;
            }
            set
            {
                this._hour2 = value;
                this.NotifyOfPropertyChange(() => this.Hour2);
            }
        }

        public string Hour3
        {
            get
            {
                return this._hour3;
            }
            set
            {
                this._hour3 = value;
                this.NotifyOfPropertyChange(() => this.Hour3);
            }
        }

        public string Hour4
        {
            get
            {
                return this._hour4;
            }
            set
            {
                this._hour4 = value;
                this.NotifyOfPropertyChange(() => this.Hour4);
            }
        }

        public string Minute1
        {
            get
            {
                return this._minute1;
            }
            set
            {
                this._minute1 = value;
                this.NotifyOfPropertyChange(() => this.Minute1);
            }
        }

        public string Minute2
        {
            get
            {
                return this._minute2;
            }
            set
            {
                this._minute2 = value;
                this.NotifyOfPropertyChange(() => this.Minute2);
            }
        }

        public string Minute3
        {
            get
            {
                return this._minute3;
            }
            set
            {
                this._minute3 = value;
                this.NotifyOfPropertyChange(() => this.Minute3);
            }
        }

        public string Minute4
        {
            get
            {
                return this._minute4;
            }
            set
            {
                this._minute4 = value;
                this.NotifyOfPropertyChange(() => this.Minute4);
            }
        }

        public schedulerVO SchedulerVO
        {
            get
            {
                return this._SchedulerVO;
            }
            set
            {
                this._SchedulerVO = value;
                this.NotifyOfPropertyChange(() => this.SchedulerVO);
            }
        }

        #endregion
        /// <summary>
        /// Loading runs synchronously inside the constructor, and nothing in the load path catches
        /// exceptions. A failing GetSchedulerConfig call therefore throws out of construction.
        /// </summary>
        public SchedulerReplenishmentTesterViewModel()
        {
            this.LoadSchedulerDataFromServer();
        }
        
        /// <summary>
        /// Runs from the constructor. A null config leaves all slots empty and neither ON nor OFF
        /// set here.
        /// </summary>
        private void LoadSchedulerDataFromServer()
        {
            // Apply writes back under this same key, so saving and then reopening the window
            // reloads the record that was just written.
            schedulerVO sch = dataService.GetSchedulerConfig("po_request_tester_scheduler");
            if (sch != null)
            {
                // Only one of the two flags is set here, and the other keeps whatever value it
                // already had. Apply reads ON alone.
                if (sch.runable)
                {
                    ON = true;
                }
                else
                {
                    OFF = true;
                }
                // A null or empty array leaves all four slots at their initial null values.
                if (sch.runningTimeVOs != null && sch.runningTimeVOs.Length > 0)
                {
                    // Entries map by position onto slots 1 to 4. Any past the fourth are ignored.
                    for (int index = 0; index < sch.runningTimeVOs.Length; index++)
                    {
                        var runningObj = sch.runningTimeVOs[index];
                        // For example, an array of five entries fills slots 1 to 4 from indexes 0
                        // to 3. Index 4 matches none of the four branches and is skipped.
                        if (index == 0)
                        {
                             // Values not found exactly in Days, Hours or Minutes become null, and
                             // that slot is then dropped on the next Apply. A duplicate entry in a
                             // list makes SingleOrDefault throw.
                             this.Date1 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour1 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute1 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }
                        if (index == 1)
                        {
                             this.Date2 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour2 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute2 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }
                        if (index == 2)
                        {
                             this.Date3 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour3 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute3 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }

                        if (index == 3)
                        {
                             this.Date4 = this.Days.Where(d => d.Equals(runningObj.day)).SingleOrDefault();
                             this.Hour4 = this.Hours.Where(h => h.Equals(runningObj.hour)).SingleOrDefault();
                             this.Minute4 = this.Minutes.Where(m => m.Equals(runningObj.minute)).SingleOrDefault();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the stored tester config with the current slots and switch. The window closes
        /// only after a successful update. Errors are shown and the window stays open.
        /// </summary>
        public void Apply()
        {
            LogUtil.WriteLog("Begin Apply", LogCategory.General, TraceEventType.Information);
            try
            {
                // A fresh object is built instead of reusing the loaded one. Only the switch, the
                // key and the complete slots below are sent.
                schedulerVO sch = new schedulerVO();
                // runable follows ON alone. If neither flag was set during loading, this sends
                // whatever value ON has by default.
                sch.runable = ON;
                sch.configKey = "po_request_tester_scheduler";
                var runningList = new List<runningTimeVO>();
                // r1 is a scratch variable. Each branch assigns a new instance before adding it,
                // so the list holds separate objects.
                runningTimeVO r1;
                // All three parts must be non-empty for a slot to be saved. Partial slots are
                // discarded without warning.
                if (!String.IsNullOrEmpty(Date1) && !String.IsNullOrEmpty(Hour1) && !String.IsNullOrEmpty(Minute1))
                {
                    r1 = new runningTimeVO();
                    r1.hour = this.Hour1;
                    r1.minute = this.Minute1;
                    r1.day = this.Date1;
                    runningList.Add(r1);
                }
                if (!String.IsNullOrEmpty(Date2) && !String.IsNullOrEmpty(Hour2) && !String.IsNullOrEmpty(Minute2))
                {
                   r1 = new runningTimeVO();
                   r1.hour = this.Hour2;
                   r1.minute = this.Minute2;
                   r1.day = this.Date2;
                   runningList.Add(r1);
                }

                if (!String.IsNullOrEmpty(Date3) && !String.IsNullOrEmpty(Hour3) && !String.IsNullOrEmpty(Minute3))
                {
                    r1 = new runningTimeVO();
                    r1.hour = this.Hour3;
                    r1.minute = this.Minute3;
                    r1.day = this.Date3;
                    runningList.Add(r1);
                }

                if (!String.IsNullOrEmpty(Date4) && !String.IsNullOrEmpty(Hour4) && !String.IsNullOrEmpty(Minute4))
                {
                    r1 = new runningTimeVO();
                    r1.hour = this.Hour4;
                    r1.minute = this.Minute4;
                    r1.day = this.Date4;
                    runningList.Add(r1);
                }
                try
                {
                    // Sorts by numeric day, so saved order, and therefore reload order, follows
                    // the day value rather than the slot number.
                    sch.runningTimeVOs = runningList.OrderBy(x => Int32.Parse(x.day)).ToArray();
                }
                catch (Exception ex)
                {
                    // Int32.Parse throws on a day that is not a plain integer. The exception
                    // surfaces inside ToArray, and this fallback keeps slot order so the save
                    // still goes ahead.
                    sch.runningTimeVOs = runningList.ToArray();
                    LogUtil.WriteLog(String.Format("An Exception when orderby runningTimeVOs {0}\n{1}", ex.Message, ex.StackTrace), LogCategory.General, TraceEventType.Error);
                }
                // If no slot is complete, an empty array is still sent together with the switch
                // state.
                dataService.UpdateSchedulerConfig(sch);

                // TryClose is reached only when the update returns without throwing.
                this.TryClose();
            }
            catch (Exception ex)
            {
                // Do something and notify
                ExceptionPolicy.HandleException(ex, "General");
                // The handling policy runs before the dialog is shown. If the policy itself
                // throws, the message is never shown and the closing log line is skipped.
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
            // Reached after both a successful apply and a handled failure, so the Begin and End
            // log entries pair up in either case.
            LogUtil.WriteLog("End Apply", LogCategory.General, TraceEventType.Information);
        }


        /// <summary>
        /// Triggers tester PO request generation right away. The window closes even when no
        /// IPurchaseService is resolved.
        /// </summary>
        public void OnRunImmediatelyAdmin()
        {
            LogUtil.WriteLog("Begin OnRunImmediatelyAdmin", LogCategory.General, TraceEventType.Information);
            try
            {
                // The service is resolved from the container on every call rather than held as a
                // field of the view model.
                IPurchaseService po = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
                if (po != null)
                {
                    // If this call throws, TryClose is skipped and the error is shown through the
                    // same handling as in Apply.
                    po.GenerateTesterPoRequest();
                }
              
                this.TryClose();
            }
            catch (Exception ex)
            {
                // Do something and notify
                ExceptionPolicy.HandleException(ex, "General");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
            }
            // Written after both success and a handled failure, matching the opening log line.
            LogUtil.WriteLog("End OnRunImmediatelyAdmin", LogCategory.General, TraceEventType.Information);
        }
    }
}
