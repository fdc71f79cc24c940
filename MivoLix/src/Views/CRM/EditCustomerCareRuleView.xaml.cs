using System.Windows.Controls;

namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Interaction logic for EditCustomerCareRuleView.xaml, the view of EditCustomerCareRuleViewModel.
    /// </summary>
    public partial class EditCustomerCareRuleView : UserControl
    {
        public EditCustomerCareRuleView()
        {
            InitializeComponent();
        }
    }
}
