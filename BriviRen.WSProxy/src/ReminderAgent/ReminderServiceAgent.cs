/*
 * Queues reminder create, update, status-change and delete operations for the reminder web service
 * instead of calling it directly. Each method builds a fresh default OfflineBehavior, wires
 * ReminderServiceAgentCallback handlers by method name and enqueues the operation with its
 * arguments. That callback logs the method name of each success and returns
 * OnExceptionAction.Retry for every failure.
 */
using BriviRen.Framework;
using BriviRen.WSProxy.WcfReminderService;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using System;
using BriviRen.WSProxy.DisconnectedAgent;

namespace BriviRen.WSProxy.ReminderAgent
{
    public class ReminderServiceAgent : WebServiceAgentBase
    {
        public ReminderServiceAgent(CALDAVIOCommonServicesProvider p_CommonServicesProvider) : base(p_CommonServicesProvider)
        {
        }

        protected override string Endpoint { get { return "ReminderWS"; } }
        protected override Type OnlineProxyType
        { get { return typeof(BriviRen.WSProxy.WcfReminderService.ReminderWSClient); } }

        protected override Type ProxyFactoryType
        { get { return typeof(WCFProxyFactory<BriviRen.WSProxy.WcfReminderService.ReminderWS>); } }

        /// <summary>
        /// Send NEW Reminder to your db
        /// </summary>
        public void AddNewReminder(reminderVO pReminder)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            // OnSucceed lets the callback receive the addNewReminder result, though the shown
            // callback only logs the method name.
            behavior.ReturnCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnError");
            this.EnqueueRequest("addNewReminder", behavior, pReminder);
        }

        /// <summary>
        /// Send Update Value to your db
        /// </summary>
        public void UpdateStatusReminder(string reminderNumber, string reminderGroup, string reminderGroupValue, int status)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnError");
            // The four values are sent positionally in this order; status is boxed into the params
            // array as an int.
            this.EnqueueRequest("updateReminderStatus", behavior, reminderNumber, reminderGroup, reminderGroupValue, status);
        }

        /// <summary>
        /// Send Update Value to your db
        /// </summary>
        public void UpdateReminder(reminderVO pReminder)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnError");
            // Sends the whole reminder object, unlike UpdateStatusReminder, which sends separate
            // values.
            this.EnqueueRequest("updateReminder", behavior, pReminder);
        }

        /// <summary>
        /// Send Delete Value to your db
        /// </summary>
        public void DeleteReminder(string pReminderNumber)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(ReminderServiceAgentCallback), "OnError");
            // Only the reminder number is sent, as the single call parameter.
            this.EnqueueRequest("deleteReminder", behavior, pReminderNumber);
        }
    }
}
