// Stand-in for the Smart Client Software Factory Connection Monitor Application Block: only the members this code base calls.
using System.Collections.ObjectModel;

namespace Microsoft.Practices.SmartClient.ConnectionMonitor
{
    /// <summary>
    /// The local connections to watch, by name.
    /// </summary>
    public class ConnectionCollection : KeyedCollection<string, Connection>
    {
        protected override string GetKeyForItem(Connection item)
        {
            return item.Name;
        }
    }
}
