/*
 * Code-behind for a WPF user control. The constructor only calls InitializeComponent to build the
 * layout from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BriviRen.Framework;
using MivoLix.Views.Common;

namespace MivoLix.Views.StockInventory.StockInventory
{
    /// <summary>
    /// Interaction logic for ServiceInventoryStockView.xaml
    /// </summary>
    public partial class ServiceInventoryStockView : UserControl
    {
        public ServiceInventoryStockView()
        {
            this.InitializeComponent();
        }
    }
}
