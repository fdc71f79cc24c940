/*
 * Code-behind of the subscriber-list screen; the constructor only builds the layout declared in
 * the XAML.
 */
using System.Windows.Controls;

namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// Interaction logic for AddSubscriberListView.xaml
    /// </summary>
    public partial class AddSubscriberListView : UserControl
    {
        public AddSubscriberListView()
        {
            InitializeComponent();
        }
    }
}
