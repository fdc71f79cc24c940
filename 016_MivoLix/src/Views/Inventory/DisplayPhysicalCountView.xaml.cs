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

        /// <summary>
        /// Makes a row copy put just the current cell on the clipboard, not every column.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null)
                return;

            // Relies on a current cell being set when the copy starts.
            int currentIndex = dataGrid.CurrentCell.Column.DisplayIndex;
            DataGridClipboardCellContent cellContent = e.ClipboardRowContent[currentIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellContent);

        }
    }
}
