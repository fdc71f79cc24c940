// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base needs.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// Run-time overrides of the configured client endpoints that queued requests go through:
    /// the address (the server URL is known only at run time) and user name credentials.
    /// </summary>
    public class EndpointCatalog
    {
        private readonly Dictionary<string, EndpointInfo> m_endpoints = new Dictionary<string, EndpointInfo>(StringComparer.Ordinal);

        /// <summary>
        /// Sets the address (null keeps the configured one) and the user name and password (null
        /// sends none) for the client endpoint named <paramref name="endpointName"/>.
        /// </summary>
        public void SetEndpoint(string endpointName, string address, string userName, string password)
        {
            if (string.IsNullOrEmpty(endpointName))
            {
                throw new ArgumentException("An endpoint name is required.", "endpointName");
            }
            var info = new EndpointInfo
            {
                Address = string.IsNullOrEmpty(address) ? null : new Uri(address),
                UserName = userName,
                Password = password
            };
            lock (m_endpoints)
            {
                m_endpoints[endpointName] = info;
            }
        }

        internal EndpointInfo Find(string endpointName)
        {
            if (endpointName == null)
            {
                return null;
            }
            lock (m_endpoints)
            {
                EndpointInfo info;
                return m_endpoints.TryGetValue(endpointName, out info) ? info : null;
            }
        }

        internal sealed class EndpointInfo
        {
            public Uri Address;
            public string UserName;
            public string Password;
        }
    }
}
