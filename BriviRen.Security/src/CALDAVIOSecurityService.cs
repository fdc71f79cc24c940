/*
 * Logs a user in, either through an online service or from a local user store depending on the
 * configured client type, and then answers rule-based permission checks for that user. A
 * successful login stores the user in CurrentUser, and loadAuthorizedList builds a private
 * GenericPrincipal from the user's roles and prepares the rule provider. Authorize and
 * CheckORPermission evaluate named rules against that principal with Enterprise Library's
 * AuthorizationRuleProvider. The principal is set only by a successful login, so rule checks
 * depend on Authenticate or AuthenticateServer succeeding first.
 */
using System;
using System.Data;
using System.Net;
using System.Security.Principal;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Security;
using BriviRen.Framework;

namespace BriviRen.Security
{
    /// <summary>
    /// Login results; Unknown is the starting value and is returned whenever no branch sets
    /// another, and Log_Local_Failed is not returned by the methods here.
    /// </summary>
    public enum AuthenticateErrorCode
    {
        Succeed,
        Error_DB_Local,
        Log_Online_Failed,
        Log_Local_Failed,
        Invalid_Params,
        User_Deactivated,
        Unknown
    }

    public interface ISSMRuleDataProvider
    {
        string getRuleExpression( string ruleName );

        System.Collections.Generic.Dictionary< string , IAuthorizationRule > GetRuleList();

        bool InitRuleList( string[ ] p_strRolesName , string[ ] p_strOperationsName );
    }

    /// <summary>
    /// ValidateUserOnline returns a user or null, and null becomes Log_Online_Failed; GetUser
    /// serves the Office path, which checks the password itself.
    /// </summary>
    public interface ISSMUserInfoProvider
    {
        CALDAVIOUserInfo GetUser( string userName );

        CALDAVIOUserInfo ValidateUserOnline( string pUserName , string pPassword , string pChannel );
    }

    /// <summary>
    /// The constructor fills only identity, password, login time, status and optional codes, so
    /// properties with protected setters that it skips keep their defaults unless a derived class
    /// sets them.
    /// </summary>
    public class CALDAVIOUserInfo
    {
        public CALDAVIOUserInfo( long staffId , string userName , string password , DateTime p_LoginDateTime , int p_nStatus , string staffCode = null , string title = null , string typeCode = null )
        {
            this.StaffId = staffId;
            this.UserName = userName;
            this.Comment = password;
            this.Title = title;
            this.StaffCode = staffCode;
            this.TypeCode = typeCode;
            this.LoginDateTime = p_LoginDateTime;

            this.Status = p_nStatus;
        }

        public int Status { get; set; }
        /// <summary>
        /// Holds the password given to the constructor; the Office login compares it with the typed
        /// password and GetWsProxy sends it as the service credential password.
        /// </summary>
        public string Comment { get; protected set; }

        public DateTime CreationDate { get; protected set; }

        public string Email { get; protected set; }

        public bool IsApproved { get; protected set; }

        public bool IsLockedOut { get; protected set; }

        public bool IsOnline { get; protected set; }

        public DateTime LastActivityDate { get; protected set; }

        public DateTime LastLockoutDate { get; protected set; }

        public DateTime LastLoginDate { get; protected set; }

        public DateTime LastPasswordChangedDate { get; protected set; }

        public string PasswordQuestion { get; protected set; }

        public string UserKey { get; protected set; }

        public string UserName { get; protected set; }

        public string StaffCode { get; protected set; }

        public string Name { get; set; }

        public string[ ] Operations { get; set; }

        public string[ ] UserRoles { get; set; }

        public string Title { get; set; }

        public string TypeCode { get; protected set; }

        public DateTime LoginDateTime { get; protected set; }

        public long StaffId { get; protected set; }

        public ulong UserLogId { get; set; }

        public string[ ] CounterCodes { get; set; }
    }

    public class CALDAVIOSecurityService
    {
        private LogWriter logWrite;
        private ISSMRuleDataProvider _ruleDataProvider;
        private ISSMUserInfoProvider _userInfoProvider;
        /// <summary>
        /// Stays null until a login succeeds; every rule check authorizes this principal.
        /// </summary>
        private IPrincipal CurrentPrincipal;

        public bool IsOnline { get; set; }

        public CALDAVIOUserInfo CurrentUser { get; protected set; }

        public CALDAVIOSecurityService( ISSMRuleDataProvider ruleDataProvider , ISSMUserInfoProvider userInfoProvider )
        {
            this.logWrite = EnterpriseLibraryContainer.Current.GetInstance< LogWriter >();
            this._ruleDataProvider = ruleDataProvider;
            this._userInfoProvider = userInfoProvider;

            // ServicePointManager.CertificatePolicy is static, so each construction replaces the
            // certificate check for web requests across the AppDomain with one that accepts a
            // certificate only when no problem code is reported.
            ServicePointManager.CertificatePolicy = new CALDAVIOCertificatePolicy();
        }

        /// <summary>
        ///   檢查指定的各個規則之或算狀態值。
        /// </summary>
        public bool CheckORPermission( string[ ] authorizeRuleName )
        {
            // Returns true at the first rule whose expression is non-empty and which authorizes
            // the principal, rebuilding the provider from the full rule list each time; for {A, B}
            // where A denies and B allows, A is evaluated and then B returns true. An empty array
            // gives false, and any exception, a null array included, is logged and gives false.
            try
            {
                foreach ( var item in authorizeRuleName )
                {
                    string _RuleCode = _ruleDataProvider.getRuleExpression( item );
                    if ( _RuleCode != string.Empty )
                    {
                        AuthorizationProvider _auth = new AuthorizationRuleProvider( _ruleDataProvider.GetRuleList() );
                        bool r = _auth.Authorize( this.CurrentPrincipal , item );

                        if ( r )
                        {
                            return r;
                        }
                    }
                }

                return false;
            }
            catch ( Exception _Photo )
            {
                logWrite.Write( string.Format( "Exception on CALDAVIOSecurityService.CheckORPermission(authorizeRuleName = '{0}' \n {1})" , _Photo.Message , _Photo.StackTrace ) );
            }

            return false;
        }

        public bool Authorize( string ruleName )
        {
            bool _bResult = false;

            try
            {
                // A rule with a null or empty expression is not evaluated and the result stays
                // false.
                if ( !string.IsNullOrEmpty( _ruleDataProvider.getRuleExpression( ruleName ) ) )
                {
                    AuthorizationProvider _auth = new AuthorizationRuleProvider( _ruleDataProvider.GetRuleList() );
                    _bResult = _auth.Authorize( this.CurrentPrincipal , ruleName );
                }
            }
            catch ( Exception _Photo )
            {
                // HandleException's rethrow result is ignored, so the method returns false unless
                // the policy itself throws.
                ExceptionPolicy.HandleException( _Photo , "General" );
            }

            return _bResult;
        }

        public AuthenticateErrorCode Authenticate( string p_userName , string p_password , string p_channel )
        {
            AuthenticateErrorCode _AuthResult = AuthenticateErrorCode.Unknown;

            // Returns before CurrentUser is cleared, so an earlier login stays in place.
            if ( string.IsNullOrEmpty( p_userName ) ) return AuthenticateErrorCode.Invalid_Params;

            this.CurrentUser = null;

            //連線主機
            if ( Config.GetInstance.Terminal.ClientType == ClientType.Counter )
            {
                // Placeholder with id 0 and status 0; it remains CurrentUser when online
                // validation returns null.
                this.CurrentUser = new CALDAVIOUserInfo( 0 , p_userName , p_password , DateTime.Now , 0 );

                var _UserInfo = _userInfoProvider.ValidateUserOnline( p_userName , p_password , p_channel );
                if ( _UserInfo != null )
                {
                    _AuthResult = AuthenticateErrorCode.Succeed;
                    this.CurrentUser = _UserInfo;
                    // Runs after CurrentUser is replaced so the principal and rules come from the
                    // validated user's roles and operations, not the placeholder's null arrays.
                    this.loadAuthorizedList( p_userName );
                }
                else
                {
                    _AuthResult = AuthenticateErrorCode.Log_Online_Failed;
                }
            }
            else if ( Config.GetInstance.Terminal.ClientType == ClientType.Office )
            {
                try
                {
                    this.CurrentUser = null;
                    this.CurrentUser = _userInfoProvider.GetUser( p_userName );
                }
                catch ( System.Exception e )
                {
                    // Any other exception leaves Unknown; either way CurrentUser stays null
                    // because it was cleared before the call.
                    if ( e is DataException ) _AuthResult = AuthenticateErrorCode.Error_DB_Local;
                }

                if ( this.CurrentUser != null )
                {
                    // A wrong password also yields User_Deactivated, and the user is cleared; a
                    // null user without an exception returns Unknown, as does any client type
                    // other than Counter or Office.
                    if ( this.CurrentUser.Comment == p_password && this.CurrentUser.Status == Constants.STATUS_ACTIVE )
                    {
                        _AuthResult = AuthenticateErrorCode.Succeed;
                        this.loadAuthorizedList( p_userName );
                    }
                    else
                    {
                        this.CurrentUser = null;
                        _AuthResult = AuthenticateErrorCode.User_Deactivated;
                    }
                }
            }

            return _AuthResult;
        }

        /// <summary>
        /// Runs the Counter online login whatever the configured client type, with the same
        /// placeholder, result codes and side effects.
        /// </summary>
        public AuthenticateErrorCode AuthenticateServer( string p_userName , string p_password , string pChannel )
        {
            AuthenticateErrorCode _AuthResult = AuthenticateErrorCode.Unknown;

            if ( string.IsNullOrEmpty( p_userName ) ) return AuthenticateErrorCode.Invalid_Params;

            this.CurrentUser = null;

            this.CurrentUser = new CALDAVIOUserInfo( 0 , p_userName , p_password , DateTime.Now , 0 );

            var _UserInfo = _userInfoProvider.ValidateUserOnline( p_userName , p_password , pChannel );
            if ( _UserInfo != null )
            {
                _AuthResult = AuthenticateErrorCode.Succeed;
                this.CurrentUser = _UserInfo;
                this.loadAuthorizedList( p_userName );
            }
            else
            {
                _AuthResult = AuthenticateErrorCode.Log_Online_Failed;
            }

            return _AuthResult;
        }

        /// <summary>
        /// Needs CurrentUser set; builds the principal from the name and UserRoles, then passes
        /// UserRoles and Operations to InitRuleList, whose result is ignored.
        /// </summary>
        private void loadAuthorizedList( string p_userName )
        {
            var _identity = new GenericIdentity( p_userName );

            string[ ] _RoleCode = null;
            _RoleCode = this.CurrentUser.UserRoles;
            this.CurrentPrincipal = new GenericPrincipal( _identity , _RoleCode );

            this._ruleDataProvider.InitRuleList( this.CurrentUser.UserRoles , this.CurrentUser.Operations );
        }
    }
}
