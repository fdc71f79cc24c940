namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class transferHistorySCO
    {
        /// <summary>
        /// Shallow copy: paging fields can be changed on the copy, but the copy shares the
        /// criteria objects (searchTextVO) with this one.
        /// </summary>
        public transferHistorySCO Copy()
        {
            transferHistorySCO copy = (transferHistorySCO)this.MemberwiseClone();
            copy.ClearPropertyChangedHandlers();
            return copy;
        }

        /// <summary>
        /// Trims the typed text criteria (blank text becomes null); ids, dates and the type and
        /// status filters are left as they are.
        /// </summary>
        public void Trim()
        {
            this.channel = searchTextVO.TrimText(this.channel);
            this.sku = searchTextVO.TrimText(this.sku);
            this.articleCode = searchTextVO.TrimText(this.articleCode);
            this.counterCodes = searchTextVO.Trim(this.counterCodes);
        }
    }
}
