/*
 * Dialog window whose grid copies only the current cell to the clipboard instead of the whole row.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    public partial class SameCustomerDlg : Window
    {
        public SameCustomerDlg()
        {
        }

        /// <summary>
        /// Keeps the copied cell at the current column's display position and drops the other
        /// cells; without a current column the full row is copied.
        /// </summary>
        private void SameCustomerListGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null && grid.CurrentCell.Column != null)
            {
                int columnIndex = grid.CurrentCell.Column.DisplayIndex;
                DataGridClipboardCellContent cellContent = e.ClipboardRowContent[columnIndex];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(cellContent);
            }
        }
    }
}
