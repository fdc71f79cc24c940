/*
 * Describes one item with its SKU, UPC and other codes, the item_name_en and item_name_vn names,
 * classification codes, images, size data and default stock limits. It also holds its ingredient
 * and service detail rows as collections.
 */
namespace BriviRen.DBEntity
{
    using System;
    using System.Collections.Generic;
    
    public partial class item_tbl
    {
        /// <summary>
        /// Both collections start as empty HashSets, so ingredients and service details can be
        /// added without a null check.
        /// </summary>
        public item_tbl()
        {
            this.item_ingredient_tbl = new HashSet<item_ingredient_tbl>();
            this.service_detail_tbl = new HashSet<service_detail_tbl>();
        }
    
        public long item_id { get; set; }
        public int item_type { get; set; }
        public string sku { get; set; }
        public string upc { get; set; }
        public string elredex_code { get; set; }
        public string item_name_en { get; set; }
        public string item_name_vn { get; set; }
        public string description { get; set; }
        public string base_uom { get; set; }
        public string material_type { get; set; }
        public string country_org { get; set; }
        public string abc_indicator { get; set; }
        public string item_status { get; set; }
        /// <summary>
        /// brand_code, franchise_code, category_code and function_code share names with the code
        /// fields of brand_tbl, franchise_tbl, category_tbl and function_tbl, but no navigation
        /// property joins them.
        /// </summary>
        public string brand_code { get; set; }
        public string franchise_code { get; set; }
        public string sub_franchise_code { get; set; }
        public string reference_code { get; set; }
        public string nuance_code { get; set; }
        public string axe_code { get; set; }
        public string sub_axe_code { get; set; }
        public string category_code { get; set; }
        public string function_code { get; set; }
        public string image_path_1 { get; set; }
        public string image_path_2 { get; set; }
        public string image_path_3 { get; set; }
        /// <summary>
        /// volume and weight are nullable decimals, each paired with a unit string, and nothing
        /// here converts or checks the units.
        /// </summary>
        public Nullable<decimal> volume { get; set; }
        public string volume_unit { get; set; }
        public Nullable<decimal> weight { get; set; }
        public string weight_unit { get; set; }
        public string base_sell_out_group { get; set; }
        public string note { get; set; }
        /// <summary>
        /// These are nullable ints, while inventory_detail_tbl keeps min_qty and max_qty as
        /// non-nullable decimals. Copying a default of 5 across therefore needs a conversion to 5m
        /// and a chosen value for null.
        /// </summary>
        public Nullable<int> default_min_qty { get; set; }
        public Nullable<int> default_max_qty { get; set; }
        public System.DateTime update_date { get; set; }
        public bool delete_flag { get; set; }
    
        public virtual ICollection<item_ingredient_tbl> item_ingredient_tbl { get; set; }
        public virtual ICollection<service_detail_tbl> service_detail_tbl { get; set; }
    }
}
