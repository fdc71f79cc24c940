// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// A remote place the program needs (a server address); its Connected state is refreshed by
    /// NetworkCollection.UpdateStatus.
    /// </summary>
    public class Network
    {
        private bool m_connected;

        public Network(string name, string address)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A network name is required.", "name");
            }
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentException("A network address is required.", "address");
            }
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        /// <summary>
        /// Whether the last probe reached the address (false before the first probe).
        /// </summary>
        public bool Connected
        {
            get { return m_connected; }
        }

        /// <summary>
        /// Raised when Connected changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        internal void SetConnected(bool connected)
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
