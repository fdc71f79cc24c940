/*
 * Declares the abstract contract that sale services build on top of ISSMBussinessService. It
 * covers saving, counting, finding and updating receipts and payments, closing-time searches, sync
 * pulls, direct uploads, receipt item export, and item and inventory lookups. CALDAVIOSaleService
 * implements it and decides per method whether a record is queued for sync or sent at once.
 */
using BriviRen.Security;
using BriviRen.WSProxy.WcfSaleService;

namespace BriviRen.Services.SaleServices
{
    /// <summary>
    /// 销售服务接口定义
    /// </summary>
    public abstract class ISSMSaleService : ISSMBussinessService
    {
        #region save / udpate 管理
        public abstract long addGiftCertificate(giftCertificateVO giftCertificate);
        public abstract long addPayment(paymentVO payment);

        public abstract long addSalesReceipt(saleReceiptVO salesReceipt);
        public abstract long countSalesReceipt(saleReceiptSCO searchCriteria);
        public abstract long countVoucherGift(voucherGiftSCO voucherGift);
        public abstract paymentVO getPaymentByPaymentNumber(string paymentNumber);
        public abstract paymentVO[] getPaymentByReceiptNumber(string receiptNumber);
        public abstract saleReceiptVO getSaleReceipt(long id);
        public abstract saleReceiptVO getSaleReceiptByReceiptNumber(string receiptNumber);
        public abstract saleReceiptInfoVO searchSalesReceipt(saleReceiptSCO searchCriteria);

        public abstract saleReceiptInfoVO searchSalesReceiptInfo(saleReceiptSCO searchCriteria);
        public abstract saleReceiptVO[] searchSalesReceipts(saleReceiptSCO searchCriteria);
        public abstract saleReceiptItemVO[] searchSalesReceiptItem(saleReceiptSCO searchCriteria);
        public abstract void updatePayment(paymentVO payment);

        public abstract void updateSalesReceipt(saleReceiptVO salesReceipt);

        public abstract giftCertificateVO[] searchGiftCertificateForClosing(giftCertificateSCO searchCriteria);
        public abstract paymentVO[] searchPaymentForClosing(paymentSCO searchCriteria);
        public abstract saleReceiptVO[] searchSalesReceiptForClosing(saleReceiptSCO searchCriteria);
        #endregion 

        #region 同步数据
        /// <summary>
        /// All three sync pulls take sale receipt criteria, including the ones that return payments
        /// and gift certificates.
        /// </summary>
        public abstract saleReceiptVO[] syncSaleReceipt(saleReceiptSCO searchCriteria);
        public abstract paymentVO[] syncPayment(saleReceiptSCO searchCriteria);
        public abstract giftCertificateVO[] syncGiftCertificate(saleReceiptSCO searchCriteria);
        #endregion

        #region 上传数据
        /// <summary>
        /// In CALDAVIOSaleService these post straight to the web service, while addSalesReceipt and
        /// addGiftCertificate hand the record to the sync upload service.
        /// </summary>
        public abstract long addSalesReceiptDirect(saleReceiptVO salesReceipt);
        public abstract long addPaymentDirect(paymentVO payment);
        public abstract long addGiftCertificateDirect(giftCertificateVO giftCertificate);
        #endregion 

        #region 导出file
        public abstract dataFile SearchSalesReceiptItemForExport(saleReceiptSCO searchCriteria);
        #endregion 

        #region searchItemVO
        /// <summary>
        /// CALDAVIOSaleService matches this value against either the UPC or the SKU, whatever the
        /// parameter name says.
        /// </summary>
        public abstract itemVO DoSearchItem(string sku);

        /// <summary>
        /// The sku may carry a '/' suffix, which CALDAVIOSaleService moves onto the store code
        /// before the lookup.
        /// </summary>
        public abstract Services.InventoryServices.inventoryDetailVO DoSearchInventory(string sku, itemVO item);
        #endregion
    }
}
