/*
 * Models the rows of a transfer receipt: each item keeps four text values (number, quantity, code
 * and description) behind upper-case properties, and the list type is a plain list of such items.
 */
using System.Collections.Generic;

namespace BriviRen.Report.Template.Transfer_Receipt
{
    public class TransferReceiptDataItem
    {
        private string No;
        private string Qty;
        private string Code;
        private string Description;

        /// <summary>
        /// As the only constructor, it makes every item start from four given values, though any of
        /// them may still be null.
        /// </summary>
        public TransferReceiptDataItem(string _No, string _Qty, string _Code, string _Description)
        {
            NO = _No;
            QTY = _Qty;
            CODE = _Code;
            DESCRIPTION = _Description;           
        }

        public string NO
        {
            get { return No; }
            set { No = value; }
        }

        public string QTY
        {
            get { return Qty; }
            set { Qty = value; }
        }

        public string CODE
        {
            get { return Code; }
            set { Code = value; }
        }

        public string DESCRIPTION
        {
            get { return Description; }
            set { Description = value; }
        }
    }

    /// <summary>
    /// Adds no members; rows go in through the inherited List methods.
    /// </summary>
    public class TransferReceiptDataList : List<TransferReceiptDataItem>
    {
        public TransferReceiptDataList()
        {
        }
    }
}
