/*
 * Queues gift certificate, sales receipt and payment operations for the sale web service on the
 * shared request queue. Each method builds a fresh default OfflineBehavior, attaches
 * SaleReceiptAgentCallback handlers by method name and enqueues the operation with one value
 * object. That callback writes each success and failure to the General log category, translating
 * BusinessException fault codes through WSErrorCode, and returns Retry on errors.
 */
using System;
using Microsoft.Practices.SmartClient.DisconnectedAgent;
using BriviRen.WSProxy.WcfSaleService;
using System.ServiceModel;
using BriviRen.Framework;
using BriviRen.WSProxy.DisconnectedAgent;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
namespace BriviRen.WSProxy.SaleReceiptAgent
{
    public class SaleReceiptAgent : WebServiceAgentBase
    {
        public SaleReceiptAgent(CALDAVIOCommonServicesProvider p_CommonServicesProvider) : base(p_CommonServicesProvider)
        {
        }

        /// <summary>
        /// Endpoint configuration name copied onto every Request this agent creates.
        /// </summary>
        protected override string Endpoint { get { return "SaleWS"; } }

        protected override Type OnlineProxyType { get { return typeof(BriviRen.WSProxy.WcfSaleService.SaleWSClient); } }

        protected override Type ProxyFactoryType
        { get { return typeof(WCFProxyFactory<BriviRen.WSProxy.WcfSaleService.SaleWS>); } }

        public void AddGiftDeposit(giftCertificateVO giftCertificate)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            // The add methods use OnSucceed and the update uses OnSucceedReturnVoid; in the
            // callback both end in the same log line.
            behavior.ReturnCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnError");
            // The operation name differs from this method's name; only this string selects the
            // service call.
            this.EnqueueRequest("addGiftCertificate", behavior, giftCertificate);
        }

        public void AddSaleReceipt(saleReceiptVO salesReceipt)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnError");
            this.EnqueueRequest("addSalesReceipt", behavior, salesReceipt);
        }

        public void AddPayinPayout(paymentVO payment)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            behavior.ReturnCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnSucceed");
            behavior.ExceptionCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnError");
            // Payins and payouts both go through the single addPayment operation with a paymentVO.
            this.EnqueueRequest("addPayment", behavior, payment);
        }

        public void UpdatePayinPayout(paymentVO payment)
        {
            OfflineBehavior behavior = this.GetAgentDefaultBehavior();
            // OnSucceedReturnVoid forwards to OnSucceed with a null return value, so only the
            // method name is logged.
            behavior.ReturnCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnSucceedReturnVoid");
            behavior.ExceptionCallback = new CommandCallback(typeof(SaleReceiptAgentCallback), "OnError");
            this.EnqueueRequest("updatePayment", behavior, payment);
        }
    }
}
