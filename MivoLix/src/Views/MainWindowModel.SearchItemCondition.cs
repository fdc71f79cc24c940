/*
 * Declares the nested enum of conditions the main window model offers when searching by item:
 * every item, or only return, normal or promotion items.
 */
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
            /// No values are assigned, so the members take 0 to 3 in declared order. Search_All is
            /// therefore 0, which is also the default of the type.
            /// </summary>
            Search_All,
            Search_Return_Item,
            Search_Normal_Item,
            Search_Promotion_Item
        }

        #endregion SearchItemCondition Enum
    }
}
