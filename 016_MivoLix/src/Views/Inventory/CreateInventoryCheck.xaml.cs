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

        /// <summary>
        /// Copies only the cell under the cursor instead of the whole row.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null)
                return;

            // Assumes a current cell exists; its display index selects the matching clipboard
            // column.
            int currentIndex = dataGrid.CurrentCell.Column.DisplayIndex;
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[currentIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);

        }
    }
}
