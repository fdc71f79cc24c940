/*
 * Gives each managed thread its own open SQL CE connection, keyed by thread ID and built from the
 * static ConnectionString on that thread's first request. On every Connection call, under a lock
 * on threadConnectionMap, connections whose thread is untracked or no longer alive are closed and
 * removed. Then the caller's existing connection is returned or a new one is created.
 * ConnectionString must be set before the first request.
 */
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.SqlCe;
using System.Threading;
using System.Diagnostics;

namespace BriviRen.Framework
{
    public class SQLCEConnectionManager
    {
        public static string ConnectionString
        {
            get;
            set;
        }

        /// <summary>
        /// Entries stay until a later Connection call, from any thread, finds their thread dead.
        /// </summary>
        private static Dictionary<int, DbConnection> threadConnectionMap = new Dictionary<int, DbConnection>();
        /// <summary>
        /// Holds each Thread object so IsAlive can be checked, and is kept in step with
        /// threadConnectionMap.
        /// </summary>
        private static Dictionary<int, Thread> threadMap = new Dictionary<int, Thread>();

        public static void CloseSharedConnections()
        {
        }

        /// <summary>
        /// Returns the shared dictionary itself, the same object that Connection locks on.
        /// </summary>
        public static Dictionary<int, DbConnection> ThreadConnectionMap
        {
            get
            {
                return threadConnectionMap;
            }
        }

        public static DbConnection Connection
        {
            get
            {
                lock (threadConnectionMap)
                {
                    List<int> toBeRemove = new List<int>();

                    // Keys are removed after the loop because changing a Dictionary during foreach
                    // throws InvalidOperationException.
                    foreach (var threadConnection in threadConnectionMap)
                    {
                        if (!threadMap.ContainsKey(threadConnection.Key))
                        {
                            threadConnection.Value.Close();
                            toBeRemove.Add(threadConnection.Key);
                        }
                        else if (!threadMap[threadConnection.Key].IsAlive)
                        {
                            threadConnection.Value.Close();
                            toBeRemove.Add(threadConnection.Key);
                        }
                    }

                    foreach (int removeKey in toBeRemove)
                    {
                        threadMap.Remove(removeKey);
                        threadConnectionMap.Remove(removeKey);
                    }

                    // For example, thread 7 calling twice gets the same open connection, while a
                    // new thread 9 gets a fresh one added to both maps.
                    int threadId = Thread.CurrentThread.ManagedThreadId;
                    DbConnection connection = null;

                    if (threadConnectionMap.ContainsKey(threadId))
                    {
                        connection = threadConnectionMap[threadId];
                    }
                    else
                    {
                        SqlCeDatabase database = new SqlCeDatabase(ConnectionString);
                        connection = database.CreateConnection();
                        connection.Open();
                        LogUtil.WriteLog(string.Format("Create new connection with threadID: {0} and time out: {1}", threadId, connection.ConnectionTimeout), LogCategory.General, TraceEventType.Information);
                        threadConnectionMap.Add(threadId, connection);
                        threadMap.Add(threadId, Thread.CurrentThread);
                    }

                    return connection;
                }
            }
        }
    }
}
