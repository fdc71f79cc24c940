using System.Windows.Controls;

namespace MivoLix.Views.EmailCampaign
{
    /// <summary>
    /// Interaction logic for FilterByCustomerInfoPageView.xaml, the view of FilterByCustomerInfoPageViewModel.
    /// </summary>
    public partial class FilterByCustomerInfoPageView : UserControl
    {
        public FilterByCustomerInfoPageView()
        {
            InitializeComponent();
        }
    }
}
