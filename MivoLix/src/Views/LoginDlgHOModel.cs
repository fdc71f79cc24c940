using BriviRen.Security;

namespace MivoLix.Views
{
    /// <summary>
    /// The login dialog of a head-office terminal: the same dialog as a counter's, but the user is
    /// always checked by the server.
    /// </summary>
    [UseView("LoginDlg")]
    public class LoginDlgHOModel : LoginDlgModel
    {
        protected override AuthenticateErrorCode Authenticate(CALDAVIOSecurityService securityService, string userName, string password, string channel)
        {
            return securityService.AuthenticateServer(userName, password, channel);
        }
    }
}
