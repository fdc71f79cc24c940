namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class stockItemSCO
    {
        /// <summary>
        /// Shallow copy: paging fields can be changed on the copy, but the copy shares the
        /// criteria objects (searchTextVO, searchNumberVO) with this one.
        /// </summary>
        public stockItemSCO Copy()
        {
            stockItemSCO copy = (stockItemSCO)this.MemberwiseClone();
            copy.ClearPropertyChangedHandlers();
            return copy;
        }

        /// <summary>
        /// Trims the typed text criteria; a criterion left with no text and no list is dropped
        /// (set to null) so it does not filter the search.
        /// </summary>
        public void Trim()
        {
            this.channel = searchTextVO.TrimText(this.channel);
            this.axeName = searchTextVO.Trim(this.axeName);
            this.brandCode = searchTextVO.Trim(this.brandCode);
            this.categoryName = searchTextVO.Trim(this.categoryName);
            this.franchiseName = searchTextVO.Trim(this.franchiseName);
            this.functionName = searchTextVO.Trim(this.functionName);
            this.inventoryCode = searchTextVO.Trim(this.inventoryCode);
            this.itemName = searchTextVO.Trim(this.itemName);
            this.itemNameVN = searchTextVO.Trim(this.itemNameVN);
            this.itemStatus = searchTextVO.Trim(this.itemStatus);
            this.sku = searchTextVO.Trim(this.sku);
            this.upc = searchTextVO.Trim(this.upc);
        }
    }
}
