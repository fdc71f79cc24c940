#region Reference namespaces

using System.ComponentModel.Composition;
using System.Windows;
using Caliburn.Micro;

using DevExpress.XtraPrinting;

using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Report;
using BriviRen.Security;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Transformer;
using BriviRen.UserCtrls.DialogHelper;

using Microsoft.Practices.EnterpriseLibrary.Logging;

using MivoLix.ARReceiving;
using MivoLix.Claiming;
using MivoLix.CustomerService;
using MivoLix.CycleCount;
using MivoLix.ExceptionProcessing;
using MivoLix.FlexMetro;
using MivoLix.Gift_Certificate;
using MivoLix.Hotline;
using MivoLix.Inventory;
using MivoLix.Master;
using MivoLix.Payment;
using MivoLix.POS;
using MivoLix.Promotion;
using MivoLix.ReceiptTransaction;
using MivoLix.Rebate_Credit;
using MivoLix.Report;
using MivoLix.Report.ReportRequest;
using MivoLix.Replenishment;
using MivoLix.Services.LocalService;
using MivoLix.SupplierServices;

#endregion Reference namespaces

namespace MivoLix.Views
{
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell, IHandle<object>
    {
        #region SearchItemCondition Enum

        /// <summary>
        /// SearchItemCondition enum for search by item
        /// </summary>
        public enum SearchItemCondition
        {
            /// <summary>
            /// Item search filter for the main shell. Search_All applies no filter, and each other
            /// member limits results to one kind of item. Nothing in this file stores the numeric
            /// values, so adding or reordering members here only changes their underlying numbers.
            /// </summary>
            Search_All,
            Search_Return_Item,
            Search_Normal_Item,
            Search_Promotion_Item
        }

        #endregion SearchItemCondition Enum
    }
}
