using System.Collections.Generic;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfCatalogService;

namespace BriviRen.Services.LocalService
{
    /// <summary>
    /// Catalog lookups return itemVO from the WCF proxy, except GetItemBySKU, which returns the
    /// database entity item_tbl.
    /// </summary>
    public interface ICatalogLocalService
    {
        #region 2. CATALOG

        /// <summary>
        /// Get all items.
        /// </summary>
        /// <returns></returns>
        itemVO[] GetAllItems();

        /// <summary>
        /// Search Items by Brands.
        /// </summary>
        /// <returns>itemVO[]</returns>
        itemVO[] SearchItemByBrands(string[] brandCodes);

        /// <summary>
        /// Search Items by Axis.
        /// </summary>
        /// <returns>itemVO[]</returns>
        itemVO[] SearchItemByAxis(string[] AxisCodes);


        /// <summary>
        /// Search Items by Franchies.
        /// </summary>
        /// <returns>itemVO[]</returns>
        itemVO[] SearchItemByFranchies(string[] FranchieCodes);

        /// <summary>
        /// Search Items by Categories.
        /// </summary>
        /// <returns>itemVO[]</returns>
        itemVO[] SearchItemByCategories(string[] CategoryCodes);

        itemVO[] SearchItemByFunctions(string[] FunctionCodes);

        /// <summary>
        /// Get single item by SKU.
        /// </summary>
        /// <param name="sku">Global unique code for each item, which is used to reference item in any case.</param>
        /// <returns>itemVO</returns>
        item_tbl GetItemBySKU(string sku);

        /// <summary>
        /// The price depends on the date given, so callers pass the date the price should apply to.
        /// </summary>
        decimal GetPrice(string sku, System.DateTime currentDate);

        /// <summary>
        /// Search item by multiple condition.
        /// </summary>
        /// <returns></returns>
        itemVO[] SearchItem(itemSCO condition);

        /// <summary>
        /// One string is matched against either the SKU or the UPC, so more than one item can come
        /// back.
        /// </summary>
        List<itemVO> GetItemBySkuUpc(string skuOrUpc);

        #endregion 2. CATALOG


        itemVO GetItemByItemName(string itemName);
    }
}
