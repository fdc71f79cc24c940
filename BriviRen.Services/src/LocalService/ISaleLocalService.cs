/*
 * Declares, as an abstract class with only abstract members and no fields, the sale-side
 * operations that a local service subclass must supply. These cover recording a payment with its
 * details, looking up vouchers, gift cards and service cards, and reading items, types and payment
 * types. They also cover totals and counts, searching and counting sale receipts and purchase
 * history, saving a receipt, and reading a receipt's parts back by its number. The signatures mix
 * database entity types, local VO models and proxy types from two WCF services. Any state or call
 * order belongs to the subclasses.
 */
using BriviRen.Services.LocalService.Models;
using System.Collections.Generic;
using System.Xml;

namespace BriviRen.Services.LocalService
{
    using BriviRen.DBEntity;
    using System;

    public abstract class ISaleLocalService
    {
        /// <summary>
        /// The header and its detail rows come in one call, so a subclass receives the whole
        /// payment together; the meaning of the long result is left to the subclass.
        /// </summary>
        public abstract long AddPayment(payment_tbl Payment, payment_detail_tbl[] PaymentDetails);

        public abstract voucher_gift_tbl GetGiftCard(string CustomerID);

        public abstract voucher_gift_tbl[] GetListGiftCard(string CustomerID);

        /// <summary>
        /// errorCode is an out parameter, so every override must assign it on each path that
        /// returns normally, including when no voucher matches; isPayment is false when the caller
        /// omits it.
        /// </summary>
        public abstract voucher_gift_tbl GetVoucher(string voucherCode, out Int32 errorCode, bool isPayment = false);

        /// <summary>
        /// Follows GetVoucher's shape of an out errorCode and an optional isPayment flag.
        /// </summary>
        public abstract voucher_gift_tbl GetVoucherServiceCard(string voucherCode, out Int32 errorCode, bool isPayment = false);

        /// <summary>
        /// Same out errorCode and optional isPayment shape, but answers with a bool instead of an
        /// entity.
        /// </summary>
        public abstract bool CheckIsNormalVoucher(string voucherCode, out Int32 errorCode, bool isPayment = false);

        public abstract voucher_gift_tbl GetService(string CustomerID, string serviceCode);

        public abstract voucher_gift_tbl[] GetListService(string CustomerID, string serviceCode);

        public abstract ServiceDetailVO[] GetServiceInredient(string sku);

        public abstract item_tbl GetItemBySku(string sku);

        /// <summary>
        /// This method, SumAmountPurchasingHistory and CountPurchasingHistory take the
        /// customer-service saleReceiptSCO. That is a different type from the sale-service
        /// saleReceiptSCO used further down, despite the shared name, so one criteria object can't
        /// be passed to both groups.
        /// </summary>
        public abstract List<BriviRen.WSProxy.WcfCustomerService.purchasingHistoryItemVO> SearchPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO historyPurchasingSearch);

        public abstract decimal SumAmountPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO historyPurchasingSearch);

        public abstract long CountPurchasingHistory(BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO historyPurchasingSearch);

        public abstract type_tbl SearchType(string typeCode, string typeClass);

        /// <summary>
        /// Takes many codes and returns a single string.
        /// </summary>
        public abstract string MergeBACodeName(string[] baCodes);

        public abstract decimal GetTotalByPaymentTypeCurrentDay(int type, string note);

        public abstract decimal CountTotalTransactionCurrentDay();

        public abstract decimal GetTotalByPaymentTypeCurrentBA(int type, string BA, string note);

        public abstract decimal CountTotalTransactionCurrentBA(string ba);

        public abstract payment_type_tbl[] GetPaymentTypeList();

        public abstract credit_card_type_tbl[] GetCreditCardType();

        public abstract decimal GetQtyCurrentDay();

        public abstract decimal GetQtyCurrentBA(string BA);

        public abstract string GetPaymentTypeByReceiptNo(string receiptNo);

        /// <summary>
        /// Returns an XmlDocument, while GetPaymentListByReceiptNo further down returns a PaymentVO
        /// for the same receipt number.
        /// </summary>
        public abstract XmlDocument test_GetPaymentListByReceiptNo(string receiptNo);

        public abstract string GetTypeVoucherCodeString(string voucherCode);

        public abstract ReceiptVO[] GetReceiptByReceiptNumber(string receiptNumber);
        /// <summary>
        /// These calculation and search methods use the sale-service saleReceiptSCO, not the
        /// customer-service one.
        /// </summary>
        public abstract decimal CalculateAmount(BriviRen.WSProxy.WcfSaleService.saleReceiptSCO sco);
        public abstract Int32 CalculateTotalQuantity(BriviRen.WSProxy.WcfSaleService.saleReceiptSCO sco);
        /// <summary>
        /// int and Int32 are the same type, so this differs from CalculateTotalQuantity only in
        /// taking no criteria.
        /// </summary>
        public abstract int CalculateCurrentTotalQuantity();
        public abstract List<BriviRen.WSProxy.WcfSaleService.saleReceiptVO> SearchSaleReceipt(BriviRen.WSProxy.WcfSaleService.saleReceiptSCO SearchCriterions);

        public abstract long CountSaleReceipt(BriviRen.WSProxy.WcfSaleService.saleReceiptSCO SearchCriterions);

        public abstract Int64 CalculateTotalTransaction(BriviRen.WSProxy.WcfSaleService.saleReceiptSCO SearchCriterions);

        public abstract SaleReceiptVO GetSRVOByReceiptNumber(string receiptNumber);

        public abstract sale_receipt_tbl GetSRByReceiptNumber(string receiptNumber);

        /// <summary>
        /// The receipt status travels as its own argument, apart from srVO.
        /// </summary>
        public abstract string AddSaleReceipt(SaleReceiptVO srVO, int receiptStatus);

        public abstract decimal GetVolumeBySKU(string sku);

        /// <summary>
        /// This and the next three methods each take a local model and return a WCF proxy VO, from
        /// the sale service or the customer service.
        /// </summary>
        public abstract BriviRen.WSProxy.WcfSaleService.saleReceiptVO ConvertToSRWSVO(SaleReceiptVO srVO);

        public abstract BriviRen.WSProxy.WcfCustomerService.onetimeCustomerVO ConvertToOnetimeCustomerWSVO(OnetimeCustomerVO ocVO);

        public abstract BriviRen.WSProxy.WcfCustomerService.customerVO ConvertToCustomerWSVO(CustomerVO cusVO);

        public abstract BriviRen.WSProxy.WcfSaleService.rewardHistoryVO ConvertToRewardHistoryWSVO(RewardHistoryVO rhVO);

        public abstract BriviRen.Services.Models.BillInfoVO SearchSRInfo(BriviRen.WSProxy.WcfSaleService.saleReceiptSCO searchCriteria);

        public abstract List<string> GetAvaibleRewardNumber(string customerCode);
        /// <summary>
        /// This overloads GetVoucher by parameter list: a call with only a code binds here and gets
        /// a VoucherGiftVO, because the other overload needs an out argument.
        /// </summary>
        public abstract VoucherGiftVO GetVoucher(string voucherCode);
        public abstract TransactionVO[] GetTransactionListByReceiptNo(string receiptNumber);
        public abstract PaymentVO GetPaymentListByReceiptNo(string receiptNumber);
        public abstract EarningPointHistoryVO[] GetEarningByReceiptNo(string receiptNumber);
        public abstract PromotionAplliedVO[] GetPromoAppliedByReceiptNo(string receiptNumber);
        public abstract List<RewardHistoryVO> GetRewardByReceiptNo(string receiptNumber);
        /// <summary>
        /// Keyed by the long sale receipt id, unlike the neighbouring methods, which take the
        /// receipt number string.
        /// </summary>
        public abstract SaleReceiptDetailVO[] GetSaleItemsByReceiptNo(long saleReceiptId);
        public abstract VoucherGiftVO[] GetGiftServiceCardsByReceiptNo(string receiptNumber);
        public abstract decimal GetRedeemPointInCRMTime(string customerCode);

    }
}
