/*
 * Queues customer, feedback, reward-history, earning-point and membership operations for the
 * customer web service instead of calling it directly. Each public method builds a fresh
 * OfflineBehavior from the base-class defaults, attaches CustomerAgentCallback handlers by method
 * name, and passes the service operation name and its arguments to EnqueueRequest, which stores a
 * Request on the shared request queue. The overridden properties tell that Request which
 * configured endpoint and proxy types to use when the queue dispatches it. The request id from
 * EnqueueRequest is discarded, so callers learn of success or failure only through the callback
 * class.
 */
using System;
using BriviRen.Framework;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.DisconnectedAgent;
using System.ServiceModel.Channels;

namespace BriviRen.WSProxy.CustomerAgent
{
    public class CustomerAgent : WebServiceAgentBase
    {
        /// <summary>
        /// The provider's RequestManager must already expose its RequestQueue, because the base
        /// constructor reads that queue once and reuses it for every later enqueue.
        /// </summary>
        public CustomerAgent(CALDAVIOCommonServicesProvider p_CommonServicesProvider) : base(p_CommonServicesProvider)
        {
        }

        /// <summary>
        /// Must match an endpoint name in the service configuration; CreateRequest copies it onto
        /// each Request.
        /// </summary>
        protected override string Endpoint { get { return "CustomerWS"; } }
        protected override Type OnlineProxyType
        { get { return typeof(BriviRen.WSProxy.WcfCustomerService.CustomerWSClient); } }

        /// <summary>
        /// Reaches the queue through OfflineBehavior.ProxyFactoryType, while OnlineProxyType is set
        /// on the Request itself.
        /// </summary>
        protected override Type ProxyFactoryType
        { get { return typeof(WCFProxyFactory<BriviRen.WSProxy.WcfCustomerService.CustomerWS>); } }

        public void AddCustomer(customerVO p_CustomerVO)
        {
            // A new behavior per call keeps the callbacks set below from affecting other requests;
            // it carries MaxRetries 1, Stamps 1 and an expiry 24 hours out, e.g. queued at 09:00
            // it lapses at 09:00 the next day.
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            // Callbacks are named by type and method string, so renaming a method on
            // CustomerAgentCallback breaks dispatch without a compile error; OnSucceed is the form
            // that also receives a return value.
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            // The operation name must match the proxy's method name exactly, including case.
            this.EnqueueRequest("addCustomer", behavior, p_CustomerVO);
        }

        public void UpdateCustomer(customerVO p_CustomerVO)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            // OnSucceedReturnVoid is the callback form that receives no return value.
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("updateCustomer", behavior, p_CustomerVO);
        }

        public void AddOnTimeCustomer(onetimeCustomerVO p_CustomerVO)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("addOnetimeCustomer", behavior, p_CustomerVO);
        }

        public void AddRewardHistory(rewardHistoryVO rhWSVO)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("addRewardHistory", behavior, rhWSVO);
        }

        public void AddFeedbackCustomer(feedbackVO pFeedback)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("addFeedback", behavior, pFeedback);

        }

        public void UpdateFeedbackCustomer(feedbackVO pFeedback)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("updateFeedback", behavior, pFeedback);

        }

        /// <summary>
        /// The queued operation is adjustEarningPoint; only this string, not the C# method name,
        /// selects the service call.
        /// </summary>
        public void AdjustEarnigPointHistory(earningPointHistoryVO earningPointVO)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("adjustEarningPoint", behavior, earningPointVO);
        }

        public void UpdateCustomerMembershipLevel(string customerCode, string levelCode)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            // Both strings become CallParameters in this order, so they must line up with the
            // operation's parameter order.
            this.EnqueueRequest("updateCustomerMembershipLevel", behavior, customerCode, levelCode);

        }

        public void updateCustomerLoyaltyFlag(string customerCode, bool loyaltyFlag)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            // The bool is boxed into the params array and sent as the second positional argument.
            this.EnqueueRequest("updateCustomerLoyaltyFlag", behavior, customerCode, loyaltyFlag);
        }

        public void deleteMembershipHistory(string customerCode)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(CustomerAgentCallback), "OnError");
            this.EnqueueRequest("deleteMembershipHistory", behavior, customerCode);
        }
    }
}
