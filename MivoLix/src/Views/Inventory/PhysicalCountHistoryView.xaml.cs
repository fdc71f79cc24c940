using System.Windows;
using System.Windows.Controls;
using BriviRen.Framework;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for PhysicalCountHistoryView.xaml
    /// </summary>
    public partial class PhysicalCountHistoryView : UserControl
    {
        public PhysicalCountHistoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Limits a row copy to the current cell so only that value reaches the clipboard.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null || dataGrid.CurrentCell.Column == null)
                return;

            // The current cell's column is looked up in the copied cells, which follows any column
            // reordering and skips hidden columns.
            int currentIndex = e.ClipboardRowContent.FindIndex(c => c.Column == dataGrid.CurrentCell.Column);
            if (currentIndex < 0)
                return;
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[currentIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);

        }
    }
}
