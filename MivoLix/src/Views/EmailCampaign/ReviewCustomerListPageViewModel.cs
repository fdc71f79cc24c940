/*
 * Screen-based view model for the customer-list review step. Next only constructs a
 * ReviewAndSendPageView, and Previous has an empty body.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using Fc=BriviRen.Common;
using Caliburn.Micro;
namespace MivoLix.Views.EmailCampaign
{
    public class ReviewCustomerListPageViewModel : Screen
    {
        public ReviewCustomerListPageViewModel()
        {
        }        

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
           
            // The new view is not stored, assigned a data context, or shown, so only its
            // constructor's own effects happen.
            new ReviewAndSendPageView();
        }
        private void PreviousBtn_Click(object sender, RoutedEventArgs e)
        {
        }    
    }

}
