/*
 * Code-behind for the read-only stock transfer view, which narrows clipboard copies to the current
 * cell or copies the grid's current cell value through a command binding.
 */
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MivoLix.Views.Inventory
{
    public partial class DisplayStockTransferView : UserControl
    {
        public DisplayStockTransferView()
        {
            InitializeComponent();
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null)
            {
                // Only the cell in the current column is kept, so a copy yields one value and not
                // the whole row.
                int cIndex = e.ClipboardRowContent.FindIndex(c => c.Column != null && c.Column == grid.CurrentCell.Column);
                // If no cell matches the current column, the row is copied as is.
                if (cIndex < 0)
                {
                    return;
                }
                DataGridClipboardCellContent firstCell = e.ClipboardRowContent[cIndex];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(firstCell);
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (m_grid.CurrentCellValue != null)
            {
                // Copies the value's text form, and nothing is copied when the current cell is
                // empty.
                Clipboard.SetText(m_grid.CurrentCellValue.ToString());
            }
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled, and Executed handles the null case.
            e.CanExecute = true;
        }
    }
}
