/*
 * Hosts the staff list view, and when a row of its DataGrid is copied it cuts the clipboard
 * content down to the current cell.
 */
using BriviRen.DBEntity;
using BriviRen.Transformer;
using System.Windows;
using System.Windows.Controls;
using SpreadsheetGear;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for DisplayStaff_View.xaml
    /// </summary>
    public partial class DisplayStaff_View : UserControl
    {
        public DisplayStaff_View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If there is no current column, or the sender is not a DataGrid, the whole row is copied.
        /// Otherwise only the entry at the current column's display index is kept. For example,
        /// with the cursor in display column 2 of a five-cell row, the clipboard gets one cell.
        /// </summary>
        private void DisplayStaffGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid _dataGrid = sender as DataGrid;
            if (_dataGrid != null && _dataGrid.CurrentCell.Column != null)
            {
                int index = _dataGrid.CurrentCell.Column.DisplayIndex;
                DataGridClipboardCellContent _cell = e.ClipboardRowContent[index];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(_cell);
            }
        }
    }
}
