using MivoLix.Models.Common;
using System.Windows;
using MivoLix.Models.DBEntities;
using DevExpress.Data.Filtering;
using System.Windows.Controls;
using MivoLix.Models.FlexPOS.HJ;
using MivoLix.Models.FlexPOS;
using MivoLix.Views.Sale.ViewModels;
using MivoLix.Views.Common;
using MivoLix.Models.Misc;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using MivoLix.Views.Sale.PoS.HJ;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Data;
using MivoLix.Windows.Controls;
using MivoLix.Views.Customer;
using BriviRen.Common;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    /// <summary>
    /// The event argument is typed as OnOnHoldBill_SelectionChanged.
    /// </summary>
    public delegate void RefreshBill_SelectionChanged(
        object sender,
        OnOnHoldBill_SelectionChanged evt
    );
}
