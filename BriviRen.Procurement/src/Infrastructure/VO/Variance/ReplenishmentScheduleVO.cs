/*
 * Holds the editable state of a replenishment schedule for a WPF view: run time, weekly or monthly
 * period, mail recipients, run type and the chosen variances. Each property set raises a
 * Caliburn.Micro change notification. Setting SelectedTime rebuilds Periods from master-data days
 * of month or days of week and resets SelectedPeriod to the first entry, so a specific period must
 * be set after the time unit. Variances are picked through a multi-choice dialog, and Validate
 * checks the combined item codes of the selection before filling varianceIds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Common.Procurement;
using BriviRen.WSProxy.WcfInventoryService;
using System.Collections;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.ChoosingBox;
using System.Linq;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public class ReplenishmentScheduleVO : PropertyChangedBase
    {
        private int _hour;
        private int _minute;
        private string _selectedTime;
        private string _mailTo;
        private BindableCollection<string> _periods;
        public string _selectedPeriod;
        private BindableCollection<Item> listVariance;
        private IList selectedVariace;

        /// <summary>
        /// Numeric variance IDs are filled by Validate from the selected items' ItemCode and by the
        /// service-to-view conversion. Conversion back to the service object reads SelectedVariance
        /// instead of this array.
        /// </summary>
        public long[] varianceIds { get; set; }


        public event RunImmediately RunImmediatelyEvent;

        public int Hour
        {
            get { return _hour; }
            set
            {
                _hour = value;
                NotifyOfPropertyChange(() => Hour);
            }
        }

        public int Minute
        {
            get { return _minute; }
            set
            {
                _minute = value;
                NotifyOfPropertyChange(() => Minute);
            }
        }

        public string SelectedTime
        {
            get { return _selectedTime; }
            set
            {
                // A null assignment is ignored entirely. Because the constructor sets "Month", the
                // backing field is never null afterwards, so ScheduleType can call Equals on it.
                if (value != null)
                {
                    _selectedTime = value;
                    if (_selectedTime.Equals("Month"))
                    {
                        UpdateDatePeriods();
                    }
                    else
                    {
                        UpdateWeekPeriods();
                    }
                    // Resetting to the first period keeps SelectedPeriod inside the new list, and
                    // ElementAt throws if the master-data list is empty. Callers that want a
                    // specific period set it after this setter, as NotifyAll and the conversion
                    // do.
                    this.SelectedPeriod = Periods.ElementAt<string>(0);
                    NotifyOfPropertyChange(() => SelectedTime);
                }
            }
        }

        public string MailTo
        {
            get { return _mailTo; }
            set
            {
                _mailTo = value;
                NotifyOfPropertyChange(() => MailTo);
            }
        }

        private void UpdateDatePeriods()
        {
            Periods = new BindableCollection<string>((
                                                         from x in BriviRen.Common.MasterData.DaysOfMonth
                                                         select x.ToString()));
        }

        private void UpdateWeekPeriods()
        {
            Periods = new BindableCollection<string>(BriviRen.Common.MasterData.DaysOfWeek);
        }

        public BindableCollection<string> Periods
        {
            get { return _periods; }
            set
            {
                _periods = value;
                NotifyOfPropertyChange(() => Periods);
            }
        }

        public string SelectedPeriod
        {
            get { return _selectedPeriod; }
            set
            {
                _selectedPeriod = value;
                NotifyOfPropertyChange(() => SelectedPeriod);
            }
        }


        public string _type = "Master";

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }

        public int ScheduleType
        {
            get
            {
                // Only the exact text "Month" maps to 1 and everything else maps to 0. The setter
                // maps 1 back to "Month" and any other value to "Week", which also resets
                // SelectedPeriod.
                if (_selectedTime.Equals("Month"))
                {
                    return 1;
                }
                return 0;
            }
            set
            {
                if (value == 1)
                {
                    SelectedTime = "Month";
                }
                else
                {
                    SelectedTime = "Week";
                }

            }
        }

        public void RunImmediately()
        {
            if (RunImmediatelyEvent != null)
            {
                RunImmediatelyEvent(this);
            }
        }

        public ReplenishmentScheduleVO()
        {
            SelectedTime = "Month";
            BusyChange(false);

        }

        /// <summary>
        /// Reassigns each property to itself so every setter raises its change notification again.
        /// SelectedPeriod is saved first because the SelectedTime and ScheduleType setters reset it
        /// to the first period, and it is restored after both have run.
        /// </summary>
        public void NotifyAll()
        {

            var oldSelected = SelectedPeriod;
            Hour = Hour;
            Minute = Minute;
            SelectedTime = SelectedTime;
            ScheduleType = ScheduleType;
            SelectedPeriod = oldSelected;
            Type = Type;
            MailTo = MailTo;
        }


        Visibility _isBusy = Visibility.Collapsed;
        public Visibility IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public void BusyChange(bool isBusy)
        {

            if (isBusy)
            {
                IsBusy = Visibility.Visible;
            }
            else
            {
                IsBusy = Visibility.Collapsed;
            }
        }

        public BindableCollection<Item> ListVariance
        {
            get { return listVariance; }
            set
            {
                listVariance = value;
                NotifyOfPropertyChange(() => ListVariance);
            }
        }
        /// <summary>
        /// 已选中的项
        /// </summary>
        public IList SelectedVariance
        {
            get { return selectedVariace; }
            set
            {
                selectedVariace = value;
                NotifyOfPropertyChange(() => SelectedVariance);
            }
        }

        /// <summary>
        /// 检测是否有不同Variance选择相同货品
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Returns true only when the selection is non-empty and the Array codes of all
            // selected items, put together, contain a repeat. For example, items with [c1,c2] and
            // [c2] give three codes but only two distinct ones, so the result is true. Only in
            // that case is varianceIds replaced with each selected item's ItemCode parsed as a
            // long, and a non-numeric code throws FormatException.
            var canSubmit = false;
            if (SelectedVariance != null && SelectedVariance.Count > 0)
            {
                var counter = SelectedVariance.Cast<Item>();

                List<string> counterCodes = new List<string>();
                counter.Apply(x => counterCodes.AddRange(x.Array));

                if (counterCodes.Distinct().Count() != counterCodes.Count)
                {
                    //有重复
                    canSubmit = true;
                }
                if (canSubmit)
                {
                    varianceIds = counter.Select(x =>
                    {
                        return long.Parse(x.ItemCode);
                    }).ToArray();
                }
            }
            return canSubmit;
        }
        /// <summary>
        /// Opens the multi-choice dialog over ListVariance, passing the current selection. When the
        /// dialog is confirmed, SelectedVariance is rebuilt from the rows that were checked and
        /// have a non-empty ItemCode. When it is cancelled, the selection stays unchanged.
        /// </summary>
        public void ButtonEdit_DefaultButtonClick()
        {
            ChoosingThingsMulti dlg = new ChoosingThingsMulti("PARAMETER",
                ListVariance, SelectedVariance != null ? SelectedVariance.Cast<Item>() : null, Visibility.Visible);
            DialogHelper.ShowImportDialog(dlg);
            if (dlg.DialogResult == true)
            {
                var selectItems = dlg.ViewModel.Source.Where(x => x.IsSelected && !string.IsNullOrEmpty(x.ItemCode))
                    .Select(x => x.ItemCode).ToArray();
                if (selectItems != null)
                {
                    // Matching against ListVariance keeps the same Item instances the view binds
                    // to, in ListVariance order. Validate and TransformBack later cast these
                    // entries to Item.
                    SelectedVariance = ListVariance.Where(x => selectItems.Contains(x.ItemCode)).ToList();
                }

            }
        }
    }
}
