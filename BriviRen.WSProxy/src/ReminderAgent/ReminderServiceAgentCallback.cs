using System;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using BriviRen.Framework;
using System.ServiceModel;
using BriviRen.WSProxy.WcfReminderService;
using BriviRen.WSProxy.DisconnectedAgent;

namespace BriviRen.WSProxy.ReminderAgent
{
    /// <summary>
    /// Logs outcomes of reminder-service requests through the static Logger; errors always ask for
    /// a retry.
    /// </summary>
    public class ReminderServiceAgentCallback : AgentCallbackBase
    {
        /// <summary>
        /// Called when a request with no return value is successful
        /// </summary>
        /// <param name="request">Request that was successfully processed</param>
        /// <param name="parameters">Parameters used</param>	
        public override void OnSucceedReturnVoid(Request request, object[] parameters)
        {
            this.OnSucceed(request, parameters, null);
        }

        /// <summary>
        /// Called when a request is successfully processed with a return type - return type will always be cast to an array
        /// </summary>
        /// <param name="request">Request that was successful</param>
        /// <param name="parameters">Parameters used to process request</param>
        /// <param name="returnValue">Return value of processing the request</param>
        public override void OnSucceed(Request request, object[] parameters, object returnValue)
        {
            // Logging failures are caught here so a success callback never throws.
            try
            {
                string methodName = "";
                // Nothing is logged on success when request is null.
                if (request != null)
                {
                    methodName = request.MethodName;
                    Logger.Write(string.Format(" ReminderServiceAgentCallback successful, method name {0}", methodName), "General");
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format(" ReminderServiceAgentCallback error {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Called to process an exception.  Return an OnExceptionAction to specify exception behavior.
        /// </summary>
        /// <param name="request">Request being processed when exception occurred</param>
        /// <param name="ex">Exception that occurred - webservice exceptions are type FaultException</param>
        public override OnExceptionAction OnError(Request request, Exception ex)
        {
            var bizExcept = ex as FaultException<BusinessException>;
            string errorDesc = ex.ToString();
            // The translated business error text is computed but not used in the log line below.
            if (bizExcept != null)
                errorDesc = WSErrorCode.TranslateErrorCode(bizExcept.Detail.errorCode);

            // Every error is retried, including business faults.
            var returnResult =
                OnExceptionAction.Retry;

            Logger.Write(string.Format(" ReminderServiceAgentCallback  OnError, method name [{0}\n{1}", ex.Message, ex.StackTrace), "General");
            return returnResult;
        }
    }
}
