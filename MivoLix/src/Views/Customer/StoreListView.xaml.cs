using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for StoreListView.xaml, the view of StoreListViewModel.
    /// </summary>
    public partial class StoreListView : UserControl
    {
        public StoreListView()
        {
            InitializeComponent();
        }
    }
}
