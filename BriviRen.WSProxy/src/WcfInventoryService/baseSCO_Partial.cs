namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class baseSCO
    {
        /// <summary>
        /// Drops the PropertyChanged subscribers, so a memberwise copy does not notify the
        /// original's listeners.
        /// </summary>
        protected void ClearPropertyChangedHandlers()
        {
            this.PropertyChanged = null;
        }
    }
}
