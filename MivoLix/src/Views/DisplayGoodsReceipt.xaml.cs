/*
 * Code-behind for a goods-receipt display whose grid copy handler cuts each copied row down to the
 * single cell in the grid's current column.
 */
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for DisplayGoodsReceipt.xaml
    /// </summary>
    public partial class DisplayGoodsReceipt : UserControl
    {
        public DisplayGoodsReceipt()
        {
            InitializeComponent();

        }

        private void DisplayGRGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            if (dataGrid != null)
            {
                var currentColumn = dataGrid.CurrentCell.Column;
                // If there is no current cell, or its column is not among the copied cells, the
                // whole row is copied unchanged.
                if (currentColumn == null)
                {
                    return;
                }
                var currentCellIndex = e.ClipboardRowContent.FindIndex(c => c.Column == currentColumn);
                if (currentCellIndex < 0)
                {
                    return;
                }
                // The cell is saved before Clear, because clearing the list would otherwise
                // discard it.
                var clipBoardContent = e.ClipboardRowContent[currentCellIndex];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(clipBoardContent);
            }
        }
    }
}
