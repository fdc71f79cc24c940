// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    public class RequestEnqueuedEventArgs : EventArgs
    {
        public RequestEnqueuedEventArgs(Request request)
        {
            Request = request;
        }

        public Request Request { get; private set; }
    }

    /// <summary>
    /// Outcome of one dispatch attempt.
    /// </summary>
    public enum DispatchResult
    {
        /// <summary>Not attempted: offline, or the connection costs more than the request's stamps.</summary>
        NotDispatched = 0,

        Succeeded = 1,

        /// <summary>The call failed; see the exception callback's OnExceptionAction.</summary>
        Failed = 2,

        /// <summary>The request expired and went to the dead-letter queue unsent.</summary>
        Expired = 3
    }

    public class RequestDispatchedEventArgs : EventArgs
    {
        public RequestDispatchedEventArgs(Request request, DispatchResult result, Exception exception)
        {
            Request = request;
            Result = result;
            Exception = exception;
        }

        public Request Request { get; private set; }

        public DispatchResult Result { get; private set; }

        /// <summary>The failure, when Result is Failed.</summary>
        public Exception Exception { get; private set; }
    }
}
