namespace BriviRen.Report.Template.Dailyreport
{
    /// <summary>
    /// One payment line of the daily sales summary: the payment name and its formatted amount.
    /// </summary>
    public class DailyReportDataItem
    {
        public DailyReportDataItem(string p_Name, string p_Amount)
        {
            Name = p_Name;
            Amount = p_Amount;
        }

        public string Name { get; set; }

        public string Amount { get; set; }
    }
}
