using System;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using BriviRen.Framework;
using System.ServiceModel;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.DisconnectedAgent;

namespace BriviRen.WSProxy.SaleReceiptAgent
{
    /// <summary>
    /// Logs outcomes of sale-service requests; every error asks for a retry.
    /// </summary>
    public class SaleReceiptAgentCallback : AgentCallbackBase
    {
        /// <summary>
        /// Resolved from the container when the callback object is created.
        /// </summary>
        protected LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Called when a request with no return value is successful
        /// </summary>
        /// <param name="request">Request that was successfully processed</param>
        /// <param name="parameters">Parameters used</param>	
        public override void OnSucceedReturnVoid(Request request, object[] parameters)
        {
            // Reuses the logging path with no return value.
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
            // An empty method name is logged when the request is null.
            string methodName = "";
            if (request != null)
            {
                methodName = request.MethodName;
            }
            m_logWriter.Write(string.Format("[POS][DisconnectedAgent] SaleReceiptAgent successful, method name [{0}]", methodName),
                        "General", 3);
        }

        /// <summary>
        /// Called to process an exception.  Return an OnExceptionAction to specify exception behavior.
        /// </summary>
        /// <param name="request">Request being processed when exception occurred</param>
        /// <param name="ex">Exception that occurred - webservice exceptions are type FaultException</param>
        public override OnExceptionAction OnError(Request request, Exception ex)
        {
            // Business faults carry an error code that is translated into readable text; any other
            // exception is logged in full.
            var bizExcept = ex as FaultException<BusinessException>;
            string errorDesc = ex.ToString();
            if (bizExcept != null)
                errorDesc = WSErrorCode.TranslateErrorCode(bizExcept.Detail.errorCode);
            // Unlike OnSucceed, this assumes request is not null.
            m_logWriter.Write(string.Format("[POS][DisconnectedAgent] SaleReceiptAgent, method name [{0}] threw exception [{1}]", request.MethodName, errorDesc),
                     "General", 3);
            // Retry is always returned, including for business faults.
            return OnExceptionAction.Retry;
        }
    }
}
