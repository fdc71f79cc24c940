using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of LoginDlgModel and LoginDlgHOModel. A password box cannot be bound, so its text
    /// is handed to the model as it is typed.
    /// </summary>
    public partial class LoginDlg : Window
    {
        public LoginDlg()
        {
            InitializeComponent();
        }

        private void pwdPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = DataContext as LoginDlgModel;
            if (model != null)
            {
                model.Password = pwdPassword.Password;
            }
        }
    }
}
