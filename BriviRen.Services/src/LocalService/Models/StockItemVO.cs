/*
 * Holds one stock item as public fields; the comment names its source table.
 */
using System;

namespace BriviRen.Services.LocalService.Models
{
    public class StockItemVO
    {

        // ITEM_TBL
        public string SKU;

        public string Upc;

        public string ElredexCode;

        public string ItemNameVN;

        public string ItemNameEN;

        public string InventoryCode;

        public string InventoryName;

        public string BrandCode;

        public string AxeCode;

        public string FranchiseCode;

        public string CategoryCode;

        public string FunctionCode;

        public string NuanceCode;

        /// <summary>
        /// TotalQty and Price are stored decimals; nothing here computes them.
        /// </summary>
        public decimal TotalQty;
        public decimal Price;

        public DateTime UpdateDate;
    }
}
