using System;
using System.Data;

namespace MivoLix.Views
{
    /// <summary>
    /// The dataset the daily takings report is handed to the printing manager in: one Daily row
    /// with the grand totals and one DailyDetail row per payment type line.
    /// </summary>
    public class DetailDailySchema : DataSet
    {
        public DetailDailySchema()
        {
            DataSetName = "DetailDailySchema";

            DataTable daily = Tables.Add("Daily");
            AddColumns(daily, typeof(decimal), "GrandTotalIn", "GrandTotalOut", "DueTotal", "SoldQuantity");

            DataTable detail = Tables.Add("DailyDetail");
            AddColumns(detail, typeof(string), "PaymentType");
            AddColumns(detail, typeof(decimal), "Total");
        }

        private static void AddColumns(DataTable p_Table, Type p_Type, params string[] p_Names)
        {
            foreach (string name in p_Names)
            {
                p_Table.Columns.Add(name, p_Type);
            }
        }
    }
}
