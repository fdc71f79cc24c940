using System.ComponentModel.Composition;
using MivoLix.Properties;
using System.Windows;
using System.Windows.Controls;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface;
using EbpBusiness.Entity.Constant;
using BriviRen.Services.OutboundRequestService;
using BriviRen.Services.InventoryServices;
using EbpBusiness.Entity.ComplexType;
using EbpBusiness.Entity.StoredProcedure;
using EbpBusiness.Entity.Constant.Reference;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using EbpBusiness.Entity.DBEntities;
using EbpBusiness.Entity.DBEntities.Views;
using BriviRen.Services;
using DevExpress.Xpf.Grid;
using EbpBusiness.Entity.ComplexType.RMSOutboundRequest;
using BriviRen.ServicesInterface.ReportHelper;
using BriviRen.WSProxy.EbpClient;
using BriviRen.UserCtrls.Message;
using BriviRen.Services.ReverseService;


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
