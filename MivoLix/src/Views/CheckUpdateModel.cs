/*
 * Tab view model built on MDITabViewBase, typed with the master data service interface. It
 * declares no members of its own, so everything it exposes comes from the base class, which its
 * constructor calls with no arguments.
 */
using BriviRen.ServicesInterface.MDITab;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Transactions;
using System.Data.Entity;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

using BriviRen.Report.Template;

using DevExpress.Xpf.Ribbon;
using BriviRen.Report;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Logging;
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
