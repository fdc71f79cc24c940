// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// Requests waiting to be sent (or, as dead-letter queue, that could not be sent).
    /// </summary>
    public interface IRequestQueue
    {
        /// <summary>
        /// Adds the request and stamps its Behavior.QueuedDate if not set.
        /// </summary>
        void Enqueue(Request request);

        /// <summary>
        /// Removes the request with the same RequestId; false when there is none.
        /// </summary>
        bool Remove(Request request);

        /// <summary>
        /// A snapshot of the queued requests, oldest first.
        /// </summary>
        IList<Request> GetRequests();

        int GetCount();

        event EventHandler<RequestEnqueuedEventArgs> RequestEnqueued;
    }

    /// <summary>
    /// Thread-safe queue kept in memory (requests do not outlive the program).
    /// </summary>
    public class InMemoryRequestQueue : IRequestQueue
    {
        private readonly List<Request> m_requests = new List<Request>();

        public event EventHandler<RequestEnqueuedEventArgs> RequestEnqueued;

        public void Enqueue(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            if (request.Behavior == null)
            {
                throw new ArgumentException("The request has no OfflineBehavior.", "request");
            }

            lock (m_requests)
            {
                if (m_requests.Exists(r => r.RequestId == request.RequestId))
                {
                    throw new ArgumentException(string.Format("Request {0} is already queued.", request.RequestId), "request");
                }
                if (!request.Behavior.QueuedDate.HasValue)
                {
                    request.Behavior.QueuedDate = DateTime.Now;
                }
                m_requests.Add(request);
            }

            EventHandler<RequestEnqueuedEventArgs> handler = RequestEnqueued;
            if (handler != null)
            {
                handler(this, new RequestEnqueuedEventArgs(request));
            }
        }

        public bool Remove(Request request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            lock (m_requests)
            {
                return m_requests.RemoveAll(r => r.RequestId == request.RequestId) > 0;
            }
        }

        public IList<Request> GetRequests()
        {
            lock (m_requests)
            {
                return m_requests.ToArray();
            }
        }

        public int GetCount()
        {
            lock (m_requests)
            {
                return m_requests.Count;
            }
        }
    }
}
