using System;

namespace MivoLix.Views.Common
{
    /// <summary>
    /// Date conversions of the screens.
    /// </summary>
    public static class ConvertDateTime
    {
        /// <summary>
        /// How far the client's clock runs ahead of the server's (client minus server); zero
        /// until the shell learns otherwise.
        /// </summary>
        public static TimeSpan ServerClientTimeDiff { get; set; }

        /// <summary>
        /// Shifts a time stamped by the server into the client's clock. An unset date
        /// (DateTime.MinValue) stays unset.
        /// </summary>
        public static DateTime ConvertServerClientTimeDiff(DateTime p_ServerTime)
        {
            if (p_ServerTime == DateTime.MinValue)
            {
                return p_ServerTime;
            }
            return p_ServerTime.Add(ServerClientTimeDiff);
        }

        /// <summary>
        /// A birthday kept as day, month and year apart, shown in the dd/MM/yyyy mask the customer
        /// screens edit; a part that is not known (null or 0) stays as the mask's underscores,
        /// e.g. 5, 11, none gives "05/11/____".
        /// </summary>
        public static string GetDay(int? p_day, int? p_month, int? p_year)
        {
            string day = p_day.HasValue && p_day.Value > 0 ? p_day.Value.ToString("00") : "__";
            string month = p_month.HasValue && p_month.Value > 0 ? p_month.Value.ToString("00") : "__";
            string year = p_year.HasValue && p_year.Value > 0 ? p_year.Value.ToString("0000") : "____";
            return day + "/" + month + "/" + year;
        }

        /// <summary>
        /// A date written in the given pattern, with '/' kept as typed whatever the culture.
        /// </summary>
        public static string ConvertDateToString(DateTime p_date, string p_format)
        {
            return p_date.ToString(p_format, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
