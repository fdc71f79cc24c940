/*
 * Records one payment with its number, receipt, payment and close dates, purpose, type, amounts
 * and status. It also records linked document and payment numbers, the customer, cashier, store,
 * terminal and updater.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class payment_history_tbl
    {
        /// <summary>
        /// The class reuses the payment_id name but has no navigation properties, so it holds no
        /// link to payment_tbl or payment_detail_tbl objects.
        /// </summary>
        public long payment_id { get; set; }
        public string payment_number { get; set; }
        public string receipt_no { get; set; }
        public System.DateTime payment_date { get; set; }
        public Nullable<System.DateTime> close_date { get; set; }
        /// <summary>
        /// payment_for is a non-nullable int that starts at 0, while payment_for_type is a separate
        /// string.
        /// </summary>
        public int payment_for { get; set; }
        public string payment_for_type { get; set; }
        /// <summary>
        /// payment_type_id is nullable here, while payment_detail_tbl requires one.
        /// </summary>
        public Nullable<int> payment_type_id { get; set; }
        public string payment_detail { get; set; }
        public decimal amount { get; set; }
        /// <summary>
        /// amount and available_amount are separate stored decimals, and nothing here derives one
        /// from the other.
        /// </summary>
        public decimal available_amount { get; set; }
        public int status { get; set; }
        public string ref_doc_number { get; set; }
        public string ref_payment_number { get; set; }
        public string customer_code { get; set; }
        public string customer_name { get; set; }
        public string customer_tel { get; set; }
        public string cashier_code { get; set; }
        public string store_code { get; set; }
        public string note { get; set; }
        public string terminal_code { get; set; }
        public string updated_by { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
