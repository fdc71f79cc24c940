using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.ServicesInterface.MDITab;
using Caliburn.Micro;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    /// <summary>
    /// The login dialog of a counter terminal. The user name and password are checked by the
    /// security service for the chosen channel; on success the dialog closes with true and the
    /// shell applies the user's rights for that channel. Cancel closes it with false, which closes
    /// the shell.
    /// </summary>
    public class LoginDlgModel : Screen
    {
        private string m_strUserName;
        private string m_strPassword;
        private string m_strChannel;
        private string m_strErrorMessage;

        public LoginDlgModel()
        {
            DisplayName = "MivoLix";
            // The channel of the last login is proposed; retail when none was chosen yet.
            m_strChannel = string.IsNullOrEmpty(Config.GetInstance.Terminal.Channel) ? "R" : Config.GetInstance.Terminal.Channel;
            Channels = new BindableCollection<string> { "R", "P" };
        }

        public string UserName
        {
            get { return m_strUserName; }
            set
            {
                m_strUserName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        /// <summary>
        /// Set by the view from its password box, which cannot be bound.
        /// </summary>
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        /// <summary>
        /// Sales channel of the session: "R" retail or "P" pharmacy.
        /// </summary>
        public string Channel
        {
            get { return m_strChannel; }
            set
            {
                m_strChannel = value;
                NotifyOfPropertyChange(() => Channel);
            }
        }

        public BindableCollection<string> Channels { get; private set; }

        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
            set
            {
                m_strErrorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }

        /// <summary>
        /// Checks the user and, when accepted, closes the dialog and tells the shell that the user
        /// has logged in on the chosen channel. A refused login leaves the dialog open with the
        /// reason.
        /// </summary>
        public void Login()
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                ErrorMessage = LanguageResource.MustInputUserName;
                return;
            }
            if (string.IsNullOrEmpty(Password))
            {
                ErrorMessage = LanguageResource.MustInputPassword;
                return;
            }

            var securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            AuthenticateErrorCode result = Authenticate(securityService, UserName.Trim(), Password, Channel);
            Logger.Write(string.Format("Login of {0} on channel {1}: {2}", UserName, Channel, result), "General");
            if (result != AuthenticateErrorCode.Succeed)
            {
                ErrorMessage = GetErrorMessage(result, securityService.IsOnline);
                return;
            }

            ErrorMessage = null;
            TryClose(true);
            var shell = IoC.Get<IBriviRenShell>() as MainWindowModel;
            if (shell != null)
            {
                shell.OnUserLogined(Channel);
            }
        }

        public void Cancel()
        {
            TryClose(false);
        }

        /// <summary>
        /// A counter terminal checks the user with the security service's login for the terminal.
        /// </summary>
        protected virtual AuthenticateErrorCode Authenticate(CALDAVIOSecurityService securityService, string userName, string password, string channel)
        {
            return securityService.Authenticate(userName, password, channel);
        }

        private static string GetErrorMessage(AuthenticateErrorCode result, bool isOnline)
        {
            switch (result)
            {
                case AuthenticateErrorCode.Invalid_Params:
                    return LanguageResource.MustInputUserName;
                case AuthenticateErrorCode.Error_DB_Local:
                    return LanguageResource.GetLanguage("DBConnErrorMessage");
                case AuthenticateErrorCode.User_Deactivated:
                    return LanguageResource.GetLanguage("Deactive");
                case AuthenticateErrorCode.Log_Online_Failed:
                    // The server check fails both for a wrong password and for a server that
                    // cannot be reached.
                    return isOnline ? LanguageResource.WrongPassword : LanguageResource.ServerDisconnect;
                default:
                    return LanguageResource.WrongPassword;
            }
        }
    }
}
