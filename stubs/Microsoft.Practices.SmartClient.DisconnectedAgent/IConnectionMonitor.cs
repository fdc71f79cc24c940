// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// What the request manager needs to know about being online.
    /// </summary>
    public interface IConnectionMonitor
    {
        bool IsConnected { get; }

        /// <summary>
        /// Price of the cheapest connection that is up (compared with OfflineBehavior.Stamps).
        /// </summary>
        int CurrentConnectionPrice { get; }

        /// <summary>
        /// Raised when IsConnected changes.
        /// </summary>
        event EventHandler ConnectionStatusChanged;
    }
}
