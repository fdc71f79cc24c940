// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// Raised by a Network or Connection whose reachability changed.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; private set; }
    }
}
