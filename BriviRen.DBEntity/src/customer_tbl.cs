/*
 * Holds the full record of one customer. This covers identity and contact details, address parts,
 * store and brand codes, membership level, point balances, consent data and several boolean flags.
 * No logic is present, and every value is read and written directly through auto-properties.
 * Defaults follow the types: non-nullable ints and decimals start at 0, bools at false, and
 * strings and nullable values at null.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class customer_tbl
    {
        /// <summary>
        /// customer_id is a long while customer_code is a string, and other classes here, such as
        /// earning_point_history_tbl and member_card_tbl, refer to a customer only by
        /// customer_code.
        /// </summary>
        public long customer_id { get; set; }
        public string customer_code { get; set; }
        public string customer_group_code { get; set; }
        /// <summary>
        /// customer_type, sex and status are non-nullable ints and read 0 when never assigned.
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
        /// The birthday is kept both as this nullable date and, further down, as separate nullable
        /// day, month and year parts, and nothing in this class keeps the two in step.
        /// </summary>
        public Nullable<System.DateTime> birthday { get; set; }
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
        public string region_code { get; set; }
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
        public Nullable<int> birthday_day { get; set; }
        public Nullable<int> birthday_month { get; set; }
        public Nullable<int> birthday_year { get; set; }
        /// <summary>
        /// loyalty_flag and the later dirty_flag, change_channel_flag, update_flag and
        /// allow_contacted_flag are plain bools that default to false.
        /// </summary>
        public bool loyalty_flag { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        public bool dirty_flag { get; set; }
        public string join_clubs { get; set; }
        public Nullable<System.DateTime> crm_join_date { get; set; }
        public bool change_channel_flag { get; set; }
        public string channel { get; set; }
        public bool update_flag { get; set; }
        /// <summary>
        /// level_code and level_name share names with fields of membership_level_tbl, but no
        /// reference ties them to that class, so a copied value stays as written even if the level
        /// row changes.
        /// </summary>
        public string level_code { get; set; }
        public string level_name { get; set; }
        public Nullable<System.DateTime> effected_date { get; set; }
        public Nullable<System.DateTime> expired_date { get; set; }
        public Nullable<System.DateTime> start_date { get; set; }
        /// <summary>
        /// accumulation_points, total_points, redeem_points, remain_points and expired_points are
        /// nullable decimals, while next_up_points and earning_points are non-nullable and start at
        /// 0.
        /// </summary>
        public Nullable<decimal> accumulation_points { get; set; }
        public Nullable<decimal> total_points { get; set; }
        public Nullable<decimal> redeem_points { get; set; }
        public Nullable<decimal> remain_points { get; set; }
        public string membership_code { get; set; }
        public string membership_name { get; set; }
        public bool allow_contacted_flag { get; set; }
        public string crpv_customer_code { get; set; }
        public Nullable<decimal> expired_points { get; set; }
        public string next_level { get; set; }
        public decimal next_up_points { get; set; }
        /// <summary>
        /// consent_at is a nullable int kept apart from the nullable consent_date, so either can be
        /// set without the other.
        /// </summary>
        public Nullable<int> consent_at { get; set; }
        public string extra_info { get; set; }
        public Nullable<System.DateTime> consent_date { get; set; }
        /// <summary>
        /// member_card_number is a plain string here, and member_card_tbl holds its own card rows
        /// keyed by customer_code.
        /// </summary>
        public string member_card_number { get; set; }
        public string attachments { get; set; }
        public decimal earning_points { get; set; }
        public Nullable<System.DateTime> points_start_date { get; set; }
    }
}
