/*
 * Holds one line of a purchase-order request, with suggested, requested and approved quantities, a
 * price, and a navigation back to its request header.
 */
namespace BriviRen.DBEntity
{
    public class po_request_detail_tbl
    {
        public long po_request_detail_id { get; set; }
        public long po_request_id { get; set; }
        public string upc { get; set; }
        public string item_name_en { get; set; }
        public string item_name_vn { get; set; }
        public decimal suggested_qty { get; set; }
        public decimal request_qty { get; set; }
        public decimal approved_qty { get; set; }
        public decimal price { get; set; }
        public string note { get; set; }
    
        public virtual po_request_tbl po_request_tbl { get; set; }
    }
}
