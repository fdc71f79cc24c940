using System.Windows.Controls;

namespace MivoLix.Views.EmailCampaign
{
    /// <summary>
    /// Interaction logic for ReviewCustomerListPageView.xaml, the view of ReviewCustomerListPageViewModel.
    /// </summary>
    public partial class ReviewCustomerListPageView : UserControl
    {
        public ReviewCustomerListPageView()
        {
            InitializeComponent();
        }
    }
}
