using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of CfgTerminalModel.
    /// </summary>
    public partial class CfgTerminal : UserControl
    {
        public CfgTerminal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A password box cannot be bound: the typed password goes to the wizard's terminal.
        /// </summary>
        private void pwdServer_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = DataContext as CfgTerminalModel;
            if (model != null && model.MainView != null)
            {
                model.MainView.Terminal.ServerPass = pwdServer.Password;
            }
        }
    }
}
