/*
 * Code-behind for a user control whose price grid, when copying, puts only the current cell's
 * column on the clipboard instead of the whole row.
 */
using DevExpress.Xpf.Grid;
using MivoLix.ViewModels;
using BriviRen.DBEntity;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for DisplayPriceCodeListView.xaml
    /// </summary>
    public partial class DisplayPriceCodeListView : UserControl
    {
        public DisplayPriceCodeListView()
        {
            InitializeComponent();
        }

        private void PriceGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid dg = sender as DataGrid;
            if (dg != null && dg.CurrentCell.Column != null)
            {
                // The row content is indexed by display position. The chosen cell is kept, the
                // rest are cleared and it is re-added alone.
                int selectedDisplayIndex = dg.CurrentCell.Column.DisplayIndex;
                DataGridClipboardCellContent temp = e.ClipboardRowContent[selectedDisplayIndex];
                e.ClipboardRowContent.Clear();

                e.ClipboardRowContent.Add(temp);
            }
        }
    }
}
