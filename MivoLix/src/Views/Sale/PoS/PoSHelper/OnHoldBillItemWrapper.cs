/*
 * Holds a summary row for a sale bill that is on hold (time, receipt, store, people, quantity and
 * total), together with the receipt header entity and its detail rows.
 */
using System;
using System.Collections.Generic;
using BriviRen.DBEntity;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public class OnHoldBillItemWrapper
    {
        public DateTime DateTime { get; set; }
        public string ReceiptNo { get; set; }
        public string StoreID { get; set; }
        public string Cashier { get; set; }
        public string Customer { get; set; }
        public string BA { get; set; }
        public string Phone { get; set; }
        public int Quantity { get; set; }
        public decimal TotalAmount { get; set; }
        public int ReceiptType { get; set; }
        public List<sale_receipt_detail_tbl> listItem { get; set; }
        public sale_receipt_tbl item { get; set; }
        public OnHoldBillItemWrapper()
        { }


    }
}
