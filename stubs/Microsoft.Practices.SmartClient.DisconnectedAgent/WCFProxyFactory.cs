// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// Builds the proxy that sends a queued request.
    /// </summary>
    public interface IProxyFactory
    {
        object GetOnlineProxy(Request request, EndpointCatalog endpointCatalog);
    }

    /// <summary>
    /// Builds WCF proxies for the contract <typeparamref name="TChannel"/> from the client endpoint
    /// named by Request.Endpoint in the program's system.serviceModel configuration: an instance
    /// of Request.OnlineProxyType when that is a ClientBase&lt;TChannel&gt; class, else a channel.
    /// Address and credentials set in the EndpointCatalog override the configured ones.
    /// </summary>
    public class WCFProxyFactory<TChannel> : IProxyFactory
        where TChannel : class
    {
        public object GetOnlineProxy(Request request, EndpointCatalog endpointCatalog)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            string endpointName = string.IsNullOrEmpty(request.Endpoint) ? "*" : request.Endpoint;
            EndpointCatalog.EndpointInfo info = endpointCatalog == null ? null : endpointCatalog.Find(request.Endpoint);

            Type proxyType = request.OnlineProxyType;
            if (proxyType != null && typeof(ClientBase<TChannel>).IsAssignableFrom(proxyType) && !proxyType.IsAbstract)
            {
                var client = (ClientBase<TChannel>)Activator.CreateInstance(proxyType, endpointName);
                Apply(info, client.Endpoint, client.ClientCredentials);
                return client;
            }

            var factory = new ChannelFactory<TChannel>(endpointName);
            Apply(info, factory.Endpoint, factory.Credentials);
            TChannel channel = factory.CreateChannel();
            // The factory lives as long as its one channel; it is closed off the channel's own
            // close, which must not be re-entered.
            var communication = (ICommunicationObject)channel;
            communication.Closed += (sender, e) => ThreadPool.QueueUserWorkItem(state => CloseFactory(factory));
            communication.Faulted += (sender, e) => ThreadPool.QueueUserWorkItem(state => factory.Abort());
            return channel;
        }

        private static void CloseFactory(ChannelFactory factory)
        {
            try
            {
                factory.Close();
            }
            catch (Exception)
            {
                factory.Abort();
            }
        }

        private static void Apply(EndpointCatalog.EndpointInfo info, ServiceEndpoint endpoint, ClientCredentials credentials)
        {
            if (info == null)
            {
                return;
            }
            if (info.Address != null)
            {
                endpoint.Address = new EndpointAddress(info.Address, endpoint.Address.Identity, endpoint.Address.Headers);
            }
            if (info.UserName != null && credentials != null)
            {
                credentials.UserName.UserName = info.UserName;
                credentials.UserName.Password = info.Password;
            }
        }
    }
}
