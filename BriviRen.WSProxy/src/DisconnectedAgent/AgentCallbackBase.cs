using System;
using Microsoft.Practices.SmartClient.DisconnectedAgent;

namespace BriviRen.WSProxy.DisconnectedAgent
{
    /// <summary>
    ///  Base Agent Callback class each agent will derive from this one.
    /// </summary>
    public abstract class AgentCallbackBase
    {

        /// <summary>
        /// Called when a request is successfully processed with a return type - return type will always be cast to an array
        /// </summary>
        /// <param name="request">Request that was successful</param>
        /// <param name="parameters">Parameters used to process request</param>
        /// <param name="returnValue">Return value of processing the request</param>
        public abstract void OnSucceed(Request request, object[] parameters, object returnValue);

        /// <summary>
        /// Called when a request with no return value is successful
        /// </summary>
        /// <param name="request">Request that was successfully processed</param>
        /// <param name="parameters">Parameters used</param>	
        public abstract void OnSucceedReturnVoid(Request request, object[] parameters);

        /// <summary>
        /// Called to process an exception.  Return an OnExceptionAction to specify exception behavior.
        /// </summary>
        /// <param name="request">Request being processed when exception occurred</param>
        /// <param name="ex">Exception that occurred - webservice exceptions are type FaultException</param>
        public abstract OnExceptionAction OnError(Request request, Exception ex);
    }
}
