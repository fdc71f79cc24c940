/*
 * Code-behind for ServiceManagerView. Apart from building its XAML content, it narrows what a
 * DataGrid row copy puts on the clipboard to the current cell's value.
 */
using System.Windows.Controls;
using MivoLix.Models.Catalog;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Security;
using BriviRen.Services;
using MivoLix.Views.Catalog;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.Models.Service;
using Caliburn.Micro;
using System.Windows;
using BriviRen.Language;
using MivoLix.Views.Common;


namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for ServiceManagerView.xaml
    /// </summary>
    public partial class ServiceManagerView : UserControl
    {
        public ServiceManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs for each copied row. When the grid has a current column, the row's clipboard
        /// content is replaced by the single cell at that column, so copying while Name is current
        /// puts only the name on the clipboard. If the sender is not a DataGrid or no column is
        /// current, the full row is copied unchanged.
        /// </summary>
        private void ItemGrid_CopyingRowClipboardContent(object sender, System.Windows.Controls.DataGridRowClipboardEventArgs e)
        {
            DataGrid grid = sender as DataGrid;

            if (grid != null && grid.CurrentCell.Column != null)
            {
                // DisplayIndex is used as the index into the row content, so it assumes the
                // clipboard cells follow display order.
                int columnIndex = grid.CurrentCell.Column.DisplayIndex;
                DataGridClipboardCellContent clipboardCellContent = e.ClipboardRowContent[columnIndex];
                // Clearing before re-adding drops the other columns, and the saved cell becomes
                // the only entry.
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(clipboardCellContent);
            }
        }
    }
}
