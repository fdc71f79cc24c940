/*
 * Code-behind for the replenishment scheduler window; the constructor only calls
 * InitializeComponent, so everything the window shows and does is declared in its matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.Services;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.MasterDataServices;
using Caliburn.Micro;
using MivoLix.Views;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for SchedulerReplenishmentServiceView.xaml
    /// </summary>
    public partial class SchedulerReplenishmentServiceView : Window
    {
        public SchedulerReplenishmentServiceView()
        {
            InitializeComponent();
        }
    }
}
