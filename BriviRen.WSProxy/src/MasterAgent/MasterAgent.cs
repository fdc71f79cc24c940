/*
 * Queues terminal version, configuration and log-file uploads for the master data service on the
 * shared request queue, using WebServiceAgentBase defaults and MasterAgentCallback handlers named
 * by string. Each method returns as soon as its request is enqueued.
 */
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using System;
using System.ServiceModel;

namespace BriviRen.WSProxy.MasterAgent
{
    public class MasterAgent : WebServiceAgentBase
    {
        public MasterAgent(CALDAVIOCommonServicesProvider p_CommonServicesProvider) : base(p_CommonServicesProvider)
        {
        }

        protected override string Endpoint { get { return "MasterWS"; } }
        protected override Type OnlineProxyType
        { get { return typeof(BriviRen.WSProxy.WcfMasterDataService.MasterWSClient); } }

        protected override Type ProxyFactoryType
        { get { return typeof(WCFProxyFactory<BriviRen.WSProxy.WcfMasterDataService.MasterWS>); } }

        public void SendTerminalInfo(string pVersion, string pTerminal, string pDBVersion)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(MasterAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(MasterAgentCallback), "OnError");
            // Arguments are queued as terminal, version, DB version, not in this method's
            // parameter order; the service operation receives them positionally in the order
            // written here.
            this.EnqueueRequest("updateTerminalVersion", behavior, pTerminal, pVersion, pDBVersion);
        }

        public void SendConfigsSettingToServer(configVO[] configs)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(MasterAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(MasterAgentCallback), "OnError");
            // The cast matters: a configVO[] passed alone to a params object[] parameter would
            // itself be taken as the argument array, sending each config as a separate parameter,
            // whereas wrapped as one object the whole array goes as a single parameter.
            this.EnqueueRequest("saveConfigs", behavior, (object)configs);
        }

        public void UploadLogfile(dataFile pDataFile, string pCounterCode, string pTerminalCode)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            // OnSucceed is chosen so the uploadPosData result reaches the callback.
            behavior.ReturnCallback = new CommandCallback(typeof(MasterAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(MasterAgentCallback), "OnError");
            this.EnqueueRequest("uploadPosData", behavior, pDataFile, pCounterCode, pTerminalCode);
        }

    }
}
