/*
 * Screen-based view model for the review-and-send step. Its Browse handler opens a file dialog and
 * then calls App._fpreset. Its Previous and Finish handlers have empty bodies.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using BriviRen.Common;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Win32;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace MivoLix.Views.EmailCampaign
{
    public class ReviewAndSendPageViewModel : Screen
    {

        public ReviewAndSendPageViewModel()
        {
        }

        private void BrowserBtn_Click(object sender, RoutedEventArgs e)
        {
            // DialogHelper.ShowOpenFileDialog receives a new OpenFileDialog on each click, and its
            // return value is not kept.
            DialogHelper.ShowOpenFileDialog(new OpenFileDialog());
            // Runs after the dialog call returns, on every Browse click.
            App._fpreset();           
        }


        private void PreviousBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }
        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
