/*
 * Lets the user edit the daily report schedule: the hour, the minute, the recipient e-mails and
 * the counters to report on. The constructor builds the hour and minute choices, loads the
 * counters from the inventory service and then restores each saved value from its config key.
 * Apply writes those four keys back in one SaveConfigs call and closes the view. RunImmediately
 * may first start the report through IReportService, then always calls Apply. Counters are stored
 * as inventory codes joined with ';', and e-mails as one comma-separated string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Caliburn.Micro;

using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Language;
using BriviRen.UserCtrls;
using BriviRen.Services.InventoryServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Framework;
using BriviRen.Services.ReportServices;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Master_Data {
    public class DailyReportConfigViewModel : ViewModelBase<ISSMMasterDataService> {
        #region "Members"
        private BindableCollection<string> minutes;
        private BindableCollection<string> hours;
        private string emails;
        private string selectedMinute;
        private string selectedHour;

        private DateTime? exportFrom;
        private DateTime? exportTo;
        private string pathManual;
        private BindableCollection<inventoryVO> counterList;
        /// <summary>
        /// Kept as a non-generic IList because it is filled either with a List&lt;inventoryVO&gt;
        /// in the constructor or with whatever list a multi-select binding supplies, so readers
        /// must handle both shapes.
        /// </summary>
        private IList selectedCounterList;
        #endregion

        #region "Properties"

        public BindableCollection<inventoryVO> CounterList {
            get { return counterList; }
            set {
                counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }
        public IList SelectedCounterList {
            get { return selectedCounterList; }
            set {
                selectedCounterList = value;
                NotifyOfPropertyChange(() => SelectedCounterList);
            }
        }

        public BindableCollection<string> Minutes {
            get { return minutes; }
            set {
                minutes = value;
                NotifyOfPropertyChange(() => Minutes);
            }
        }

        public BindableCollection<string> Hours {
            get { return hours; }
            set {
                hours = value;
                NotifyOfPropertyChange(() => Hours);
            }
        }

        public string Emails {
            get { return emails; }
            set {
                emails = value;
                NotifyOfPropertyChange(() => Emails);
            }
        }

        public string SelectedMinute {
            get { return selectedMinute; }
            set {
                selectedMinute = value;
                NotifyOfPropertyChange(() => SelectedMinute);
            }
        }

        public string SelectedHour {
            get { return selectedHour; }
            set {
                selectedHour = value;
                NotifyOfPropertyChange(() => SelectedHour);
            }
        }
        #endregion

        #region "Constructor"

        public DailyReportConfigViewModel() {
            // Choices are unpadded text ("0".."23", "0".."59"), so a saved hour such as "7" only
            // matches an item if it was stored in the same form.
            Hours = new BindableCollection<string>(GetHours());
            Minutes = new BindableCollection<string>(GetMinutes());
            // Runs before the config reads because restoring the saved counter selection below
            // matches codes against CounterList.
            LoadCounterList();

            string scheduler_hour = this.dataService.GetConfigValueByKey("daily_report_scheduler_hour");
            if (!string.IsNullOrWhiteSpace(scheduler_hour)) {
                this.SelectedHour = scheduler_hour;
            }

            string scheduler_minute = this.dataService.GetConfigValueByKey("daily_report_scheduler_minute");
            if (!string.IsNullOrWhiteSpace(scheduler_minute)) {
                // Assigned to the field rather than the property, so no change notification is
                // raised for the minute.
                this.selectedMinute = scheduler_minute;
            }

            string email_to = this.dataService.GetConfigValueByKey("daily_report_to_emails");
            if (!string.IsNullOrWhiteSpace(email_to)) {
                this.Emails = email_to;
            }

            string counter = this.dataService.GetConfigValueByKey("daily_report_counters");
            if (!string.IsNullOrWhiteSpace(counter)) {
                // A stored value of "C01;C02" becomes ["C01","C02"], and only loaded counters
                // whose inventoryCode is in that array are selected; codes with no loaded counter
                // are dropped.
                string[] arr = counter.Split(';');
                List<inventoryVO> _selectCounter = new List<inventoryVO>();
                foreach (inventoryVO vo in CounterList) {
                    if (arr.Contains(vo.inventoryCode)) {
                        _selectCounter.Add(vo);
                    }
                }
                this.SelectedCounterList = _selectCounter;
            }
        }
        #endregion

        #region "Actions"
        public void Close() {
            TryClose(false);
        }

        /// <summary>
        /// Each key is loaded, updated if it already exists or created with both sync flags false
        /// if it does not, and all four are saved together.
        /// </summary>
        public void Apply() {
            var valueConfigs = new List<configVO>();
            emails = (emails ?? string.Empty).Replace(" ", string.Empty);
            // This variable holds the hour key and receives SelectedHour, while the next one holds
            // the minute key.
            var scheduler_minute_config = this.dataService.GetConfigByKey("daily_report_scheduler_hour");
            if (scheduler_minute_config != null) {
                scheduler_minute_config.configValue = this.SelectedHour;
            } else {
                scheduler_minute_config = new configVO();
                scheduler_minute_config.configKey = "daily_report_scheduler_hour";
                scheduler_minute_config.configValue = this.SelectedHour;
                scheduler_minute_config.syncConfigFlag = false;
                scheduler_minute_config.allowChangeSyncConfigFlag = false;
            }
            valueConfigs.Add(scheduler_minute_config);

            var scheduler_hour_config = this.dataService.GetConfigByKey("daily_report_scheduler_minute");
            if (scheduler_hour_config != null) {
                scheduler_hour_config.configValue = this.selectedMinute;
            } else {
                scheduler_hour_config = new configVO();
                scheduler_hour_config.configKey = "daily_report_scheduler_minute";
                scheduler_hour_config.configValue = this.selectedMinute;
                scheduler_hour_config.syncConfigFlag = false;
                scheduler_hour_config.allowChangeSyncConfigFlag = false;
            }
            valueConfigs.Add(scheduler_hour_config);

            var email_to_config = this.dataService.GetConfigByKey("daily_report_to_emails");
            if (email_to_config != null) {
                email_to_config.configValue = this.emails;
            } else {
                email_to_config = new configVO();
                email_to_config.configKey = "daily_report_to_emails";
                email_to_config.configValue = this.emails;
                email_to_config.syncConfigFlag = false;
                email_to_config.allowChangeSyncConfigFlag = false;
            }
            valueConfigs.Add(email_to_config);

            var counter_config = this.dataService.GetConfigByKey("daily_report_counters");
            if (counter_config != null) {
                // When the selection is a typed inventoryVO list the codes are joined directly;
                // otherwise GetSelectedCounterCodes keeps only inventoryVO items. Selecting C01
                // and C02 yields "C01;C02", and an empty selection yields "".
                IList<inventoryVO> list = selectedCounterList as IList<inventoryVO>;
                if (list != null) {
                    counter_config.configValue = String.Join(";", list.Select(x => x.inventoryCode).ToArray());

                } else {
                    counter_config.configValue = String.Join(";", GetSelectedCounterCodes());
                }
            } else {
                counter_config = new configVO();
                counter_config.configKey = "daily_report_counters";
                counter_config.configValue = String.Join(";", GetSelectedCounterCodes());
                counter_config.syncConfigFlag = false;
                counter_config.allowChangeSyncConfigFlag = false;
            }
            valueConfigs.Add(counter_config);
            // The save happens before Close, so the window stays open if SaveConfigs throws.
            this.dataService.SaveConfigs(valueConfigs.ToArray());
            Close();
        }

        public void RunImmediately() {
            // The report starts only when there is at least one non-blank e-mail entry and at
            // least one selected counter; otherwise only the settings are saved.
            if (!string.IsNullOrWhiteSpace(emails) && selectedCounterList != null && selectedCounterList.Count > 0) {
                string[] _emails = emails.Replace(" ", string.Empty).Split(',');
                string[] _inventories = null;
                IList<inventoryVO> list = selectedCounterList as IList<inventoryVO>;
                if (list != null) {
                    _inventories = list.Select(x => x.inventoryCode).ToArray();
                } else {
                    // Covers a binding that supplies a list of objects, taking the code of each
                    // item cast to inventoryVO.
                    _inventories = (selectedCounterList as IList<object>).Select(x => (x as inventoryVO).inventoryCode).ToArray();
                }

                CALDAVIOUnityContainer.Current.GetInstance<IReportService>().RunDailyReportImmediately(_inventories, _emails);
            }
            // Runs whether or not the report was started, so the current settings are saved and
            // the view closes either way.
            Apply();
        }
        #endregion

        #region "Methods"

        private void LoadCounterList() {
            try {
                ISSMInventoryService _service = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();

                inventorySCO seachCriteria = new inventorySCO();
                // The Specified flag has to be set so that the deleteFlag value of false is
                // applied and only non-deleted inventories are returned.
                seachCriteria.deleteFlagSpecified = true;
                seachCriteria.deleteFlag = false;
                seachCriteria.channel = "R";
                seachCriteria.inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO() {
                    eq = 1,
                    eqSpecified = true,
                };

                // A null result leaves CounterList as it was instead of replacing it with an empty
                // collection.
                inventoryVO[] arrCounter = _service.searchInventory(seachCriteria);
                if (arrCounter != null) {
                    CounterList = new BindableCollection<inventoryVO>(arrCounter);
                }
            } catch (Exception exp) {
                logWriter.Write(string.Format("LoadCounterList() have error"), "General");
                ExceptionPolicy.HandleException(exp, "Data Access Policy");
            }
        }

        /// <summary>
        /// A null selection gives an empty array, and items that are not inventoryVO are skipped
        /// instead of causing a cast failure.
        /// </summary>
        private string[] GetSelectedCounterCodes() {
            if (selectedCounterList == null) {
                return new string[0];
            }
            return selectedCounterList.OfType<inventoryVO>().Select(x => x.inventoryCode).ToArray();
        }

        /// <summary>
        /// Counts how many of the platform's invalid path characters occur in the path, and returns
        /// true only when that count is zero.
        /// </summary>
        private bool CheckInvalidPath(string path) {
            var invalidChars = System.IO.Path.GetInvalidPathChars();
            int count = invalidChars.Count(x => path.Contains(x));
            if (count > 0) {
                return false;
            }
            return true;
        }

        private List<string> GetHours() {
            return GetRangeNumber(0, 23);
        }

        private List<string> GetMinutes() {
            return GetRangeNumber(0, 59);
        }

        /// <summary>
        /// Both bounds are inclusive, so (0, 23) gives 24 strings and (0, 59) gives 60.
        /// </summary>
        private List<string> GetRangeNumber(int from, int to) {
            List<string> numbers = new List<string>();
            for (int i = from; i <= to; i++) {
                numbers.Add(i.ToString());
            }
            return numbers;
        }
        #endregion
    }


}
