/*
 * Describes a credit card type with an integer id, a name, an icon path, a note, an update time
 * and a delete flag.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class credit_card_type_tbl
    {
        public int credit_card_type_id { get; set; }
        public string credit_card_type_name { get; set; }
        public string icon_path { get; set; }
        public string note { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    }
}
