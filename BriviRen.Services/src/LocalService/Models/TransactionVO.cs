/*
 * Holds a transaction header, with its type, inventory, document and staff references, dates and
 * detail lines.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class TransactionVO
    {
        public string TransactionNumber { get; set; }
        public int InventoryID { get; set; }
        public int TransactionType { get; set; }
       
        public string RefDocNum { get; set; }
         public string StaffCode { get; set; }
        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Null until assigned; nothing here creates the array.
        /// </summary>
        public TransactionDetailVO[] TransactionDetails { get; set; }
    }
}
