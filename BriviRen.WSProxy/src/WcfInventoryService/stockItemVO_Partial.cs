namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class stockItemVO
    {
        /// <summary>
        /// SKU of the stocked item, or null while itemVO is not filled.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SKU
        {
            get { return this.itemVO == null ? null : this.itemVO.sku; }
        }

        /// <summary>
        /// Stock counted in packs of the item's volume: totalQty / itemVO.volume. While the item
        /// or its volume is missing (or zero), totalQty is returned unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal CasePack
        {
            get
            {
                if (this.itemVO == null || this.itemVO.volume == 0M)
                {
                    return this.totalQty;
                }
                return this.totalQty / this.itemVO.volume;
            }
        }
    }
}
