// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// A local way of being online (network card, dial-up, ...) with a price; lower is cheaper.
    /// </summary>
    public abstract class Connection
    {
        private bool m_connected;

        protected Connection(string name, int price)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A connection name is required.", "name");
            }
            Name = name;
            Price = price;
        }

        public string Name { get; private set; }

        public int Price { get; private set; }

        public bool IsConnected
        {
            get { return m_connected; }
        }

        /// <summary>
        /// Raised when IsConnected changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Re-reads the connection's state.
        /// </summary>
        public abstract void UpdateStatus();

        protected void SetConnected(bool connected)
        {
            if (m_connected == connected)
            {
                return;
            }
            m_connected = connected;
            EventHandler<StateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new StateChangedEventArgs(connected));
            }
        }
    }
}
