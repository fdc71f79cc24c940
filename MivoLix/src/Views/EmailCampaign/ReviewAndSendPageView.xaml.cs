using System.Windows.Controls;

namespace MivoLix.Views.EmailCampaign
{
    /// <summary>
    /// Interaction logic for ReviewAndSendPageView.xaml, the view of ReviewAndSendPageViewModel.
    /// </summary>
    public partial class ReviewAndSendPageView : UserControl
    {
        public ReviewAndSendPageView()
        {
            InitializeComponent();
        }
    }
}
