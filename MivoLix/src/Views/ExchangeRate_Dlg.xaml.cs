/*
 * A dialog screen that only closes: Close and the cancel handler both call TryClose, and the load
 * handler returns at once without doing anything.
 */
using BriviRen.Language;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    public class ExchangeRate_DlgModel : Screen
    {
        

        public ExchangeRate_DlgModel()
            : base()
        {
           
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            TryClose();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            return;
        }


        public void Close()
        {
            TryClose();
        }
    }
}
