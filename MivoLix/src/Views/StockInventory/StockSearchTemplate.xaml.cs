/*
 * Code-behind for a stock search user control whose constructor does nothing beyond building the
 * control from its XAML markup.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Core;
using BriviRen;
using BriviRen.Cache;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Report;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.ServicesInterface;
using BriviRen.UserCtrls.Combobox;
using BriviRen.WSProxy;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.StockInventory
{
    public partial class StockSearchTemplate : UserControl
    {
        public StockSearchTemplate()
        {
            // Must run first in the constructor, because the named elements declared in the XAML
            // exist only after this call.
            InitializeComponent();
        }
    }
}
