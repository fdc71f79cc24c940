using System.Windows.Controls;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Interaction logic for AddCustomerCareRuleView.xaml, the view of AddCustomerCareRuleViewModel.
    /// </summary>
    public partial class AddCustomerCareRuleView : UserControl
    {
        public AddCustomerCareRuleView()
        {
            InitializeComponent();
        }
    }
}
