/*
 * Date helpers that parse a day-first date string and clamp or compare DateTime values by whole
 * day or whole second. GetMinDate and GetMaxDate return a day's first and last whole second, and
 * IsAvailableDate builds the same bounds inline to test whether a value falls inside an inclusive
 * day range.
 */
using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
namespace BriviRen.Framework.Utils
{
    public class DateUtils
    {
        private const int MIN_VALUE = 0;
        private const int MAX_HOUR = 23;
        private const int MAX_MINUTE = 59;
        private const int MAX_SECOND = 59;

        /// <summary>
        /// Despite the name, returns true only when the text parses exactly as dd/MM/yyyy and the
        /// year is above 1900, so a year of 1900 or earlier gives false.
        /// </summary>
        public static bool isInValidDate(string date)
        {
            bool returnVal = false;
            try
            {
                // If the culture lookup or parse throws, the catch passes the exception to the
                // "POS" policy and the method returns false.
                CultureInfo provider = CultureInfo.GetCultureInfo("vi-VN");
                DateTime resultDate = DateTime.Now;
                if (
                     DateTime.TryParseExact(date, "dd/MM/yyyy", provider, DateTimeStyles.None, out resultDate)
                     && resultDate.Year > 1900
                    )
                {
                    returnVal = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "POS");
            }

            return returnVal;
        }

        public static DateTime GetMinDate(DateTime date)
        {
            // The resulting Kind is Unspecified whatever the input's Kind.
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
        }

        public static DateTime GetMaxDate(DateTime date)
        {
            // Milliseconds are zero, so a time of 23:59:59.5 on the same day compares later than
            // the result.
            return new DateTime(date.Year, date.Month, date.Day, MAX_HOUR, MAX_MINUTE, MAX_SECOND);
        }

        /// <summary>
        /// Inclusive from the start of dateFrom's day to 23:59:59 of dateTo's day; if dateFrom
        /// falls after dateTo, the result is always false.
        /// </summary>
        public static bool IsAvailableDate(DateTime dateCheck, DateTime dateFrom, DateTime dateTo)
        {
            DateTime dtMinDateFrom = new DateTime(dateFrom.Year, dateFrom.Month, dateFrom.Day, 0, 0, 0);
            DateTime dtMaxDateTo = new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, MAX_HOUR, MAX_MINUTE, MAX_SECOND);
            if (DateTime.Compare(dtMinDateFrom, dateCheck) <= 0 && DateTime.Compare(dateCheck, dtMaxDateTo) <= 0)
            {
                return true;
            }
            return false;
        }

        public static bool IsDateTimeLessThan(DateTime dt1, DateTime dt2)
        {
            // Strict comparison, so equal values return false.
            if (DateTime.Compare(dt1, dt2) < 0)
            {
                return true;
            }
            return false;
        }

        public static DateTime TrimMilliseconds(DateTime dt)
        {
            // Also drops sub-millisecond ticks and keeps the original Kind.
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0, dt.Kind);
        }
    }
}
