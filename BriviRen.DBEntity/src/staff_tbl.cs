/*
 * Holds a staff member's personal, contact, employment and account fields, together with five
 * collections of related rows: brands, counters, titles, uniforms and roles. Each of the four
 * staff_* collections holds join objects that carry a staff_id and a staff_tbl back-reference,
 * while role_tbl holds role_tbl objects themselves. The constructor creates all five sets empty,
 * so a new staff object can take related rows straight away.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class staff_tbl
    {
        public staff_tbl()
        {
            // Each set starts empty rather than null; code that later assigns null through a
            // setter loses that guarantee.
            this.staff_brand_tbl = new HashSet<staff_brand_tbl>();
            this.staff_counter_tbl = new HashSet<staff_counter_tbl>();
            this.staff_title_tbl = new HashSet<staff_title_tbl>();
            this.staff_uniform_tbl = new HashSet<staff_uniform_tbl>();
            this.role_tbl = new HashSet<role_tbl>();
        }
    
        public long staff_id { get; set; }
        public string staff_code { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string nickname { get; set; }
        public Nullable<System.DateTime> birthday { get; set; }
        public Nullable<int> gender { get; set; }
        public string nationality { get; set; }
        public string pid { get; set; }
        public string pid_issued_by { get; set; }
        public Nullable<System.DateTime> pid_issued_date { get; set; }
        public Nullable<int> marital_status { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string tel_1 { get; set; }
        public string tel_2 { get; set; }
        public string tel_3 { get; set; }
        public string email_1 { get; set; }
        public string email_2 { get; set; }
        public string title { get; set; }
        public string manager_code { get; set; }
        public Nullable<System.DateTime> join_date { get; set; }
        public string image_path { get; set; }
        /// <summary>
        /// status and account_status are separate non-nullable integers that default to 0, while
        /// gender and marital_status are nullable and may be absent.
        /// </summary>
        public int status { get; set; }
        public string user_name { get; set; }
        public string password { get; set; }
        public int account_status { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
        public string approved_password { get; set; }
    
        public virtual ICollection<staff_brand_tbl> staff_brand_tbl { get; set; }
        public virtual ICollection<staff_counter_tbl> staff_counter_tbl { get; set; }
        public virtual ICollection<staff_title_tbl> staff_title_tbl { get; set; }
        public virtual ICollection<staff_uniform_tbl> staff_uniform_tbl { get; set; }
        public virtual ICollection<role_tbl> role_tbl { get; set; }
    }
}
