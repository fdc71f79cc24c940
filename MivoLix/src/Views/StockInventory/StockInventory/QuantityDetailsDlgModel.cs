using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views.StockInventory.StockInventory
{
    /// <summary>
    /// Stock quantity details dialog (Open_QuantityDetail on the shell), on the tab base typed to the
    /// inventory service like TrackingDetailsDlgModel beside it; its only behaviour is closing.
    /// </summary>
    internal class QuantityDetailsDlgModel : MDITabViewBase<CALDAVIOInventoryService>
    {
        #region Public Methods

        public void Close()
        {
            this.TryClose();
        }
        #endregion
    }
}
