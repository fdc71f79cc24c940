/*
 * Code-behind for an inventory-check control whose data grid copies only the current cell. When a
 * row is about to go to the clipboard, the handler finds the clipboard entry for the current
 * cell's column and keeps just that one.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for CreateInventoryCheck.xaml
    /// </summary>
    public partial class CreateInventoryCheck : UserControl
    {
        public CreateInventoryCheck()
        {
            InitializeComponent();
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null)
                return;

            // Uses the current cell, if any; its column selects the matching clipboard
            // column.
            DataGridColumn currentColumn = dataGrid.CurrentCell.Column;
            if (currentColumn == null)
                return;
            int currentIndex = e.ClipboardRowContent.FindIndex(c => c.Column == currentColumn);
            // A negative index means the current column is not among the copied cells, so the full
            // row copy is left unchanged.
            if (currentIndex < 0)
                return;
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[currentIndex];
            // Clearing before re-adding leaves exactly one entry, so the copied text holds that
            // single cell's value.
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);

        }
    }
}
