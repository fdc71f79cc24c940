using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// One received material line of the category by province report: the delivery and goods
    /// receipt of a store, with its retail price and net sales.
    /// </summary>
    public class CategoryProvinceReportItemDTO
    {
        public string storeCode { get; set; }
        public string sapCustomerCode { get; set; }
        public string inventoryLocation { get; set; }
        public string orderType { get; set; }
        public string poNumber { get; set; }
        public string doNumber { get; set; }
        public string bilingNumber { get; set; }
        public DateTime billingDate { get; set; }
        public string grNumber { get; set; }
        public DateTime grDate { get; set; }
        public string materialCode { get; set; }
        public string eanupc { get; set; }
        public string depStoreCode { get; set; }
        public string materialDescription { get; set; }
        public double doQuantity { get; set; }
        public double grQuantity { get; set; }
        public decimal rsp { get; set; }
        public decimal netSales { get; set; }
    }

    /// <summary>
    /// One sheet of the category by province report; its lines come under the "itemsList" key.
    /// </summary>
    public class CategoryProvinceReportSheetDTO : DRBaseListDTO<CategoryProvinceReportItemDTO>
    {
        [Newtonsoft.Json.JsonProperty("itemsList")]
        public List<CategoryProvinceReportItemDTO> itemsList { get; set; }
    }
}
