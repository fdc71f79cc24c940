/*
 * Models the rows of a reception detail report: each item keeps six text values (number, quantity,
 * code, description, price and amount) behind upper-case properties, and the list type gathers
 * items in the order they are appended. Every value is a string, so nothing here parses or
 * computes amounts.
 */
using System.Collections.Generic;

namespace BriviRen.Report.Template.Reception
{
    public class DetailReceptionReportItem
    {
        private string No;
        private string Qty;
        private string Code;
        private string Description;
        private string Price;
        private string Amount;

        /// <summary>
        /// Leaves all six values null until the properties are set.
        /// </summary>
        public DetailReceptionReportItem()
        {  }

        /// <summary>
        /// Assigns through the properties, so an item built here matches one filled by setters.
        /// </summary>
        public DetailReceptionReportItem(string _No, string _Qty, string _Code, string _Description, string _Price, string _Amount)
        {
            NO = _No;
            QTY = _Qty;
            CODE = _Code;
            DESCRIPTION = _Description;
            PRICE = _Price;
            AMOUNT = _Amount;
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

        public string PRICE
        {
            get { return Price; }
            set { Price = value; }
        }

        public string AMOUNT
        {
            get { return Amount; }
            set { Amount = value; }
        }
    }

    public class DetailDataReceptionReport : List<DetailReceptionReportItem>
    {
        public DetailDataReceptionReport()
        { }

        /// <summary>
        /// Wraps List.Add, so items go to the end and nulls or duplicates are kept as given.
        /// </summary>
        public void AppendItem(DetailReceptionReportItem item)
        {
            Add(item);
        }
    }
}
