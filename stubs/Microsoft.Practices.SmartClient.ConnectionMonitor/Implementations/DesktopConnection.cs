// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System;
using System.Net.NetworkInformation;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor.Implementations
{
    /// <summary>
    /// The machine's network adapters: connected while any of them is up (other than loopback),
    /// as System.Net.NetworkInformation reports; follows availability changes.
    /// </summary>
    public class DesktopConnection : Connection
    {
        public DesktopConnection(string name, int price)
            : base(name, price)
        {
            UpdateStatus();
            try
            {
                NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
            }
            catch (Exception)
            {
                // Some runtimes cannot report changes; UpdateStatus still works.
            }
        }

        public override void UpdateStatus()
        {
            bool available;
            try
            {
                available = NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception)
            {
                available = false;
            }
            SetConnected(available);
        }

        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            SetConnected(e.IsAvailable);
        }
    }
}
