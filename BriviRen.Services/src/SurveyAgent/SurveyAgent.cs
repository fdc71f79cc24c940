/*
 * Queues survey results for upload through the disconnected agent base instead of calling the
 * service directly. Endpoint, OnlineProxyType and ProxyFactoryType give the base the endpoint
 * name, the proxy type and the factory type it uses. AddSurveyResult takes the default behavior,
 * attaches success and error callbacks, then enqueues the request with the survey object as its
 * only parameter. Exceptions raised while queuing go to the "General" exception policy, and this
 * method does not rethrow them itself.
 */
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using BriviRen.Framework;
using BriviRen.WSProxy;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Diagnostics;
using BriviRen.WSProxy.WcfSurveyService;

namespace BriviRen.Services.SurveyAgent
{
    public class SurveyAgent : WebServiceAgentBase
    {
        #region Constructor

        public SurveyAgent(CALDAVIOCommonServicesProvider p_CommonServicesProvider) : base(p_CommonServicesProvider)
        {
        }

        #endregion // Constructor

        #region implement abstract function
        protected override string Endpoint { get { return "SurveyWS"; } }

        protected override Type OnlineProxyType { get { return typeof(SurveyWSClient); } }

        protected override Type ProxyFactoryType { get { return typeof(WCFProxyFactory<SurveyWS>); } }

        #endregion implement abstract function

        public void AddSurveyResult(surveyResultVO surveyObj)
        {
            LogUtil.WriteLog("Begin AddSurveyResult", LogCategory.General, TraceEventType.Information);

            try
            {
                var offlineBehavior = this.GetAgentDefaultBehavior();
                // Callbacks are named by type and method-name string, so these strings must match
                // the method names on SurveyAgentCallBack.
                offlineBehavior.ReturnCallback = new CommandCallback(typeof(SurveyAgentCallBack), "OnSucceed");
                offlineBehavior.ExceptionCallback = new CommandCallback(typeof(SurveyAgentCallBack), "OnError");

                var parameters = new object[] { surveyObj };

                // The survey object is only queued here; its outcome arrives later through the
                // callbacks set above.
                this.EnqueueRequest("addSurveyResult", offlineBehavior, parameters);

                LogUtil.WriteLog("End AddSurveyResult", LogCategory.General, TraceEventType.Information);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
        }

    }
}
