/*
 * Gives each managed thread its own open SqlConnection built from the static ConnectionString.
 * Every read of Connection first closes and drops the connections of threads that have ended or
 * have no recorded thread. It then returns the caller's connection, replacing it with a freshly
 * opened one if it is no longer open. Both maps are guarded by locking threadConnectionMap and are
 * keyed by ManagedThreadId.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using System.Threading;

namespace BriviRen.Framework
{
    /// <summary>
    /// manage single thread with one SQLConnection
    /// </summary>
    public class SQLConnectionManager
    {
        /// <summary>
        /// Connection per managed thread id. This dictionary is also the lock object for both maps.
        /// </summary>
        static Dictionary<int, DbConnection> threadConnectionMap = new Dictionary<int, DbConnection>();
        /// <summary>
        /// Thread object per id, kept so the cleanup pass can test IsAlive.
        /// </summary>
        static Dictionary<int, Thread> threadMap = new Dictionary<int, Thread>();

        /// <summary>
        /// Returns the live dictionary itself, the same object that Connection locks on.
        /// </summary>
        public static Dictionary<int, DbConnection> ThreadConnectionMap
        {
            get
            {
                return threadConnectionMap;
            }
        }

        /// <summary>
        /// Read each time a connection is created, so a change affects only connections made
        /// afterwards.
        /// </summary>
        public static string ConnectionString
        {
            get;
            set;
        }

        public static DbConnection Connection
        {
            get
            {
                lock (threadConnectionMap)
                {
                    #region clean up closed thread
                    var removedKeyList = new List<int>();
                    foreach (var userID in threadConnectionMap)
                    {
                        if (threadMap.ContainsKey(userID.Key))
                        {
                            //check if thread is alive
                            if (!threadMap[userID.Key].IsAlive)
                            {
                                userID.Value.Close();
                                removedKeyList.Add(userID.Key);
                            }
                        }
                        else
                        {
                            // An id with no recorded thread cannot be checked for liveness, so its
                            // connection is closed and dropped as well.
                            userID.Value.Close();
                            removedKeyList.Add(userID.Key);
                        }
                    }
                    //remove close connection
                    foreach (var rem in removedKeyList)
                    {
                        // Removal waits until after the loop because a Dictionary cannot be
                        // changed while it is being enumerated.
                        threadMap.Remove(rem);
                        threadConnectionMap.Remove(rem);
                    }
                    #endregion
                    int currentThreadID = Thread.CurrentThread.ManagedThreadId;
                    DbConnection cn = null;
                    if (threadConnectionMap.ContainsKey(currentThreadID))
                    {
                        cn = threadConnectionMap[currentThreadID];
                        // Any state other than Open, such as Closed or Broken, causes the old
                        // connection to be closed and a new one opened under the same thread id.
                        if (cn.State != System.Data.ConnectionState.Open)
                        {
                            cn.Close();
                            cn = new SqlConnection(ConnectionString);
                            cn.Open();
                            threadConnectionMap[currentThreadID] = cn;
                        }
                    }
                    else
                    {
                        // The first call on a thread opens a connection and records both it and
                        // the thread. If Open fails, it throws out of the getter and nothing is
                        // recorded.
                        cn = new SqlConnection(ConnectionString);
                        cn.Open();

                        LogUtil.WriteLog(string.Format("Create new connection with threadID: {0} and time out: {1}", currentThreadID, cn.ConnectionTimeout), LogCategory.General, System.Diagnostics.TraceEventType.Information);
                        threadConnectionMap.Add(currentThreadID, cn);
                        threadMap.Add(currentThreadID, Thread.CurrentThread);
                    }

                    return cn;
                }
            }
        }

        public static void CloseSharedConnections()
        {
        }
    }
}
