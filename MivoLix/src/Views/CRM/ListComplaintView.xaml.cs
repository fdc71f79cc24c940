using System.Windows.Controls;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Interaction logic for ListComplaintView.xaml, the view of ListComplaintViewModel.
    /// </summary>
    public partial class ListComplaintView : UserControl
    {
        public ListComplaintView()
        {
            InitializeComponent();
        }
    }
}
