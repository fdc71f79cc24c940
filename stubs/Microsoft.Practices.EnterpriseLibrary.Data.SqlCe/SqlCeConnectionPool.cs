// Stand-in for Enterprise Library 5 Data Access Application Block (SqlCeConnectionPool): only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data.SqlCe
{
    /// <summary>
    /// Keeps one open connection per SQL Server Compact database so the engine does not unload
    /// the file between uses.
    /// </summary>
    public static class SqlCeConnectionPool
    {
        private static readonly Dictionary<string, DbConnection> s_shared = new Dictionary<string, DbConnection>(StringComparer.Ordinal);

        /// <summary>
        /// Closes and forgets every shared connection; the next SqlCeDatabase.CreateConnection opens a
        /// new one.
        /// </summary>
        public static void CloseSharedConnections()
        {
            List<DbConnection> connections;
            lock (s_shared)
            {
                connections = new List<DbConnection>(s_shared.Values);
                s_shared.Clear();
            }
            foreach (DbConnection connection in connections)
            {
                connection.Dispose();
            }
        }

        internal static void EnsureSharedConnection(DbProviderFactory factory, string connectionString)
        {
            lock (s_shared)
            {
                if (s_shared.ContainsKey(connectionString))
                {
                    return;
                }
                DbConnection connection = factory.CreateConnection();
                try
                {
                    connection.ConnectionString = connectionString;
                    connection.Open();
                }
                catch
                {
                    connection.Dispose();
                    throw;
                }
                s_shared.Add(connectionString, connection);
            }
        }
    }
}
