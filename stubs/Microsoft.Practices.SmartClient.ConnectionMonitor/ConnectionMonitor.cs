// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// Watches the local connections and the remote networks. The networks are probed once when
    /// the monitor is built and again on each Networks.UpdateStatus() call.
    /// </summary>
    public class ConnectionMonitor
    {
        public ConnectionMonitor(ConnectionCollection connections, NetworkCollection networks)
        {
            if (connections == null)
            {
                throw new ArgumentNullException("connections");
            }
            if (networks == null)
            {
                throw new ArgumentNullException("networks");
            }
            Connections = connections;
            Networks = networks;
            Networks.UpdateStatus();
        }

        public ConnectionCollection Connections { get; private set; }

        public NetworkCollection Networks { get; private set; }

        /// <summary>
        /// True when a local connection is up and (if any network is watched) a network answered.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool connection = false;
                foreach (Connection item in Connections)
                {
                    connection |= item.IsConnected;
                }
                if (!connection)
                {
                    return false;
                }
                if (Networks.Count == 0)
                {
                    return true;
                }
                foreach (Network network in Networks)
                {
                    if (network.Connected)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
