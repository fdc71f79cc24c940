/*
 * Data shapes for an export: a header describing one counter and a list of item lines with codes,
 * names, quantity and prices. The classes hold data only and have no behavior.
 */
using System.Collections.Generic;

namespace BriviRen.Procurement.Infrastructure.VO.Export
{
    public class ExportVO
    {


        public ExportHeader Header { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a list is assigned.
        /// </summary>
        public List<ExportBody> Items { get; set; }       
    }
    public class ExportHeader
    {
        public string counterAbb { get; set; }
        public string counterSapCode { get; set; }
        public string counterBrand { get; set; }
        public string counterName { get; set; }
        public string counterCode { get; set; }

    }
    public class ExportBody
    {

       public string elredexCode { get; set; }
       public decimal elredexPrice { get; set; }
       public string barcode { get; set; }
       public string origin { get; set; }
       public decimal quantity { get; set; }
       public string sku { get; set; }
       public string upc { get; set; }
       public string itemNameEn { get; set; }
       public string itemNameVn { get; set; }
       public decimal price { get; set; }
    }
}
