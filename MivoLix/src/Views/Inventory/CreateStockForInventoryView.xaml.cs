/*
 * Code-behind for a stock-creation view that binds the control to itself and handles a copy
 * command that puts the grid's current cell value on the clipboard as text.
 */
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
using System.Windows.Input;


namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for CreateStockForInventoryView.xaml
    /// </summary>
    public partial class CreateStockForInventoryView : UserControl
    {
        public CreateStockForInventoryView()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own members; a DataContext
            // assigned later from outside replaces this one.
            this.DataContext = this;          
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // With no current cell the command does nothing and the clipboard keeps its previous
            // content.
            if (StockGrid.CurrentCellValue != null)
            {
                Clipboard.SetText(StockGrid.CurrentCellValue.ToString());
            }
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled, so the null check in the Executed handler is what
            // guards an empty cell.
            e.CanExecute = true;
        }

    }
}
