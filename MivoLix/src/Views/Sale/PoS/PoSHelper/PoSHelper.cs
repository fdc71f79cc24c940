/*
 * Delegate for a held-bill selection event. It follows the usual (sender, args) pattern, with an
 * OnOnHoldBill_SelectionChanged value as the argument.
 */
using System.Windows;
using DevExpress.Data.Filtering;
using System.Windows.Controls;
using MivoLix.Views.Common;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Data;
using MivoLix.Views.Customer;
using BriviRen.Common;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public delegate void RefreshBill_SelectionChanged(
        object sender,
        OnOnHoldBill_SelectionChanged evt
    );
}
