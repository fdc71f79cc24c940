using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for BAResponsibleListView.xaml, the view of BAResponsibleListViewModel.
    /// </summary>
    public partial class BAResponsibleListView : UserControl
    {
        public BAResponsibleListView()
        {
            InitializeComponent();
        }
    }
}
