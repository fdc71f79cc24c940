/*
 * Builds the receipt dataset empty, ready for rows: the constructor adds five named tables and
 * fills each with typed columns through AddColumns, one call per column type. It adds no relations
 * or keys between the tables.
 */
using System;
using System.Data;

namespace MivoLix.Views
{
    /// <summary>
    /// The dataset a sales receipt is handed to the printing manager in: one Receipt row, its
    /// ReceiptDetail lines, its Payment lines, the vouchers used in payment (UsedVoucher) and the
    /// vouchers redeemed for points (RedeemVoucher), all keyed by ReceiptNumber.
    /// </summary>
    public class ReceiptSchema : DataSet
    {
        public ReceiptSchema()
        {
            DataSetName = "ReceiptSchema";

            DataTable receipt = Tables.Add("Receipt");
            // Columns are added in call order, so in each table the string columns come first and
            // the others follow grouped by type.
            AddColumns(receipt, typeof(string), "ReceiptNumber", "StoreCode", "Station", "CashierCode", "CashierCodeName",
                "CashierName", "SalesmanCode", "SalesmanCodeName", "SalesmanName", "CustomerCode", "CustomerCodeName",
                "CustomerName", "CustomerPhone", "Note");
            AddColumns(receipt, typeof(DateTime), "CreatedDate");
            AddColumns(receipt, typeof(int), "NumOfItem");
            AddColumns(receipt, typeof(decimal), "SubTotal", "Discount", "Total", "EarningPoints", "UsedPoints", "RedeemValue");
            AddColumns(receipt, typeof(bool), "LoyaltyFlag");

            DataTable detail = Tables.Add("ReceiptDetail");
            AddColumns(detail, typeof(string), "ReceiptNumber", "SKU", "UPC", "FactoryCode", "ItemName", "BACodeName",
                "DiscountName", "Note");
            AddColumns(detail, typeof(int), "Sequence");
            AddColumns(detail, typeof(decimal), "Quantity", "OriginalPrice", "Price", "Discount", "DiscountAmount", "Amount");
            AddColumns(detail, typeof(bool), "IsNotPrintDiscount");

            DataTable payment = Tables.Add("Payment");
            AddColumns(payment, typeof(string), "ReceiptNumber", "PaymentName", "PaymentNameDetail", "PaymentDetail");
            AddColumns(payment, typeof(decimal), "Amount");

            DataTable usedVoucher = Tables.Add("UsedVoucher");
            // Amount here, and ValidFrom, ValidTo and Amount in RedeemVoucher, are string columns,
            // so their values go in as text rather than as decimal or DateTime.
            AddColumns(usedVoucher, typeof(string), "ReceiptNumber", "VoucherCode", "Amount");

            DataTable redeemVoucher = Tables.Add("RedeemVoucher");
            AddColumns(redeemVoucher, typeof(string), "ReceiptNumber", "VoucherCode", "ValidFrom", "ValidTo", "Amount");
        }

        /// <summary>
        /// Adds one column of p_Type per name, in the order given; an empty name list adds nothing,
        /// and a name the table already holds makes Columns.Add throw DuplicateNameException.
        /// </summary>
        private static void AddColumns(DataTable p_Table, Type p_Type, params string[] p_Names)
        {
            foreach (string name in p_Names)
            {
                p_Table.Columns.Add(name, p_Type);
            }
        }
    }
}
