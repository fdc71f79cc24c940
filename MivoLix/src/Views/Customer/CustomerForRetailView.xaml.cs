/*
 * Code-behind for a WPF user control; its layout comes from the matching XAML, and the class adds
 * nothing beyond building it.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Framework;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Utils;
using BriviRen.Common;
using BriviRen.Language;
using MivoLix.Views.Common;
using BriviRen.Services.LocalService;
using BriviRen.Common.Model;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for CustomerForRetailView.xaml
    /// </summary>
    public partial class CustomerForRetailView : UserControl
    {
        public CustomerForRetailView()
        {
            // Loads the XAML layout and creates its named elements; any code that touches those
            // elements must come after this call.
            InitializeComponent();
        }
    }
}
