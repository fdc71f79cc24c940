using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of ConfigurationModel.
    /// </summary>
    public partial class Configuration : Window
    {
        public Configuration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A password box cannot be bound: the typed password goes to the edited terminal.
        /// </summary>
        private void pwdServer_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = DataContext as ConfigurationModel;
            if (model != null)
            {
                model.Terminal.ServerPass = pwdServer.Password;
            }
        }
    }
}
