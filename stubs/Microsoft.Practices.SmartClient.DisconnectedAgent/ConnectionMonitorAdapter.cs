// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;
using Microsoft.Practices.SmartClient.ConnectionMonitor;
using Monitor = Microsoft.Practices.SmartClient.ConnectionMonitor.ConnectionMonitor;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// Presents a ConnectionMonitor as an IConnectionMonitor: follows the state changes of the
    /// connections and networks that the monitor holds when the adapter is built.
    /// </summary>
    public class ConnectionMonitorAdapter : IConnectionMonitor
    {
        private readonly Monitor m_monitor;
        private readonly object m_lock = new object();
        private bool m_lastConnected;

        public ConnectionMonitorAdapter(Monitor connectionMonitor)
        {
            if (connectionMonitor == null)
            {
                throw new ArgumentNullException("connectionMonitor");
            }
            m_monitor = connectionMonitor;
            m_lastConnected = m_monitor.IsConnected;
            foreach (Connection connection in m_monitor.Connections)
            {
                connection.StateChanged += OnStateChanged;
            }
            foreach (Network network in m_monitor.Networks)
            {
                network.StateChanged += OnStateChanged;
            }
        }

        public bool IsConnected
        {
            get { return m_monitor.IsConnected; }
        }

        public int CurrentConnectionPrice
        {
            get
            {
                int price = int.MaxValue;
                foreach (Connection connection in m_monitor.Connections)
                {
                    if (connection.IsConnected && connection.Price < price)
                    {
                        price = connection.Price;
                    }
                }
                return price;
            }
        }

        public event EventHandler ConnectionStatusChanged;

        private void OnStateChanged(object sender, StateChangedEventArgs e)
        {
            bool connected = m_monitor.IsConnected;
            lock (m_lock)
            {
                if (connected == m_lastConnected)
                {
                    return;
                }
                m_lastConnected = connected;
            }
            EventHandler handler = ConnectionStatusChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
