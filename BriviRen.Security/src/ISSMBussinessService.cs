/*
 * Base for business services, giving them the common services provider, a security service
 * resolved lazily from the Unity container, and factories for web service proxies. Both factories
 * resolve the proxy from the container and, when it is a WCF ClientBase, point its endpoint at the
 * configured server and set user name credentials. GetWsProxy uses the logged-in user's
 * credentials and GetWsProxyByConfig uses the terminal's configured server account.
 */
using System;
using System.ServiceModel;
using BriviRen.Framework;

namespace BriviRen.Security
{
    public abstract class ISSMBussinessService
    {
        private CALDAVIOSecurityService _SecurityService;

        protected BriviRen.Framework.CALDAVIOCommonServicesProvider CommonServicesProvider
        {
            get { return BriviRen.Framework.CALDAVIOCommonServicesProvider.Current; }
        }

        /// <summary>
        /// Resolved once per instance on first use and then cached, so login state seen here is
        /// that of the resolved service.
        /// </summary>
        protected CALDAVIOSecurityService SecurityService
        {
            get
            {
                if ( _SecurityService == null )
                {
                    _SecurityService = Framework.CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                }

                return _SecurityService;
            }
        }

        public TProxyType GetWsProxy< TProxyType >() where TProxyType : class
        {
            var _theResult = Framework.CALDAVIOUnityContainer.Current.GetInstance< TProxyType >();
            ClientBase< TProxyType > _ClietResult = _theResult as ClientBase< TProxyType >;

            if ( _ClietResult != null )
            {
                var _CurrentConfig = BriviRen.Framework.Config.GetInstance;
                var _WSAddress = new EndpointAddress( _ClietResult.Endpoint.Address.Uri.AbsoluteUri.Replace( "https:/" , _CurrentConfig.Terminal.ServerURL ) );
                _ClietResult.Endpoint.Address = _WSAddress;

                // Credentials are set only after a login, using UserName and the password held in
                // Comment; results that are not ClientBase are returned as resolved.
                if ( SecurityService.CurrentUser != null && _ClietResult.ClientCredentials != null )
                {
                    _ClietResult.ClientCredentials.UserName.UserName = SecurityService.CurrentUser.UserName;
                    _ClietResult.ClientCredentials.UserName.Password = SecurityService.CurrentUser.Comment;
                }
            }

            return _theResult;
        }

        public TProxyType GetWsProxyByConfig< TProxyType >() where TProxyType : class
        {
            var _theResult = Framework.CALDAVIOUnityContainer.Current.GetInstance< TProxyType >();
            ClientBase< TProxyType > _ClietResult = _theResult as ClientBase< TProxyType >;

            if ( _ClietResult != null )
            {
                var _CurrentConfig = BriviRen.Framework.Config.GetInstance;
                var _WSAddress = new EndpointAddress( _ClietResult.Endpoint.Address.Uri.AbsoluteUri.Replace( "https:/" , _CurrentConfig.Terminal.ServerURL ) );
                _ClietResult.Endpoint.Address = _WSAddress;
                // Unlike GetWsProxy, credentials come from configuration and are set without
                // checking for a user or ClientCredentials.
                _ClietResult.ClientCredentials.UserName.UserName = _CurrentConfig.Terminal.ServerUser;
                _ClietResult.ClientCredentials.UserName.Password = _CurrentConfig.Terminal.ServerPass;
            }

            return _theResult;
        }
    }
}
