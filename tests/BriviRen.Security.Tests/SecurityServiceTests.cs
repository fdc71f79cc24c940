using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Security;
using Xunit;

namespace BriviRen.Security.Tests
{
    /// <summary>
    /// Builds one rule per operation that any of the user's roles may run, the way the program's
    /// rule data provider does.
    /// </summary>
    internal class RoleRules : ISSMRuleDataProvider
    {
        private readonly Dictionary<string, IAuthorizationRule> rules = new Dictionary<string, IAuthorizationRule>();

        public string getRuleExpression(string ruleName)
        {
            return rules.ContainsKey(ruleName) ? rules[ruleName].Expression : string.Empty;
        }

        public Dictionary<string, IAuthorizationRule> GetRuleList()
        {
            return rules;
        }

        public bool InitRuleList(string[] roles, string[] operations)
        {
            rules.Clear();
            foreach (var operation in operations ?? new string[0])
            {
                var expression = string.Join(" OR ", (roles ?? new string[0]).Select(r => "R:" + r));
                rules.Add(operation, new CALDAVIOAuthorizationRuleData(operation, expression));
            }
            return true;
        }
    }

    internal class KnownUsers : ISSMUserInfoProvider
    {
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
            var terminal = new Config.TerminalInfo(Config.GetInstance.Terminal);
            terminal.ClientType = clientType;
            bool restart;
            Config.GetInstance.UpdateConfigInfo(terminal, null, null, false, out restart, false);
            return new CALDAVIOSecurityService(new RoleRules(), new KnownUsers());
        }

        [Fact]
        public void AnOfficeTerminalChecksThePasswordAndStatusOfTheStoredUserThenAuthorizesItsOperations()
        {
            var service = ServiceOn(ClientType.Office);

            Assert.Equal(AuthenticateErrorCode.Invalid_Params, service.Authenticate("", "pw", "R"));
            Assert.Equal(AuthenticateErrorCode.User_Deactivated, service.Authenticate("ann", "wrong", "R"));
            Assert.Null(service.CurrentUser);
            Assert.Equal(AuthenticateErrorCode.User_Deactivated, service.Authenticate("bob", "pw", "R"));
            Assert.Equal(AuthenticateErrorCode.Succeed, service.Authenticate("ann", "pw", "R"));

            Assert.True(service.Authorize("R_SALE"));
            Assert.False(service.Authorize("R_PROMOTION"));
            Assert.True(service.CheckORPermission(new[] { "R_PROMOTION", "R_RETURN" }));
            Assert.False(service.CheckORPermission(new[] { "R_PROMOTION" }));
        }

        [Fact]
        public void ACounterTerminalAsksTheServerForTheUserAndItsRights()
        {
            var service = ServiceOn(ClientType.Counter);

            Assert.Equal(AuthenticateErrorCode.Log_Online_Failed, service.Authenticate("ann", "wrong", "R"));
            Assert.Equal(AuthenticateErrorCode.Succeed, service.Authenticate("ann", "pw", "R"));
            Assert.True(service.Authorize("R_PROMOTION"));
            Assert.False(service.Authorize("R_SALE"));
        }
    }
}
