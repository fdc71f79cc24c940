/*
 * Holds a sale history header with its items.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class SaleHistoryVO
    {
        public string SaleHistoryNumber { get; set; }

        public string ReceiptNumber { get; set; }

        public string CustomerCode { get; set; }

        public string CustomerName { get; set; }

        public string CounterCode { get; set; }

        /// <summary>
        /// TotalQty and TotalAmount are stored values; nothing here recomputes them from
        /// SaleHistoryItems.
        /// </summary>
        public decimal TotalQty { get; set; }

        public decimal TotalAmount { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }

        public SaleHistoryItemVO[] SaleHistoryItems { get; set; }

    }
}
