using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Transactions;
using System.Data.Entity;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraRichEdit;

using BriviRen.Services.VoucherServices;
using BriviRen.Report.Template;
using BriviRen.ServicesInterface.MDITab.MDIRibbonTabView;

using DevExpress.Xpf.Ribbon;
using BriviRen.Report;
using BriviRen.DBEntity;
using BriviRen.ServicesInterface.Voucher;
using BriviRen.Framework;
using BriviRen.ServicesInterface.UI;
using BriviRen.ServicesInterface.MDI;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using BriviRen.Services.MasterDataServices;
using BriviRen.Security;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Xml.Serialization;
using System.Windows;

namespace MivoLix.Views
{
    public class CheckUpdateModel : MDITabViewBase<ISSMMasterDataService>
    {
        #region Constructor
        public CheckUpdateModel()
            : base()
        {
        }
        #endregion

    }
}
