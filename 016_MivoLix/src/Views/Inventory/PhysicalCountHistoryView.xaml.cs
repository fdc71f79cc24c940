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

            // The display index picks the cell in on-screen column order, which follows any column
            // reordering.
            int currentIndex = dataGrid.CurrentCell.Column.DisplayIndex;
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[currentIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);

        }
    }
}
