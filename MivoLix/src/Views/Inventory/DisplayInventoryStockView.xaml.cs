using Caliburn.Micro;
using BriviRen.Language;
using BriviRen.Report;
using BriviRen.Services;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for DisplayInventoryStockView.xaml
    /// </summary>
    public partial class DisplayInventoryStockView : UserControl
    {
        public DisplayInventoryStockView()
        {
            InitializeComponent();            
        }

       
        public void ExportToFile(object sender, RoutedEventArgs arg)
        {
            
        }

        /// <summary>
        /// Replaces the copied row with just the current cell, so copying gives one value rather
        /// than the whole row. The cell is found by the current column, so it follows columns the
        /// user has reordered; without a current cell the whole row is copied.
        /// </summary>
        private void StockGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            //Only copy selected cell value
            int cellIndex = e.ClipboardRowContent.FindIndex(c => c.Column != null && c.Column == (sender as DataGrid).CurrentCell.Column);
            if (cellIndex < 0)
                return;
            DataGridClipboardCellContent cellToCopy = e.ClipboardRowContent[cellIndex];

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(cellToCopy);
        }


    }
}
