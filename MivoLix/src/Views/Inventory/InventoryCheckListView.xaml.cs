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
            // ClipboardRowContent holds one entry per copied column, so the current cell's
            // column is looked up in it rather than taken by its DisplayIndex.
            var index = e.ClipboardRowContent.FindIndex(c => c.Column == grid.CurrentCell.Column);
            if (index < 0)
                return;
            var target = e.ClipboardRowContent[index];
            // Only the current cell's value is kept, so copying a row puts just that one cell on
            // the clipboard.
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(target);
        }
    }
}
