using BriviRen.WSProxy.WcfCatalogService;

namespace MivoLix.Models.Catalog
{
    /// <summary>
    /// The criteria of the advanced item filter (ItemFilterView_DlgModel) as the item list's
    /// search holds them.
    /// </summary>
    public static class ItemSearchCondition
    {
        /// <summary>
        /// Puts the criteria into the search from its first page: the item number and factory code
        /// (the item's UPC) as partial matches, and each picked list as an exact match on its level
        /// of the product hierarchy (departments on the axis, sub-departments on the sub-axis,
        /// classes on the category, sub-classes on the function, collections on the franchise) and
        /// on the brand. An empty field or list clears its criterion.
        /// </summary>
        public static void Fill(itemSCO search, string itemNo, string factoryCode, string[] departments, string[] subDepartments,
            string[] classes, string[] subClasses, string[] brands, string[] collections)
        {
            search.currentPage = 1;
            search.sku = string.IsNullOrWhiteSpace(itemNo) ? null : new searchTextVO { like = itemNo.Trim() };
            search.upc = string.IsNullOrWhiteSpace(factoryCode) ? null : new searchTextVO { like = factoryCode.Trim() };
            search.axeCode = InList(departments);
            search.subAxeCode = InList(subDepartments);
            search.categoryCode = InList(classes);
            search.functionCode = InList(subClasses);
            search.brandCode = InList(brands);
            search.franchiseCode = InList(collections);
        }

        private static searchTextVO InList(string[] codes)
        {
            return codes == null || codes.Length == 0 ? null : new searchTextVO { @in = codes };
        }
    }
}
