/*
 * Holds one lazily created provider that hands out RmsEntities contexts and owns the connection
 * monitor and request manager of the disconnected agents. The first read of Current runs the
 * private constructor, which zeroes the request count and points the shared conCache at
 * MemoryCache.Default, and then runs Initialize, which builds the monitor once per process.
 * CALDAVIOEntities reuses one EntityConnection per managed thread id, keeps it in conCache for
 * CACHE_EXPIRE_TIME minutes, and wraps it in a new context on each read. RequestManager is built
 * on first use from two in-memory queues and the adapter that Initialize stored, so it should be
 * read only after Current has run Initialize.
 */
using System;
using Microsoft.Practices.Unity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Entity;
using BriviRen.DBEntity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.Caching;
using Microsoft.Practices.SmartClient.ConnectionMonitor;
using Microsoft.Practices.SmartClient.DisconnectedAgent;

namespace BriviRen.Framework
{
    public class CALDAVIOCommonServicesProvider
    {
        protected static ConnectionMonitor _ConnectionMonitor;
        /// <summary>
        /// Adapter over _ConnectionMonitor. While it is null, Initialize treats the monitor as not
        /// yet built, and RequestManager passes it to the request manager.
        /// </summary>
        protected static Microsoft.Practices.SmartClient.DisconnectedAgent.IConnectionMonitor _ConnectionMonitorService;
        protected static RequestManager _RequestManager;

        /// <summary>
        /// Minutes a cached per-thread connection lives from the moment it is added. The expiry is
        /// absolute, so reading the connection does not extend it.
        /// </summary>
        public static int CACHE_EXPIRE_TIME = 60;
        /// <summary>
        /// Shared by all instances. It is assigned only in the constructor, so it stays null until
        /// Current is first read.
        /// </summary>
        public static ObjectCache conCache;

        private int m_nNumOfRequest;
        #region Constructors

        protected static CALDAVIOCommonServicesProvider _Current = null;
        /// <summary>
        /// Private constructor
        /// </summary>
        private CALDAVIOCommonServicesProvider()
        {
            NumOfRequest = 0;
            conCache = MemoryCache.Default;
        }

        #endregion
        public int NumOfRequest
        {
            get
            {
                return m_nNumOfRequest;
            }
            set
            {
                m_nNumOfRequest = value;
            }
        }
        /// <summary>
        /// Property that returns the instance
        /// </summary>
        public static CALDAVIOCommonServicesProvider Current
        {
            get
            {
                // The instance is stored before Initialize runs, so later reads return it even
                // when Initialize returned false.
                if (_Current == null)
                {
                    _Current = new CALDAVIOCommonServicesProvider();
                    _Current.Initialize();
                }
                return _Current;
            }
        }
        public RmsEntities CALDAVIOEntities
        {
            get
            {
                RmsEntities caldaVioEntities = null;

                // The managed thread id, as a string, is the cache key, so each thread gets its
                // own connection; for example, thread 7 uses the key "7".
                int threadID = Thread.CurrentThread.ManagedThreadId;

                var cnx = conCache.Get(threadID.ToString(), null) as EntityConnection;

                var terminal = Config.GetInstance.Terminal;
                try
                {
                    // On a miss, a new connection is built from the terminal settings and cached.
                    // No Open call is made on this path.
                    if (cnx == null)
                    {
                        var policy = new CacheItemPolicy();
                        policy.Priority = CacheItemPriority.Default;
                        policy.AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(CACHE_EXPIRE_TIME);

                        cnx = Config.GenerateConnectionInfo(Config.GetInstance.Terminal);
                        conCache.Add(threadID.ToString(), cnx, policy);
                    }
                    else
                    {
                        // A cached connection that is Closed is reopened before it is wrapped
                        // again. Other states are passed through as they are.
                        if (cnx.State == ConnectionState.Closed)
                            cnx.Open();
                    }

                    caldaVioEntities = new RmsEntities(cnx);
                }
                catch (Exception ex)
                {
                    // After a failure, the exception goes to the "Unhandled Policy" handler and
                    // the getter returns null, so callers can receive null.
                    ExceptionPolicy.HandleException(ex, "Unhandled Policy");
                }
              

                return caldaVioEntities;
            }
        }

        public ConnectionMonitor ConnectionMonitor
        {
            get
            {
                return _ConnectionMonitor;
            }
        }
        /// <summary>
        /// Queue, dead-letter queue and dispatcher of the disconnected agents, built on first use.
        /// </summary>
        public RequestManager RequestManager
        {
            get
            {
                return _RequestManager ?? (_RequestManager = new RequestManager(new InMemoryRequestQueue(), new InMemoryRequestQueue(), _ConnectionMonitorService));
            }
        }
        protected virtual bool Initialize()
        {
            try
            {
                // The monitor is built once per process; later calls skip straight to returning
                // true.
                if (_ConnectionMonitorService == null)
                {
                    // The process-wide certificate check accepts a certificate only when there are
                    // no policy errors. It is added inside the null check so that it is attached
                    // once.
                    ServicePointManager.ServerCertificateValidationCallback +=
                        delegate (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                        {
                            return sslPolicyErrors == SslPolicyErrors.None;
                        };
                    var netLines = new NetworkCollection(new HttpPingStatusStrategy());
                    var uri = new Uri(Config.GetInstance.Terminal.ServerURL);
                    string temp = null;
                    temp = $"{uri.Scheme}://{uri.Host}:{uri.Port}";
                    netLines.Add(new Network("RemoteWS", temp));

                    var connections = new ConnectionCollection();
                    connections.Add(new Microsoft.Practices.SmartClient.ConnectionMonitor.Implementations.DesktopConnection("DesktopConnection", 0));

                    _ConnectionMonitor = new ConnectionMonitor(connections, netLines);

                    _ConnectionMonitorService = new ConnectionMonitorAdapter(_ConnectionMonitor);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The "Server Policy" handler decides what happens. A true result rethrows to the
                // caller of Current; otherwise the method returns false and the provider is left
                // without a monitor.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return false;
        }
    }
}
