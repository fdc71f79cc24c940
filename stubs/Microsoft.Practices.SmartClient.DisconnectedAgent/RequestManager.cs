// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Threading;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// Owns the request queue and the dead-letter queue and sends queued requests while the
    /// connection monitor reports the program online. A request is sent by building its proxy
    /// through Behavior.ProxyFactoryType, calling MethodName with CallParameters, and then calling
    /// the ReturnCallback, or on failure the ExceptionCallback: Dismiss drops the request, Retry
    /// keeps it queued until Behavior.MaxRetries attempts failed and then moves it to the
    /// dead-letter queue. An expired request moves there unsent.
    /// </summary>
    public class RequestManager : IDisposable
    {
        /// <summary>
        /// How often automatic dispatch looks at the queue when nothing wakes it earlier.
        /// </summary>
        private static readonly TimeSpan RetryInterval = TimeSpan.FromSeconds(30);

        private readonly IConnectionMonitor m_connectionMonitor;
        private readonly object m_dispatchLock = new object();
        private readonly object m_stateLock = new object();
        private readonly AutoResetEvent m_wake = new AutoResetEvent(false);
        private Thread m_worker;
        private volatile bool m_stopping;

        /// <param name="requestQueue">Requests waiting to be sent.</param>
        /// <param name="deadLetterQueue">Requests that expired or failed too often.</param>
        /// <param name="connectionMonitor">Online state; null means always online.</param>
        public RequestManager(IRequestQueue requestQueue, IRequestQueue deadLetterQueue, IConnectionMonitor connectionMonitor)
        {
            if (requestQueue == null)
            {
                throw new ArgumentNullException("requestQueue");
            }
            if (deadLetterQueue == null)
            {
                throw new ArgumentNullException("deadLetterQueue");
            }
            RequestQueue = requestQueue;
            DeadLetterQueue = deadLetterQueue;
            m_connectionMonitor = connectionMonitor;
            EndpointCatalog = new EndpointCatalog();
        }

        public IRequestQueue RequestQueue { get; private set; }

        public IRequestQueue DeadLetterQueue { get; private set; }

        /// <summary>
        /// Address and credential overrides for the endpoints that requests go through.
        /// </summary>
        public EndpointCatalog EndpointCatalog { get; private set; }

        /// <summary>
        /// Raised after every dispatch attempt that was made (not for NotDispatched).
        /// </summary>
        public event EventHandler<RequestDispatchedEventArgs> RequestDispatched;

        private bool IsConnected
        {
            get { return m_connectionMonitor == null || m_connectionMonitor.IsConnected; }
        }

        /// <summary>
        /// Sends queued requests on a background thread now, whenever a request is queued or the
        /// connection comes back, and every 30 seconds.
        /// </summary>
        public void StartAutomaticDispatch()
        {
            lock (m_stateLock)
            {
                if (m_worker != null)
                {
                    return;
                }
                m_stopping = false;
                RequestQueue.RequestEnqueued += OnRequestEnqueued;
                if (m_connectionMonitor != null)
                {
                    m_connectionMonitor.ConnectionStatusChanged += OnConnectionStatusChanged;
                }
                m_worker = new Thread(DispatchLoop);
                m_worker.IsBackground = true;
                m_worker.Name = "DisconnectedAgent dispatch";
                m_worker.Start();
                m_wake.Set();
            }
        }

        /// <summary>
        /// Stops automatic dispatch (waits up to 10 seconds for a call in progress).
        /// </summary>
        public void StopAutomaticDispatch()
        {
            Thread worker;
            lock (m_stateLock)
            {
                worker = m_worker;
                if (worker == null)
                {
                    return;
                }
                m_worker = null;
                m_stopping = true;
                RequestQueue.RequestEnqueued -= OnRequestEnqueued;
                if (m_connectionMonitor != null)
                {
                    m_connectionMonitor.ConnectionStatusChanged -= OnConnectionStatusChanged;
                }
                m_wake.Set();
            }
            if (worker != Thread.CurrentThread)
            {
                worker.Join(TimeSpan.FromSeconds(10));
            }
        }

        /// <summary>
        /// Sends the queued requests, oldest first, while online.
        /// </summary>
        public void DispatchAllPendingRequests()
        {
            foreach (Request request in RequestQueue.GetRequests())
            {
                if (!IsConnected)
                {
                    return;
                }
                DispatchRequest(request);
            }
        }

        /// <summary>
        /// Tries to send one request now (from either queue) and returns what happened.
        /// </summary>
        public DispatchResult DispatchRequest(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            lock (m_dispatchLock)
            {
                OfflineBehavior behavior = request.Behavior ?? new OfflineBehavior();
                if (behavior.Expiration.HasValue && behavior.Expiration.Value < DateTime.Now)
                {
                    MoveToDeadLetter(request);
                    OnDispatched(request, DispatchResult.Expired, null);
                    return DispatchResult.Expired;
                }

                if (!IsConnected || (m_connectionMonitor != null && m_connectionMonitor.CurrentConnectionPrice > behavior.Stamps))
                {
                    return DispatchResult.NotDispatched;
                }

                object proxy = null;
                object returnValue;
                try
                {
                    proxy = CreateProxy(request, behavior);
                    MethodInfo method = FindServiceMethod(request, proxy);
                    try
                    {
                        returnValue = method.Invoke(proxy, request.CallParameters);
                    }
                    catch (TargetInvocationException ex) when (ex.InnerException != null)
                    {
                        ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                        throw;
                    }
                    CloseProxy(proxy, false);
                }
                catch (Exception ex)
                {
                    CloseProxy(proxy, true);
                    request.FailedAttempts++;
                    OnExceptionAction action = CallExceptionCallback(behavior.ExceptionCallback, request, ex);
                    if (action == OnExceptionAction.Dismiss)
                    {
                        RequestQueue.Remove(request);
                        DeadLetterQueue.Remove(request);
                    }
                    else if (request.FailedAttempts >= Math.Max(1, behavior.MaxRetries))
                    {
                        MoveToDeadLetter(request);
                    }
                    OnDispatched(request, DispatchResult.Failed, ex);
                    return DispatchResult.Failed;
                }

                RequestQueue.Remove(request);
                DeadLetterQueue.Remove(request);
                CallReturnCallback(behavior.ReturnCallback, request, returnValue);
                OnDispatched(request, DispatchResult.Succeeded, null);
                return DispatchResult.Succeeded;
            }
        }

        public void Dispose()
        {
            StopAutomaticDispatch();
        }

        private void DispatchLoop()
        {
            while (!m_stopping)
            {
                m_wake.WaitOne(RetryInterval);
                if (m_stopping)
                {
                    break;
                }
                try
                {
                    foreach (Request request in RequestQueue.GetRequests())
                    {
                        if (m_stopping || !IsConnected)
                        {
                            break;
                        }
                        DispatchRequest(request);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("DisconnectedAgent: dispatching queued requests failed: " + ex);
                }
            }
        }

        private void OnRequestEnqueued(object sender, RequestEnqueuedEventArgs e)
        {
            m_wake.Set();
        }

        private void OnConnectionStatusChanged(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                m_wake.Set();
            }
        }

        private void MoveToDeadLetter(Request request)
        {
            RequestQueue.Remove(request);
            DeadLetterQueue.Remove(request);
            DeadLetterQueue.Enqueue(request);
        }

        private void OnDispatched(Request request, DispatchResult result, Exception exception)
        {
            EventHandler<RequestDispatchedEventArgs> handler = RequestDispatched;
            if (handler != null)
            {
                handler(this, new RequestDispatchedEventArgs(request, result, exception));
            }
        }

        private object CreateProxy(Request request, OfflineBehavior behavior)
        {
            if (behavior.ProxyFactoryType == null || !typeof(IProxyFactory).IsAssignableFrom(behavior.ProxyFactoryType))
            {
                throw new InvalidOperationException(string.Format(
                    "Request '{0}' has no ProxyFactoryType that implements IProxyFactory.", request.MethodName));
            }
            var factory = (IProxyFactory)Activator.CreateInstance(behavior.ProxyFactoryType);
            object proxy = factory.GetOnlineProxy(request, EndpointCatalog);
            if (proxy == null)
            {
                throw new InvalidOperationException(string.Format("{0} built no proxy for request '{1}'.", behavior.ProxyFactoryType.Name, request.MethodName));
            }
            return proxy;
        }

        /// <summary>
        /// The public method MethodName of the proxy class or one of its interfaces that takes the
        /// request's arguments.
        /// </summary>
        private static MethodInfo FindServiceMethod(Request request, object proxy)
        {
            object[] arguments = request.CallParameters ?? new object[0];
            var types = new List<Type>();
            if (request.OnlineProxyType != null)
            {
                types.Add(request.OnlineProxyType);
                types.AddRange(request.OnlineProxyType.GetInterfaces());
            }
            types.Add(proxy.GetType());
            types.AddRange(proxy.GetType().GetInterfaces());

            foreach (Type type in types)
            {
                if (!type.IsInstanceOfType(proxy))
                {
                    continue;
                }
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (method.Name == request.MethodName && Accepts(method.GetParameters(), arguments))
                    {
                        return method;
                    }
                }
            }
            throw new MissingMethodException(string.Format(
                "The proxy for endpoint '{0}' has no method '{1}' that takes {2} such argument(s).",
                request.Endpoint, request.MethodName, arguments.Length));
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] arguments)
        {
            if (parameters.Length != arguments.Length)
            {
                return false;
            }
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                if (type.IsByRef)
                {
                    return false;
                }
                if (arguments[i] == null
                    ? type.IsValueType && Nullable.GetUnderlyingType(type) == null
                    : !type.IsInstanceOfType(arguments[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static void CloseProxy(object proxy, bool failed)
        {
            var communication = proxy as ICommunicationObject;
            if (communication != null)
            {
                try
                {
                    if (failed || communication.State == CommunicationState.Faulted)
                    {
                        communication.Abort();
                    }
                    else
                    {
                        communication.Close();
                    }
                }
                catch (Exception)
                {
                    communication.Abort();
                }
                return;
            }

            var disposable = proxy as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        private static void CallReturnCallback(CommandCallback callback, Request request, object returnValue)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                MethodInfo method = callback.FindMethod(3);
                if (method != null)
                {
                    callback.Invoke(method, new object[] { request, request.CallParameters, returnValue });
                    return;
                }
                method = callback.FindMethod(2);
                if (method == null)
                {
                    throw new MissingMethodException(callback.TargetType.FullName, callback.TargetMethodName);
                }
                callback.Invoke(method, new object[] { request, request.CallParameters });
            }
            catch (Exception ex)
            {
                Trace.WriteLine("DisconnectedAgent: return callback of '" + request.MethodName + "' failed: " + ex);
            }
        }

        private static OnExceptionAction CallExceptionCallback(CommandCallback callback, Request request, Exception exception)
        {
            if (callback == null)
            {
                return OnExceptionAction.Retry;
            }
            try
            {
                MethodInfo method = callback.FindMethod(2);
                if (method == null)
                {
                    throw new MissingMethodException(callback.TargetType.FullName, callback.TargetMethodName);
                }
                object action = callback.Invoke(method, new object[] { request, exception });
                return action is OnExceptionAction ? (OnExceptionAction)action : OnExceptionAction.Retry;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("DisconnectedAgent: exception callback of '" + request.MethodName + "' failed: " + ex);
                return OnExceptionAction.Retry;
            }
        }
    }
}
