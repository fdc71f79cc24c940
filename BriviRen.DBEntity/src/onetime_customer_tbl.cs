/*
 * Holds a customer record with the same identity, contact, address and note fields as
 * customer_tbl. It has none of the region, membership, points, consent, club or channel fields
 * that customer_tbl adds.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class onetime_customer_tbl
    {
        /// <summary>
        /// customer_id and customer_code share names and types with customer_tbl, but the two
        /// classes are unrelated types. Moving data between them therefore means copying field by
        /// field.
        /// </summary>
        public long customer_id { get; set; }
        public string customer_code { get; set; }
        public string customer_group_code { get; set; }
        /// <summary>
        /// customer_type, sex and status default to 0 when not set.
        /// </summary>
        public int customer_type { get; set; }
        public string company_name { get; set; }
        public string title { get; set; }
        public string first_name { get; set; }
        public string middle_name { get; set; }
        public string last_name { get; set; }
        public string full_name { get; set; }
        public int sex { get; set; }
        /// <summary>
        /// birthday and its day, month and year parts are all nullable, and nothing in this class
        /// keeps them consistent.
        /// </summary>
        public Nullable<System.DateTime> birthday { get; set; }
        public Nullable<int> birthday_day { get; set; }
        public Nullable<int> birthday_month { get; set; }
        public Nullable<int> birthday_year { get; set; }
        public string birth_place { get; set; }
        public string passport_number { get; set; }
        public string personal_id { get; set; }
        public string email { get; set; }
        public string facebook_id { get; set; }
        public string tel_1 { get; set; }
        public string tel_2 { get; set; }
        public string tel_3 { get; set; }
        public string fax { get; set; }
        public string image_path { get; set; }
        public string ba_code { get; set; }
        public Nullable<System.DateTime> join_date { get; set; }
        public Nullable<System.DateTime> last_visited_date { get; set; }
        public string referal_code { get; set; }
        public int status { get; set; }
        public string allergies_info { get; set; }
        public string skin_type { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string street { get; set; }
        public string ward { get; set; }
        public string district { get; set; }
        public string province { get; set; }
        public string country { get; set; }
        public string source_origin { get; set; }
        public string skin_concern { get; set; }
        public string interested_in { get; set; }
        public string note { get; set; }
        public string store_code { get; set; }
        public string brand_code { get; set; }
        public string created_by { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        /// <summary>
        /// dirty_flag, like delete_flag, is a plain bool that defaults to false.
        /// </summary>
        public bool dirty_flag { get; set; }
    }
}
