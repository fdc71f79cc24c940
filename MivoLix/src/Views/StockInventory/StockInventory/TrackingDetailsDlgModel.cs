/*
 * View model for the tracking details window that only supports closing.
 */
using EntLib = Microsoft.Practices.EnterpriseLibrary;
using System.ServiceModel;
using System.Windows;
using MivoLix.Views.Common;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;

using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfInventoryService;

namespace MivoLix.Views.StockInventory.StockInventory
{
    internal class TrackingDetailsDlgModel : MDITabViewBase<CALDAVIOInventoryService>
    {
        #region Public Methods

        /// <summary>
        /// Runs the Uninitialize hook before TryClose, so any teardown placed there happens before
        /// the window closes.
        /// </summary>
        public void Close()
        {
            Uninitialize();
            this.TryClose();
        }

        private void Uninitialize()
        {

        }
        #endregion
    }
}
