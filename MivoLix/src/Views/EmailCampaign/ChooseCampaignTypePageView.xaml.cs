using System.Windows.Controls;

namespace MivoLix.Views.EmailCampaign
{
    /// <summary>
    /// Interaction logic for ChooseCampaignTypePageView.xaml, the view of ChooseCampaignTypePageViewModel.
    /// </summary>
    public partial class ChooseCampaignTypePageView : UserControl
    {
        public ChooseCampaignTypePageView()
        {
            InitializeComponent();
        }
    }
}
