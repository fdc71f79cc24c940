using System.Windows.Controls;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Interaction logic for ListCustomerCareRuleView.xaml, the view of ListCustomerCareRuleViewModel.
    /// </summary>
    public partial class ListCustomerCareRuleView : UserControl
    {
        public ListCustomerCareRuleView()
        {
            InitializeComponent();
        }
    }
}
