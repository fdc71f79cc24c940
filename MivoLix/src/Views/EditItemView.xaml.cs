/*
 * Code-behind for the EditItemView control. Its constructor only builds the content defined in its
 * XAML, and it holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

using MivoLix.Models.Catalog;
using BriviRen.Framework;

using System.ServiceModel;

using BriviRen.Services.MasterDataServices;
using System.Windows.Controls.Primitives;

using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.Views.Common;
namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for EditItemView.xaml
    /// </summary>
    public partial class EditItemView : UserControl
    {
        public EditItemView()
        {
            InitializeComponent();
        }
    }
}
