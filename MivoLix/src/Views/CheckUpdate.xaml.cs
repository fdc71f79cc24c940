/*
 * Code-behind for the update window. Clicking the button asks the main window's MainWindowModel to
 * check for an application update; when the data context is some other type nothing happens, and
 * any exception thrown by the check is swallowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for CheckUpdate.xaml
    /// </summary>
    public partial class CheckUpdate : Window
    {
        public CheckUpdate()
        {
            InitializeComponent();
        }

        private void OnclickCheckUpdate(object sender, EventArgs e)
        {
            try
            {
                var baseWindow = Application.Current.MainWindow.DataContext as MainWindowModel;
                if (baseWindow != null) baseWindow.CheckUpdateApp();
            }
            catch (Exception)
            {
            }

        }

        private void automatic_Updater_ClosingAborted(object sender, EventArgs e)
        {
        }
    }
}
