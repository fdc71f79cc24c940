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

            // Finds the current cell's column in the row clipboard content; without a current
            // cell the whole row is copied.
            int displayIndex = e.ClipboardRowContent.FindIndex(c => c.Column != null && c.Column == dg.CurrentCell.Column);
            if (displayIndex < 0) return;
            DataGridClipboardCellContent cell = e.ClipboardRowContent[displayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cell);
        }
    }
}
