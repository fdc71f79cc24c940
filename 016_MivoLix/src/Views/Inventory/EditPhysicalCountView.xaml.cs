using System.Windows;
using System.Windows.Controls;
using MivoLix.Views.Common;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for EditPhysicalCountView.xaml
    /// </summary>
    public partial class EditPhysicalCountView : UserControl
    {
        public EditPhysicalCountView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Narrows a copied row to the single cell under the cursor, so Ctrl+C copies one value
        /// instead of the whole row.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dg = sender as DataGrid;
            if (dg == null) return;

            // Assumes a current cell exists; with no current cell Column is null and this throws.
            int displayIndex = dg.CurrentCell.Column.DisplayIndex;
            // Indexed by display position, which matches the order of the row clipboard content.
            DataGridClipboardCellContent cell = e.ClipboardRowContent[displayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cell);
        }
    }
}
