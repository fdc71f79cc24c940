/*
 * Screen-based view model for the customer-info filter step, with Next and Previous click handlers
 * whose bodies are empty. Navigation between steps therefore does not pass through this class.
 */
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace MivoLix.Views.EmailCampaign
{
    public class FilterByCustomerInfoPageViewModel : Screen
    {
       
        public FilterByCustomerInfoPageViewModel()
        {
            
        }

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }
        private void PreviousBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }

    }
}
