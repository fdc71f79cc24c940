/*
 * Screen-based view model for the create-campaign window, with a constructor that does no setup
 * and a close handler that has an empty body.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using System.Windows.Threading;
using BriviRen.Common;
using System.Net.Mail;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;

namespace MivoLix.Views.EmailCampaign
{
    public class CreateEmailCampaignViewModel : Screen
    {


        public CreateEmailCampaignViewModel()
        {
        }

        /// <summary>
        /// Has the WPF routed-event handler signature and an empty body, so handling a close click
        /// here neither closes the screen nor changes state.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
        }      

    }   
}
