/*
 * Holds an hour and a minute. The setters keep hour in 0–23 and minute in 0–59, ToString formats
 * the time as two-digit "HH:mm", and TryParse reads a time from "h:m" text into this instance.
 */
using System;
using System.Linq;

namespace MivoLix.Views
{
    /// <summary>
    /// 時分格式
    /// </summary>
    public class MinHour
    {
        private int m_nHour;
        private int m_nMinute;

        public int Hour
        {
            get
            {
                return m_nHour;
            }
            set
            {
                // An out-of-range value is ignored without an error, so the previous hour is kept.
                if (value >= 0 && value < 24)
                {
                    m_nHour = value;
                }
            }
        }

        public int Minute
        {
            get
            {
                return m_nMinute;
            }
            set
            {
                if (value >= 0 && value < 60)
                {
                    m_nMinute = value;
                }
            }
        }
        public override string ToString()
        {
            string strTime = "";
            // Pads with a leading zero, so hour 7 and minute 5 give "07:05".
            if (m_nHour < 10)
            {
                strTime += "0";
            }
            strTime += m_nHour.ToString();
            strTime += ":";
            if (m_nMinute < 10)
            {
                strTime += "0";
            }
            strTime += m_nMinute.ToString();
            return strTime;

        }
        public bool TryParse(string strTime)
        {
            if (strTime == null)
            {
                return false;
            }
            var timeArray = strTime.Split(':');
            // The text must contain exactly one colon; "12:30:00" splits into three parts and is
            // rejected.
            if (2 != timeArray.Count())
            {
                return false;
            }
            // These write the fields directly, bypassing the range checks. A part that fails to
            // parse becomes 0, and the method still returns true, so "25:x" yields 25:00.
            int.TryParse(timeArray[0], out m_nHour);
            int.TryParse(timeArray[1], out m_nMinute);
            return true;
        }
    }
}
