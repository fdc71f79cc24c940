using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for ReferedListView.xaml, the view of ReferedListViewModel.
    /// </summary>
    public partial class ReferedListView : UserControl
    {
        public ReferedListView()
        {
            InitializeComponent();
        }
    }
}
