/*
 * Handles the outcome of queued survey requests: a success is only logged, and an error is logged
 * and then retried. A void-returning success goes through OnSucceed with a null return value, so
 * both success paths log the same way.
 */
using BriviRen.WSProxy.DisconnectedAgent;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using System;
using BriviRen.Framework;
using System.Diagnostics;
using BriviRen.WSProxy.WcfSurveyService;
using System.ServiceModel;

namespace BriviRen.Services.SurveyAgent
{
    public class SurveyAgentCallBack : AgentCallbackBase
    {
        public override void OnSucceed(Microsoft.Practices.SmartClient.DisconnectedAgent.Request request, object[] parameters, object returnValue)
        {
            string MethodName = request?.MethodName;
            LogUtil.WriteLog("OnSucceed", LogCategory.General, TraceEventType.Information);
        }

        public override void OnSucceedReturnVoid(Request request, object[] parameters)
        {
            this.OnSucceed(request, parameters, null);
        }

        public override OnExceptionAction OnError(Request request, Exception ex)
        {
            // When the fault carries a BusinessException, the log shows the translated error code;
            // any other exception logs its full ToString text.
            FaultException<BusinessException> fex = ex as FaultException<BusinessException>;
            string errorInfo = ex.ToString();
            if (fex != null)
                errorInfo = WSErrorCode.TranslateErrorCode(fex.Detail.errorCode);
            LogUtil.WriteLog(string.Format(
                    "[POS] CustomerAgent, method name [{0}] threw exception [{1}]",
                    request.MethodName,
                    errorInfo), LogCategory.General, TraceEventType.Information);
            // Every error, business fault or not, asks the agent to retry the request.
            return OnExceptionAction.Retry;
        }
    }
}
