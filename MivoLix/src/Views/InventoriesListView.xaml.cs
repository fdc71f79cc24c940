using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for InventoriesListView.xaml (the view of InventoriesListViewModel).
    /// </summary>
    public partial class InventoriesListView : UserControl
    {
        public InventoriesListView()
        {
            InitializeComponent();
        }
    }
}
