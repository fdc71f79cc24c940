// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// The networks to watch, by name, with the strategy that probes them.
    /// </summary>
    public class NetworkCollection : KeyedCollection<string, Network>
    {
        private readonly INetworkStatusStrategy m_strategy;

        public NetworkCollection(INetworkStatusStrategy strategy)
        {
            if (strategy == null)
            {
                throw new ArgumentNullException("strategy");
            }
            m_strategy = strategy;
        }

        /// <summary>
        /// Probes every network now and updates its Connected state (raising StateChanged on a
        /// change).
        /// </summary>
        public void UpdateStatus()
        {
            var networks = new Network[Count];
            CopyTo(networks, 0);
            foreach (Network network in networks)
            {
                network.SetConnected(m_strategy.IsNetworkAvailable(network.Address));
            }
        }

        protected override string GetKeyForItem(Network item)
        {
            return item.Name;
        }
    }
}
