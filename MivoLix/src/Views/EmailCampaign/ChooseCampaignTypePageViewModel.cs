/*
 * View model for the campaign-type step, built on Caliburn.Micro's Screen so it has Screen's
 * activation lifecycle. It holds four Checked handlers and a Next click handler, all with empty
 * bodies, so neither choosing a type nor clicking Next stores anything here.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.EmailCampaign
{
    public class ChooseCampaignTypePageViewModel : Screen
    {
        public ChooseCampaignTypePageViewModel()
        {
        }

        /// <summary>
        /// Each Checked handler has the WPF (sender, RoutedEventArgs) signature, so it can be
        /// attached to a ToggleButton's Checked event.
        /// </summary>
        private void Custom_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void MerchandiseInterestRad_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void NoActivityRad_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void RecentPurchaseRad_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
