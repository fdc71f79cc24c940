using System;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace BriviRen.WSProxy
{
    /// <summary>
    ///  Abstract base class for web service agents. Specific (concrete) agents should sub-class this one, 
    /// implement the abstract properties from this class, and delegate GetAgentDefaultBehavior and EnqueueRequest as appropriate, setting the custom callback class.
    /// </summary>
    public abstract class WebServiceAgentBase
    {
        // Agents send requests via the request manager. These requests must eventually (online) or
        // temporarily (offline/queued) be processed to execute the service method.
        protected IRequestQueue m_requestQueue;

        /// <summary>
        /// Default constructor for WebServiceAgentBase
        /// </summary>
        /// <param name="p_CommonServicesProvider"></param>
        public WebServiceAgentBase(CALDAVIOCommonServicesProvider p_CommonServicesProvider)
        {
            // The queue is taken once at construction, so every request this agent enqueues goes
            // to the request manager's queue held at that moment.
            this.m_requestQueue = p_CommonServicesProvider.RequestManager.RequestQueue;
        }

        /// <summary>
        /// Endpoint name matching the config endpoint name
        /// </summary>
        protected abstract string Endpoint { get; }

        /// <summary>
        /// Type of the concrete client proxy to use online, doubles as the wcf services interface if using an interface based proxy.
        /// i.e. action service may look like: typeof(AgentActionServices.AgentActionService.ActionServicesClient)
        /// </summary>
        protected abstract Type OnlineProxyType { get; }

        /// <summary>
        /// Type of the proxy factory to use offline, doesn't matter if you are using interface bases proxies.
        /// i.e. action service may look like: typeof(WCFProxyFactory<ActionServices>)
        ///   where on top of your file you would have: using AgentActionServices;
        /// So global defaults would look like:
        ///  protected override Type OnlineProxyType { get { return typeof(AgentActionServices.AgentActionService.ActionServicesClient);} }
        ///  protected override Type ProxyFactoryType { get { return typeof(WCFProxyFactory<ActionServices>);} }
        /// </summary>
        protected abstract Type ProxyFactoryType { get; }

        /// <summary>
        /// Gets the offline request behavior options, must set the Callback and ExceptionCallback to the derived agent callback class.
        /// </summary>
        /// <returns>The context-specific OfflineBehavior</returns>
        public OfflineBehavior GetAgentDefaultBehavior()
        {
            // Having a default matching the offline architecture requirements would be beneficial
            OfflineBehavior offlineBehavior = new OfflineBehavior();
            // The factory type lets the dispatcher build a proxy for the request after it has been
            // stored, when only types and names survive.
            offlineBehavior.ProxyFactoryType = this.ProxyFactoryType;
            // A value of 1 means one attempt; callbacks returning Retry rely on the dispatcher's
            // handling of this limit.
            offlineBehavior.MaxRetries = 1; // Means it will call it Once
            offlineBehavior.Stamps = 1;
            // Local time is used, so a request queued now expires 24 hours later, e.g. queued at
            // 09:00 expires at 09:00 the next day, even if still offline.
            offlineBehavior.Expiration = System.DateTime.Now + new System.TimeSpan(24, 0, 0);  //Expire the request in 24 hours
            // A fresh behavior is built per call, so callers can set their own callbacks without
            // affecting other requests.
            return offlineBehavior;
        }

        /// <summary>
        /// Enqueues a request for processing through the supplied offline behavior.
        /// </summary>
        /// <param name="strMethodName">The service method name</param>
        /// <param name="behavior">The behavior to use when processing the request</param>
        /// <param name="arguments">The method parameter collection</param>
        /// <returns>Globally unique request identifier</returns>
        public Guid EnqueueRequest(string strMethodName, OfflineBehavior behavior
            , params object[] arguments)
        {
            // Arguments are stored as given and sent in this order, so they must match the service
            // method's parameter order.
            Request request = this.CreateRequest(strMethodName, behavior, arguments);
            this.m_requestQueue.Enqueue(request);
            // The id is returned for callers that want to match a later callback to this request.
            return request.RequestId;
        }

        /// <summary>
        /// Creates a web service request with the supplied parameters.
        /// </summary>
        /// <param name="methodName">The service method name</param>
        /// <param name="behavior">The behavior to use when processing the request</param>
        /// <param name="arguments">The method parameter collection</param>
        /// <returns>A new request</returns>
        public virtual Request CreateRequest(string methodName
            , OfflineBehavior behavior, params object[] arguments)
        {
            // OnlineProxyType and Endpoint come from the concrete agent; the endpoint name must
            // match a configured client endpoint.
            var request = new Request()
            {
                MethodName = methodName,
                Behavior = behavior,
                CallParameters = arguments,
                OnlineProxyType = this.OnlineProxyType,
                Endpoint = this.Endpoint
            };
            return request;
        }
    }
}
