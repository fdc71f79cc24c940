using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of ChangePassword_DlgModel. Password boxes cannot be bound, so their text is
    /// handed to the model as it is typed.
    /// </summary>
    public partial class ChangePassword_Dlg : Window
    {
        public ChangePassword_Dlg()
        {
            InitializeComponent();
        }

        private void Password_Changed(object sender, RoutedEventArgs e)
        {
            var model = DataContext as ChangePassword_DlgModel;
            if (model != null)
            {
                model.OldPassword = pwdOld.Password;
                model.NewPassword = pwdNew.Password;
                model.ConfirmNewPassword = pwdConfirm.Password;
            }
        }
    }
}
