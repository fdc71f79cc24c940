/*
 * Narrows a grid row copy to the single cell the user is on.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using BriviRen.Services;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Models.Sales;
using BriviRen.Framework;
using MivoLix.Views.Customer;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for CustomersListView.xaml
    /// </summary>
    public partial class CustomersListView : UserControl
    {
        #region Constructor
        private void CustomerListGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            // Nothing changes when the sender is not a DataGrid or no column is current, so the
            // whole row is copied.
            if (grid != null && grid.CurrentCell.Column != null)
            {
                // Indexing by DisplayIndex assumes the row content lists every column in display
                // order. With the current cell in the third shown column, index 2 is kept and the
                // other cells are cleared.
                int index = grid.CurrentCell.Column.DisplayIndex;
                DataGridClipboardCellContent dataGridClipboardCellContent = e.ClipboardRowContent[index];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(dataGridClipboardCellContent);
            }
        }
        #endregion

    }
}
