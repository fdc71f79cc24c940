/*
 * Describes a voucher or gift by code, name, types, customer details, store, referenced sku,
 * creator and source, tracking total_value and available_value as decimals alongside status,
 * validity dates and duration fields.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class voucher_gift_tbl
    {
        public long voucher_gift_id { get; set; }
        public string voucher_gift_code { get; set; }
        public string voucher_gift_name { get; set; }
        public int voucher_gift_type { get; set; }
        public Nullable<int> voucher_type { get; set; }
        public string customer_code { get; set; }
        public string customer_name { get; set; }
        /// <summary>
        /// voucher_value is nullable, unlike total_value and available_value, which are 0 on a new
        /// object.
        /// </summary>
        public Nullable<decimal> voucher_value { get; set; }
        public string customer_phone { get; set; }
        public decimal total_value { get; set; }
        public decimal available_value { get; set; }
        /// <summary>
        /// Either validity bound may be null, and expired_duration is optional while effected_day
        /// is not.
        /// </summary>
        public Nullable<System.DateTime> valid_from { get; set; }
        public Nullable<System.DateTime> valid_to { get; set; }
        public int status { get; set; }
        public string ref_sku { get; set; }
        public string store_code { get; set; }
        public string note { get; set; }
        public Nullable<int> expired_duration { get; set; }
        public int effected_day { get; set; }
        public string created_by { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        public int voucher_source { get; set; }
    }
}
