using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for CustomerBarcodeListView.xaml, the view of CustomerBarcodeListViewModel.
    /// </summary>
    public partial class CustomerBarcodeListView : UserControl
    {
        public CustomerBarcodeListView()
        {
            InitializeComponent();
        }
    }
}
