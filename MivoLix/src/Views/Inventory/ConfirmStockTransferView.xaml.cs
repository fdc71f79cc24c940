/*
 * Code-behind for a stock-transfer confirmation view: it only loads its XAML, and it recomputes
 * the StockGrid total summary each time a cell editor in the grid's table view is hidden.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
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
    /// Interaction logic for ConfirmStockTransferView.xaml
    /// </summary>
    public partial class ConfirmStockTransferView : UserControl
    {
        public ConfirmStockTransferView()
        {
            InitializeComponent();            
        }

        

        private void TableView_HiddenEditor(object sender, EditorEventArgs e)
        {
            // Recomputing here keeps the summary row in step with the value just edited in a cell.
            StockGrid.UpdateTotalSummary();
        }

      
    }
}
