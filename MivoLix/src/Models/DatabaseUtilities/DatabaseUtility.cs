/*
 * Runs ad hoc SQL reads and single-table writes against a database chosen at runtime.
 * DatabaseUtility.CreateDatabaseQueryTool returns a subclass of the abstract ISSMDBQueryTool, and
 * the subclasses fill in the provider-specific connection, adapter, command builder and identifier
 * quoting. The base class keeps one connection string and one DbConnection for the life of the
 * tool. Connect creates or reuses that connection, and the read and update methods call Connect
 * themselves only while no connection object exists yet. Each query method builds its SQL as text
 * and runs it through a fresh adapter bound to the shared connection. Any exception becomes a null
 * or false result.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows;
using MivoLix.Models.DatabaseUtilities;

namespace MivoLix.Models.DatabaseUtilities
{
    /// <summary>
    /// Summary description for DatabaseUtility.
    /// </summary>
    class DatabaseUtility
    {
        /// <summary>
        /// Maps the enum value to its tool subclass. A value matching none of the three branches
        /// leaves the result null, so callers must check it before use.
        /// </summary>
        public static ISSMDBQueryTool CreateDatabaseQueryTool(DatabaseType p_DBType)
        {
            ISSMDBQueryTool l_queryTool = null;
            if (p_DBType == DatabaseType.MSSQLServer)
            {
                l_queryTool = new MSSQLQueryTool();
            }
            else if (p_DBType == DatabaseType.MySQLServer)
            {
                l_queryTool = new MySQLQueryTool();
            }
            else if (p_DBType == DatabaseType.Oracle)
            {
                l_queryTool = new OracleQueryTool();
            }

            return l_queryTool;
        }
    }

    /// <summary>
    /// Base for the provider tools. Derived classes override only the abstract factory and quoting
    /// methods, while connection handling and SQL text building live here.
    /// </summary>
    public abstract class ISSMDBQueryTool
    {
        #region Internal Variables

        /// <summary>
        /// Kept across calls. Connect overwrites it only when given a non-empty string, and the
        /// lazy reconnects in the query methods reuse it.
        /// </summary>
        public string m_ConnectionString = "";
        /// <summary>
        /// Created on the first Connect through CreateConnectionObj and reused afterwards. It stays
        /// null until then, and the query methods test for that before connecting lazily.
        /// </summary>
        protected DbConnection m_connection = null;

        #endregion

        #region Constructor

        public ISSMDBQueryTool()
        { }

        #endregion

        #region Abstract Functions that must be implemented by child class

        /// <summary>
        /// Get the database type
        /// </summary>
        /// <returns>
        /// The exact database type (E.g Ms Sql server)
        /// </returns>
        public abstract DatabaseType GetDBType();
        /// <summary>
        /// Create database connection
        /// </summary>
        protected abstract DbConnection CreateConnectionObj();
        /// <summary>
        /// Create data adapter
        /// </summary>
        protected abstract DbDataAdapter CreateAdapterObj();
        /// <summary>
        /// Create database query command object
        /// </summary>
        protected abstract DbCommand CreateCommandObj();
        /// <summary>
        /// Create database command builder object
        /// </summary>
        protected abstract DbCommandBuilder CreateCommandBuilderObj();
        /// <summary>
        /// Get the correct syntax type quote name TableName or ColumnName
        /// </summary>
        /// <param name="name">Tablename or ColumnName</param>
        /// <returns>
        /// Example like mySQL, MSSQLSERVER object name need to add `backquote` or [] 
        /// </returns>
        public abstract string GetCorrectNameWithQuote(string name);

        #endregion

        #region Virtual Functions

        /// <summary>
        /// Connect to specific database
        /// </summary>
        /// <returns>
        /// True: Database Connect Successfully
        /// False: Database Connect fail
        /// </returns>
        public virtual bool Connect(string p_strConnectionString)
        {
            bool l_retVal = true;

            // An empty argument keeps the stored connection string, so Connect("") reopens with
            // the last one. A null argument throws here because Length is read first.
            if (p_strConnectionString.Length != 0)
            { m_ConnectionString = p_strConnectionString; }

            if (m_connection != null)
            {
                // The connection is closed before its ConnectionString is changed, because ADO.NET
                // connections reject a new connection string while open.
                m_connection.Close();
                m_connection.ConnectionString = m_ConnectionString;
            }
            else
            {
                this.m_connection = CreateConnectionObj();
                m_connection.ConnectionString = m_ConnectionString;
            }

            // Any exception from opening, such as an unreachable server or a rejected login, is
            // swallowed and reported only through the false return.
            try
            {
                m_connection.Close();
                m_connection.Open();
            }
            catch (Exception)
            {
                l_retVal = false;
            }

            return l_retVal;
        }
        /// <summary>
        /// Disconnect from database
        /// </summary>
        public virtual void Disconnect()
        {
            // Requires a prior Connect, because before that m_connection is null and this call
            // throws. The connection object is kept, so later Fill or Update calls reopen it on
            // their own.
            m_connection.Close();
        }

        public virtual bool UseDatabase(string p_strDatabaseName)
        {
            // Only a missing connection yields false. Errors from ChangeDatabase, such as an
            // unknown database name, are not caught and reach the caller.
            if (this.m_connection == null)
            { return false; }
            m_connection.ChangeDatabase(p_strDatabaseName);
            return true;
        }

        /// <summary>
        /// Turns a comma-separated field list into SELECT column text and quotes, through the
        /// subclass, each name that contains a space. Example on SQL Server: "StaffCode, Staff
        /// Name" splits into "StaffCode" and "Staff Name", the second becomes "[Staff Name]", and
        /// the result is "StaffCode, [Staff Name]". Null or empty input gives "*".
        /// </summary>
        private string ParseListFields(string strListFields)
        {
            //By default, get all fields
            string l_tmpResult = "*";

            if (strListFields == null)
            { return "*"; }

            if (strListFields.Length == 0)
            { return l_tmpResult; }

            string[] fields;
            fields = strListFields.Split(',');
            if (fields.Length > 0)
            {
                l_tmpResult = "";
                foreach (string l_tmpValue in fields)
                {
                    string l_strField = l_tmpValue.Trim();
                    if ((l_strField.Contains(" ")))
                    { l_strField = this.GetCorrectNameWithQuote(l_strField); }
                    l_tmpResult = l_tmpResult + l_strField + ", ";

                }
                // Removes the ", " appended after the last field.
                l_tmpResult = l_tmpResult.TrimEnd(new char[] { ',', ' ' });
            }
            return l_tmpResult;
        }

        /// <summary>
        /// Builds a WHERE clause from comma-separated "name = value" parts joined with "and". Each
        /// part is split at its first '='. The left side is trimmed and quoted if it has a space,
        /// and the right side, '=' included, is copied unchanged. Example: "StaffCode =
        /// '10000',StaffName = 'Admin'" gives " where StaffCode= '10000' and StaffName= 'Admin'".
        /// Null or empty input gives "", meaning no filter. Values must not contain commas, and a
        /// part without '=' makes Substring throw.
        /// </summary>
        private string ParseCondition(string strCondition)
        {
            string l_tmpResult = "";
            if (strCondition == null)
            { return ""; }

            if (strCondition.Length == 0)
            { return l_tmpResult; }

            string[] conditionList;
            conditionList = strCondition.Split(',');
            if (conditionList.Length > 0)
            {
                l_tmpResult = " where ";
                foreach (string l_tmpValue in conditionList)
                {
                    int l_indexEqualSign = l_tmpValue.IndexOf("=");
                    l_tmpResult = l_tmpResult + GetCorrectNameWithQuote(l_tmpValue.Substring(0, l_indexEqualSign).Trim()) + l_tmpValue.Substring(l_indexEqualSign);
                    l_tmpResult = l_tmpResult + " and ";
                }
                // Drops the trailing " and " (five characters) left by the loop.
                l_tmpResult = l_tmpResult.Substring(0, l_tmpResult.Length - 5);
            }

            return l_tmpResult;
        }
        /// <summary>
        /// To be changed to child classes
        /// </summary>
        /// <param name="tableName">
        /// Table Want to Get From Database</param>
        /// <param name="strListFields">
        /// Only Want To Get Table Field 
        /// E.g "StaffCode, StaffName,....."</param>
        /// <param name="strCondition">
        /// Condition Get next level Table, 
        /// E.g "StaffCode = '10000',StaffName = 'Admin'"
        /// Special no need (" ")
        /// </param>
        /// <returns>
        /// Data From Database
        /// </returns>
        public virtual DataTable GetTable(string p_tableName, string strListFields, string strCondition)
        {
            DataTable p_Table = null;

            // Connects only when no connection object exists. An existing but closed connection is
            // left to Fill, which opens and closes it around the query.
            if (m_connection == null && !Connect(m_ConnectionString))
            { return null; }

            try
            {
                DbDataAdapter l_adapter = this.CreateAdapterObj();
                // A new adapter has no select command, so one is created from the shared
                // connection, which binds the query to it.
                if (l_adapter.SelectCommand == null)
                { l_adapter.SelectCommand = m_connection.CreateCommand(); }

                // Naming the DataTable after the table keeps the name available, since UpdateTable
                // builds its SELECT from TableName.
                p_Table = new DataTable(p_tableName);
                // The table name also passes through ParseListFields, so a name with a space is
                // quoted while a plain name is used as given.
                l_adapter.SelectCommand.CommandText = "Select " + ParseListFields(strListFields) + " from " + ParseListFields(p_tableName) + ParseCondition(strCondition);
                l_adapter.Fill(p_Table);
            }
            catch (System.Exception)
            {
                // Any failure, including a malformed condition string or an SQL error, discards
                // the partial table and returns null.
                p_Table = null;
            }
            return p_Table;
        }
        /// <summary>
        /// For Update Single Table
        /// </summary>
        /// <param name="p_table">
        /// Table Need Update
        /// </param>
        /// <returns>
        /// True : the update succeeded
        /// False : the connection or the update failed, a concurrency conflict included
        /// </returns>
        public virtual bool UpdateTable(DataTable p_table)
        {
            bool l_retVal = true;
            if (m_connection == null && !Connect(this.m_ConnectionString))
            { return false; }

            try
            {
                DbDataAdapter l_adapter = this.CreateAdapterObj();
                if (l_adapter.SelectCommand == null)
                { l_adapter.SelectCommand = m_connection.CreateCommand(); }

                // The command builder derives INSERT, UPDATE and DELETE commands from this SELECT,
                // so TableName must name the table the rows came from, as GetTable sets it.
                l_adapter.SelectCommand.CommandText = "Select * from " + GetCorrectNameWithQuote(p_table.TableName);
                DbCommandBuilder l_cmdBuilder = CreateCommandBuilderObj();
                // Attaching the builder to the adapter lets Update get the generated commands for
                // each added, changed or deleted row.
                l_cmdBuilder.DataAdapter = l_adapter;
                l_adapter.Update(p_table);
            }
            catch (System.Exception)
            {
                // A concurrency conflict fails the update like any other error.
                l_retVal = false;
            }
            return l_retVal;
        }

        public virtual DataSet GetData(string tablesList)
        {
            DataSet p_Database = null;
            if (m_connection == null && !Connect(this.m_ConnectionString))
            { return null; }

            try
            {
                DbDataAdapter l_adapter = CreateAdapterObj();
                if (l_adapter.SelectCommand == null)
                { l_adapter.SelectCommand = m_connection.CreateCommand(); }

                p_Database = new DataSet();
                // Each trimmed name gets its own Fill into a DataTable of that name, and the one
                // command has its text replaced each time. Example: "Staff, Counter" yields tables
                // "Staff" and "Counter". Names are not quoted here, unlike in GetTable, and an
                // error on any table discards the whole DataSet.
                foreach (string l_tmpTableName in tablesList.Split(',')) {
                    l_adapter.SelectCommand.CommandText = "Select * from " + l_tmpTableName.Trim();
                    l_adapter.Fill(p_Database, l_tmpTableName.Trim());
                }
            }
            catch (System.Exception)
            {
                p_Database = null;
            }
            return p_Database;
        }

        public virtual bool UpdateData(DataSet p_Database, ref int p_tablesSucceed, ref int p_tablesErr)
        {
            return true;
        }

        private static string DataTypeValue(Object obj, System.Type p_dataType)
        {
            string l_retTemp = "";
            string l_dataType = p_dataType.Name.ToLower();

            if (l_dataType == "datetime" || l_dataType == "string")
            {
                l_retTemp = l_retTemp + "'" + obj.ToString() + "'";
            }
            else
            {
                l_retTemp = l_retTemp + obj.ToString();
            }

            return l_retTemp;
        }

        /// <summary>
        /// Runs the given SQL text unchanged, with no parsing or quoting, and returns the result as
        /// an unnamed DataTable, or null on any failure.
        /// </summary>
        public DataTable GetDataTable(string p_strSQLQuery)
        {
            DataTable p_Table = null;

            if (m_connection == null && !Connect(m_ConnectionString))
            { return null; }

            try
            {
                DbDataAdapter l_adapter = this.CreateAdapterObj();

                if (l_adapter.SelectCommand == null)
                { l_adapter.SelectCommand = m_connection.CreateCommand(); }

                p_Table = new DataTable();
                l_adapter.SelectCommand.CommandText = p_strSQLQuery;
                l_adapter.Fill(p_Table);
            }
            catch (System.Exception)
            {
                p_Table = null;
            }
            return p_Table;
        }

        #endregion


    }

    /// <summary>
    /// SQL Server flavour built on SqlClient, with brackets as the quote characters.
    /// </summary>
    class MSSQLQueryTool : ISSMDBQueryTool
    {
        public override DatabaseType GetDBType()
        {
            return DatabaseType.MSSQLServer;
        }

        protected override DbConnection CreateConnectionObj()
        {
            return new SqlConnection(m_ConnectionString);
        }

        protected override DbDataAdapter CreateAdapterObj()
        {
            return new SqlDataAdapter();
        }

        protected override DbCommand CreateCommandObj()
        {
            return new SqlCommand();
        }

        protected override DbCommandBuilder CreateCommandBuilderObj()
        {
            SqlCommandBuilder l_cmdBuilder = new SqlCommandBuilder();
            // These quote characters match GetCorrectNameWithQuote, so generated update commands
            // quote names the same way as the hand-built SQL.
            l_cmdBuilder.QuotePrefix = "[";
            l_cmdBuilder.QuoteSuffix = "]";
            return l_cmdBuilder;
        }

        public override string GetCorrectNameWithQuote(string name)
        {
            string l_retVal = name;

            // Only a name containing a space is trimmed and bracketed, and any other name is
            // returned exactly as passed. Example: " Staff Name " gives "[Staff Name]", and
            // "Staff" stays "Staff".
            if ((name.Trim().Contains(" ")))
            { l_retVal = "[" + name.Trim() + "]"; }
            return l_retVal;
        }

    }

    /// <summary>
    /// MySQL reached through ODBC, so the driver comes from the connection string. Backquotes take
    /// the place of brackets.
    /// </summary>
    class MySQLQueryTool : ISSMDBQueryTool
    {
        protected override DbConnection CreateConnectionObj()
        {
            return new OdbcConnection(m_ConnectionString);
        }

        protected override DbDataAdapter CreateAdapterObj()
        {
            return new OdbcDataAdapter();
        }

        protected override DbCommand CreateCommandObj()
        {
            return new OdbcCommand();
        }

        protected override DbCommandBuilder CreateCommandBuilderObj()
        {
            OdbcCommandBuilder l_cmdBuilder = new OdbcCommandBuilder();
            l_cmdBuilder.QuotePrefix = "`";
            l_cmdBuilder.QuoteSuffix = "`";
            return l_cmdBuilder;
        }

        public override DatabaseType GetDBType()
        {
            return DatabaseType.MySQLServer;
        }

        public override string GetCorrectNameWithQuote(string name)
        {
            string l_retVal = name;

            // Same rule as the SQL Server tool but with backquotes: "Staff Name" becomes "`Staff
            // Name`".
            if ((name.Trim().Contains(" ")))
            { l_retVal = "`" + name.Trim() + "`"; }
            return l_retVal;
        }

    }

    class OracleQueryTool : ISSMDBQueryTool
    {
        protected override DbConnection CreateConnectionObj()
        {
            return null;
        }

        protected override DbDataAdapter CreateAdapterObj()
        {
            return null;
        }

        protected override DbCommand CreateCommandObj()
        {
            return null;
        }

        protected override DbCommandBuilder CreateCommandBuilderObj()
        {
            return null;
        }

        public override DatabaseType GetDBType()
        {
            return DatabaseType.Oracle;
        }


        public override string GetCorrectNameWithQuote(string name)
        {
            throw new NotSupportedException();
        }

    }


}
