using System;
using System.Data;

namespace MivoLix.Views
{
    /// <summary>
    /// The dataset a pay-in or pay-out slip (PayinPayout.rpt) is handed to the printing manager
    /// in: one Payin row with the payment number, customer, amount, note, date and payment type.
    /// </summary>
    public class PayinPayoutSchema : DataSet
    {
        public PayinPayoutSchema()
        {
            DataSetName = "PayinPayoutSchema";

            DataTable payin = Tables.Add("Payin");
            payin.Columns.Add("PayinID", typeof(string));
            payin.Columns.Add("CustomerPhone", typeof(string));
            payin.Columns.Add("CustomerName", typeof(string));
            payin.Columns.Add("Amount", typeof(decimal));
            payin.Columns.Add("Note", typeof(string));
            payin.Columns.Add("DateTime", typeof(DateTime));
            payin.Columns.Add("TypeOfPayment", typeof(string));
        }
    }
}
