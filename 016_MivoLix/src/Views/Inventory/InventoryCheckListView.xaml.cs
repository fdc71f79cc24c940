using System.Windows.Controls;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for InventoryCheckListView.xaml
    /// </summary>
    public partial class InventoryCheckListView : UserControl
    {
        public InventoryCheckListView()
        {
            InitializeComponent();
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            var grid = sender as DataGrid;
            if (grid == null || grid.CurrentCell.Column == null)
                return;

            //we just want to what our selected
            var index = grid.CurrentCell.Column.DisplayIndex;
            // ClipboardRowContent holds one entry per visible column in display order, so the
            // current cell's DisplayIndex picks its entry.
            var target = e.ClipboardRowContent[index];
            // Only the current cell's value is kept, so copying a row puts just that one cell on
            // the clipboard.
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(target);
        }
    }
}
