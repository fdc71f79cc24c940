// Stand-in for Enterprise Library 5 Data Access Application Block (SqlCeDatabase): only the members this code base calls.
using System;
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data.SqlCe
{
    /// <summary>
    /// A SQL Server Compact database reached through the ADO.NET provider that the machine
    /// registers (System.Data.SqlServerCe.4.0, else 3.5).
    /// </summary>
    public class SqlCeDatabase
    {
        internal static readonly string[] ProviderNames = { "System.Data.SqlServerCe.4.0", "System.Data.SqlServerCe.3.5" };

        private readonly string m_connectionString;

        public SqlCeDatabase(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new ArgumentException("A connection string is required.", "connectionString");
            }
            m_connectionString = connectionString;
        }

        /// <summary>
        /// Returns a new, closed connection to the database. The first connection to a database
        /// also opens a shared one that keeps the database file loaded until
        /// SqlCeConnectionPool.CloseSharedConnections is called.
        /// </summary>
        public DbConnection CreateConnection()
        {
            DbProviderFactory factory = GetFactory();
            SqlCeConnectionPool.EnsureSharedConnection(factory, m_connectionString);
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = m_connectionString;
            return connection;
        }

        private static DbProviderFactory GetFactory()
        {
            foreach (string name in ProviderNames)
            {
                try
                {
                    return DbProviderFactories.GetFactory(name);
                }
                catch (ArgumentException)
                {
                    // Not registered; try the next version.
                }
                catch (ConfigurationException)
                {
                    // Registered but cannot be loaded; try the next version.
                }
            }
            throw new InvalidOperationException(
                "No SQL Server Compact ADO.NET provider is registered (" + string.Join(", ", ProviderNames) + ").");
        }
    }
}
