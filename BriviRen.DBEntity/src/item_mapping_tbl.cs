/*
 * Maps a SKU to a distributor code and a customer code, with a last-update time.
 */
namespace BriviRen.DBEntity
{
    using System;
    
    public partial class item_mapping_tbl
    {
        public long item_mapping_id { get; set; }
        public string sku { get; set; }
        public string distributor_code { get; set; }
        public string customer_code { get; set; }
        public System.DateTime update_date { get; set; }
    }
}
