// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// Tells whether a network address can be reached.
    /// </summary>
    public interface INetworkStatusStrategy
    {
        bool IsNetworkAvailable(string address);
    }
}
