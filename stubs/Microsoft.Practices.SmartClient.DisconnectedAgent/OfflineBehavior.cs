// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// How a queued request is sent and what happens afterwards.
    /// </summary>
    public class OfflineBehavior
    {
        public OfflineBehavior()
        {
            MaxRetries = 1;
            Stamps = int.MaxValue;
        }

        /// <summary>
        /// Failed attempts after which the request moves to the dead-letter queue (at least one
        /// attempt is always made).
        /// </summary>
        public int MaxRetries { get; set; }

        /// <summary>
        /// Highest connection price the request may be sent over (see Connection.Price).
        /// </summary>
        public int Stamps { get; set; }

        /// <summary>
        /// Local time after which the request is not sent but moved to the dead-letter queue.
        /// </summary>
        public DateTime? Expiration { get; set; }

        /// <summary>
        /// Local time at which the request entered its queue (set by the queue).
        /// </summary>
        public DateTime? QueuedDate { get; set; }

        /// <summary>
        /// IProxyFactory class that builds the proxy, e.g. typeof(WCFProxyFactory&lt;IContract&gt;).
        /// </summary>
        public Type ProxyFactoryType { get; set; }

        /// <summary>
        /// Called after a successful call with (Request, object[] parameters, object returnValue)
        /// or, for a two-parameter method, (Request, object[] parameters).
        /// </summary>
        public CommandCallback ReturnCallback { get; set; }

        /// <summary>
        /// Called after a failed call with (Request, Exception); returns an OnExceptionAction.
        /// </summary>
        public CommandCallback ExceptionCallback { get; set; }
    }
}
