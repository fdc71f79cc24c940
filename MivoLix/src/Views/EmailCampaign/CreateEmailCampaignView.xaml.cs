using System.Windows.Controls;

namespace MivoLix.Views.EmailCampaign
{
    /// <summary>
    /// Interaction logic for CreateEmailCampaignView.xaml, the view of CreateEmailCampaignViewModel.
    /// </summary>
    public partial class CreateEmailCampaignView : UserControl
    {
        public CreateEmailCampaignView()
        {
            InitializeComponent();
        }
    }
}
