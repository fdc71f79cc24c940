/*
 * Code-behind of the campaign-list screen; the constructor only builds the layout declared in the
 * XAML.
 */
using System.Windows.Controls;

namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// Interaction logic for MarketingCampaignList.xaml
    /// </summary>
    public partial class MarketingCampaignList : UserControl
    {
        public MarketingCampaignList()
        {
            InitializeComponent();
        }
    }
}
