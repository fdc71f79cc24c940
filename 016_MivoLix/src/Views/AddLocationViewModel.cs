using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface;
using BriviRen.Services.InventoryServices;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services;
using DevExpress.Xpf.Grid;


namespace MivoLix.Views
{
    /// <summary>
    /// Tab screen model typed to ISSMInventoryService through its base class. With no access
    /// modifier it is internal, so only code in this assembly can see it.
    /// </summary>
    class AddLocationViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region INIT
        /// <summary>
        /// The constructor is parameterless and empty, so any setup comes from the base class
        /// constructor.
        /// </summary>
        public AddLocationViewModel()
        {

        }
        #endregion
    }
}
