/*
 * Code-behind for a WPF window. The constructor only loads the window's XAML through
 * InitializeComponent, with no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using MivoLix.Views.Common;
using EntLib = Microsoft.Practices.EnterpriseLibrary;
using System.ServiceModel;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfInventoryService;


namespace MivoLix.Views.StockInventory.StockInventory
{
    /// <summary>
    /// Interaction logic for TrackingDetailsDlg.xaml
    /// </summary>
    public partial class TrackingDetailsDlg : Window
    {
        public TrackingDetailsDlg()
        {
            this.InitializeComponent();
        }
    }
}
