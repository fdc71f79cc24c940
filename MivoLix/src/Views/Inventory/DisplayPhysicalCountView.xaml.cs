/*
 * Code-behind for a physical-count view whose data grid copies the current cell instead of the
 * whole row. It does this by reducing the row's clipboard content to the entry for the current
 * cell's column.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.Framework;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for DisplayPhysicalCountView.xaml
    /// </summary>
    public partial class DisplayPhysicalCountView : UserControl
    {
        public DisplayPhysicalCountView()
        {
            InitializeComponent();
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null)
                return;

            // Uses the current cell's column; without one the default row copy stays.
            DataGridColumn currentColumn = dataGrid.CurrentCell.Column;
            if (currentColumn == null)
                return;

            // The column is matched against the clipboard entries by reference, not by display
            // index.
            int currentIndex = e.ClipboardRowContent.FindIndex(c => c.Column == currentColumn);
            if (currentIndex < 0)
                return;
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[currentIndex];
            // After the clear and add, only that one cell remains, so the pasted text is that
            // single value.
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);

        }
    }
}
