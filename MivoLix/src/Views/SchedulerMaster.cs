/*
 * Shared base for scheduler dialogs, holding the ON and OFF flags and the month, day, hour and
 * minute option lists, each raising change notification when replaced. The constructor fills the
 * lists once, and derived views choose entries from them by exact string match and test for a
 * blank choice with IsNullOrEmpty.
 */
using BriviRen.Services.MasterDataServices;
using System.Collections.Generic;

namespace MivoLix.Views
{
    public class SchedulerMaster : BriviRen.ServicesInterface.MDITab.MDITabViewBase<ISSMMasterDataService>
    {
        private bool _on;
        public bool ON
        {
            get { return _on; }
            set { _on = value; NotifyOfPropertyChange(() => ON); }
        }

        private bool _off;
        public bool OFF
        {
            get { return _off; }
            set { _off = value; NotifyOfPropertyChange(() => OFF); }
        }

        private List<string> _month;
        public List<string> Month
        {
            get { return _month; }
            set { _month = value; NotifyOfPropertyChange(() => Month); }
        }

        private List<string> _day;
        public List<string> Days
        {
            get { return _day; }
            set { _day = value; NotifyOfPropertyChange(() => Days); }
        }

        private List<string> _hour;
        public List<string> Hours
        {
            get { return _hour; }
            set { _hour = value; NotifyOfPropertyChange(() => Hours); }
        }

        private List<string> _minute;
        public List<string> Minutes
        {
            get { return _minute; }
            set { _minute = value; NotifyOfPropertyChange(() => Minutes); }
        }

        public SchedulerMaster()
        {
            Month = new List<string>();
            Days = new List<string>();
            Hours = new List<string>();
            Minutes = new List<string>();
            // Each list starts with an empty entry that stands for no selection, and values are
            // unpadded strings: Month "1" to "12", Days "1" to "31" (all 31 for any month), Hours
            // "0" to "23", Minutes "0" to "59".
            Month.Add("");
            for (int i = 1; i <= 12; i++)
            {
                Month.Add(i + "");
            }
            Days.Add("");
            for (int i = 1; i <= 31; i++)
            {
                Days.Add(i + "");
            }
            Hours.Add("");
            for (int i = 0; i < 24; i++)
            {
                Hours.Add(i + "");
            }
            Minutes.Add("");
            for (int i = 0; i < 60; i++)
            {
                Minutes.Add(i + "");
            }
        }
    }
}
