/*
 * KnownUsers supplies users both from local data (GetUser) and from the online check
 * (ValidateUserOnline). The two sources give different roles and operations, so a test can tell
 * which one the service used. Each test writes a ClientType into the shared Config singleton and
 * then resolves CALDAVIOSecurityService from the Unity container. It then calls Authenticate, and
 * after a success, Authorize against the user that login left as current.
 */
using System;
using BriviRen.Framework;
using Xunit;

namespace BriviRen.Security.Tests
{
    /// <summary>
    /// Stands where the program's user provider reads the local database and the server: the
    /// users it knows, their roles and the operations those roles may run.
    /// </summary>
    public class KnownUsers : ISSMUserInfoProvider
    {
        /// <summary>
        /// Only "ann" (active) and "bob" (deactivated) exist, both with password "pw" and
        /// operations R_SALE and R_RETURN. Any other name gives null.
        /// </summary>
        public CALDAVIOUserInfo GetUser(string userName)
        {
            if (userName == "ann" || userName == "bob")
            {
                var user = new CALDAVIOUserInfo(1, userName, "pw", DateTime.Now, userName == "ann" ? Constants.STATUS_ACTIVE : Constants.STATUS_DEACTIVE);
                user.UserRoles = new[] { "Cashier" };
                user.Operations = new[] { "R_SALE", "R_RETURN" };
                return user;
            }
            return null;
        }

        /// <summary>
        /// Only ann with "pw" passes, and she gets R_PROMOTION instead of the stored user's
        /// operations.
        /// </summary>
        public CALDAVIOUserInfo ValidateUserOnline(string userName, string password, string channel)
        {
            if (userName == "ann" && password == "pw")
            {
                var user = new CALDAVIOUserInfo(1, userName, password, DateTime.Now, 1);
                user.UserRoles = new[] { "Manager" };
                user.Operations = new[] { "R_PROMOTION" };
                return user;
            }
            return null;
        }
    }

    public class SecurityServiceTests
    {
        private static CALDAVIOSecurityService ServiceOn(ClientType clientType)
        {
            // Copies the current terminal settings, changes only ClientType and writes them back.
            // Config is shared, so every test sets its own type before resolving the service.
            var terminal = new Config.TerminalInfo(Config.GetInstance.Terminal);
            terminal.ClientType = clientType;
            bool restart;
            Config.GetInstance.UpdateConfigInfo(terminal, null, null, false, out restart, false);
            // Resolved as the program does, with the rule provider of the program's Unity mapping.
            return CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
        }

        [Fact]
        public void AnOfficeTerminalChecksThePasswordAndStatusOfTheStoredUserThenAuthorizesItsOperations()
        {
            var service = ServiceOn(ClientType.Office);

            Assert.Equal(AuthenticateErrorCode.Invalid_Params, service.Authenticate("", "pw", "R"));
            // Expected: a wrong password for the active user reports User_Deactivated and leaves
            // CurrentUser null.
            Assert.Equal(AuthenticateErrorCode.User_Deactivated, service.Authenticate("ann", "wrong", "R"));
            Assert.Null(service.CurrentUser);
            Assert.Equal(AuthenticateErrorCode.User_Deactivated, service.Authenticate("bob", "pw", "R"));
            Assert.Equal(AuthenticateErrorCode.Succeed, service.Authenticate("ann", "pw", "R"));

            // The rights come from the stored user: R_SALE yes, R_PROMOTION no. CheckORPermission
            // passes when any one listed operation is allowed.
            Assert.True(service.Authorize("R_SALE"));
            Assert.False(service.Authorize("R_PROMOTION"));
            Assert.True(service.CheckORPermission(new[] { "R_PROMOTION", "R_RETURN" }));
            Assert.False(service.CheckORPermission(new[] { "R_PROMOTION" }));
        }

        [Fact]
        public void ACounterTerminalAsksTheServerForTheUserAndItsRights()
        {
            var service = ServiceOn(ClientType.Counter);

            // On a counter a wrong password is expected to fail the online login instead.
            Assert.Equal(AuthenticateErrorCode.Log_Online_Failed, service.Authenticate("ann", "wrong", "R"));
            Assert.Equal(AuthenticateErrorCode.Succeed, service.Authenticate("ann", "pw", "R"));
            // The rights come from the online reply, so R_PROMOTION holds and the stored R_SALE
            // does not.
            Assert.True(service.Authorize("R_PROMOTION"));
            Assert.False(service.Authorize("R_SALE"));
        }
    }
}
