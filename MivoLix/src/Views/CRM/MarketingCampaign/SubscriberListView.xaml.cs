/*
 * Code-behind for the subscriber list screen; its layout and bindings all come from the XAML.
 */
using System.Windows.Controls;

namespace MivoLix.Views.CRM.MarketingCampaign
{
    /// <summary>
    /// Interaction logic for SubscriberListView.xaml
    /// </summary>
    public partial class SubscriberListView : UserControl
    {
        public SubscriberListView()
        {
            // Without this call the XAML-declared controls are never built and the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
