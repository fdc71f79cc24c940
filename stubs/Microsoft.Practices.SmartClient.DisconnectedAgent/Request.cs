// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// A queued call of a web service method: which method, with which arguments, through which
    /// proxy and endpoint, and how to behave while offline.
    /// </summary>
    public class Request
    {
        public Request()
        {
            RequestId = Guid.NewGuid();
        }

        public Guid RequestId { get; set; }

        /// <summary>Name of the service method to call.</summary>
        public string MethodName { get; set; }

        /// <summary>Arguments in the order of the method's parameters.</summary>
        public object[] CallParameters { get; set; }

        public OfflineBehavior Behavior { get; set; }

        /// <summary>Client proxy class (or service contract) whose method is called.</summary>
        public Type OnlineProxyType { get; set; }

        /// <summary>Name of the client endpoint in the program's system.serviceModel configuration.</summary>
        public string Endpoint { get; set; }

        /// <summary>Failed dispatch attempts so far.</summary>
        internal int FailedAttempts { get; set; }
    }
}
