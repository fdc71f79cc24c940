using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for AllergyListView.xaml, the view of AllergyListViewModel.
    /// </summary>
    public partial class AllergyListView : UserControl
    {
        public AllergyListView()
        {
            InitializeComponent();
        }
    }
}
