/*
 * Month entry for bindable lists: a numeric code by position and a localized name from
 * LanguageManager. GetMonthList builds the collection once and caches it in a static field, so
 * every caller shares the same instance and can change it. GetAll fetches the names again on each
 * call and returns plain strings.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Common.Promotion
{
	using Language;
	public class MonthWraper : PropertyChangedBase
	{
		private static BindableCollection<MonthWraper> list { get; set; }

		private int _code;
		private string _name;

		public int Code
		{
			get { return _code; }
			set
			{
				_code = value;
				NotifyOfPropertyChange(() => Code);
			}
		}
		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				NotifyOfPropertyChange(() => Name);
			}
		}

		/// <summary>
		/// Returns the number, not the name, so the third month gives "3".
		/// </summary>
		public override string ToString()
		{
			return Code.ToString();
		}

	    public string DisplayText
	    {
            get
            {
                return string.Format("{0} - {1}", Code, Name);
            }
	    }

        public static BindableCollection<MonthWraper> GetMonthList()
        {
            if (list == null)
            {
                List<string> monthNames = LanguageManager.GetResources(new string[]
				{
					LanguageKeys.JAN,
					LanguageKeys.FEB,
					LanguageKeys.MAR,
					LanguageKeys.APR,
					LanguageKeys.MAY,
					LanguageKeys.JUN,
					LanguageKeys.JUL,
					LanguageKeys.AUG,
					LanguageKeys.SEP,
					LanguageKeys.OCT,
					LanguageKeys.NOV,
					LanguageKeys.DEV
				});
                list = new BindableCollection<MonthWraper>();
                int i = 0;
                // The collection gets one entry per returned name, not a fixed twelve.
                while (i < monthNames.Count)
                {
                    MonthWraper wraper = new MonthWraper();
                    // Codes start at 1, so the name at index 2 gets Code 3 and DisplayText "3 - "
                    // followed by that name. The field is set directly, so no notification fires
                    // for the new object.
                    wraper._code = i + 1;
                    wraper.Name = monthNames[i];
                    list.Add(wraper);
                    i++;
                }
            }
            return list;
        }

        public static List<string> GetAll()
        {
            List<string> monthNames = new List<string>();
            monthNames = LanguageManager.GetResources(new string[]
			{
				LanguageKeys.JAN,
				LanguageKeys.FEB,
				LanguageKeys.MAR,
				LanguageKeys.APR,
				LanguageKeys.MAY,
				LanguageKeys.JUN,
				LanguageKeys.JUL,
				LanguageKeys.AUG,
				LanguageKeys.SEP,
				LanguageKeys.OCT,
				LanguageKeys.NOV,
				LanguageKeys.DEV
			});
            return monthNames;
        }
    }
}
