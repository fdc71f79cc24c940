/*
 * Serves sale receipts, payments, gift certificates and vouchers for the point-of-sale terminal by
 * wrapping calls to the remote SaleWS web service. Most search, count, sync and export methods
 * build the matching request object, send it through the proxy created in the constructor, and
 * return the response's @return value; any exception is logged and rethrown. Receipt and
 * gift-certificate saves are not sent here but handed to the sync upload service, while the Direct
 * methods post straight to the web service. Item lookups read the local entity database, and
 * inventory lookups go to the inventory service resolved in the constructor. Several calls first
 * write the terminal's channel from Config onto the search criteria.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.SyncUploadServices;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System;
using System.ServiceModel;
using System.Linq;
using WcfSaleService = BriviRen.WSProxy.WcfSaleService;

namespace BriviRen.Services.SaleServices
{
    public class CALDAVIOSaleService : ISSMSaleService
    {
        #region property
        /// <summary>
        /// Log
        /// </summary>
        protected Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter m_LogWriter = EnterpriseLibraryContainer.Current.GetInstance<Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter>();
        /// <summary>
        /// WSproxy service
        /// </summary>
        private WcfSaleService.SaleWS m_WSProxy;

        /// <summary>
        /// 库存service
        /// </summary>
        private ISSMInventoryService inventoryService;
        #endregion

        #region construction
        public CALDAVIOSaleService()
        {
            // Both lookups share one try. If creating the proxy throws, the exception is only
            // logged, the inventory service is never resolved, and both fields stay null for the
            // life of the instance.
            try
            {
                this.m_WSProxy = base.GetWsProxy<WcfSaleService.SaleWS>();
                this.inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("Cannot init web service proxy of SaleReceipt, exception ={0} ", ex.ToString()), "General", 4);
            }
        }
        #endregion


        #region save / udpate 管理
        /// <summary>
        /// addGiftCertificate 同步上传Gift信息
        /// </summary>
        /// <param name="giftCertificate"></param>
        /// <returns></returns>
        public override long addGiftCertificate(giftCertificateVO giftCertificate)
        {
            long ret = -1;
            // The gift certificate is not posted here; it goes to the sync upload service, and -1
            // is returned once that call returns, so callers get no server id from this path.
            // addGiftCertificateDirect posts immediately and returns the service's value.
            var syncService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>();
            syncService.AddGiftCertificate(giftCertificate);
            return ret;
        }

        /// <summary>
        /// addPayment 累计Payments
        /// </summary>
        /// <param name="payment"></param>
        /// <returns></returns>
        public override long addPayment(paymentVO payment)
        {
            return -1;
        }

        /// <summary>
        /// addSalesReceipt 累计 SaleReceipts
        /// </summary>
        /// <param name="salesReceipt"></param>
        /// <returns></returns>
        public override  long addSalesReceipt(saleReceiptVO salesReceipt)
        {
            long ret = -1;
            // The receipt goes to the sync upload service rather than the web service, and -1 is
            // returned once that call returns; addSalesReceiptDirect is the immediate path.
            var syncService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>();
            syncService.AddSalesReceipt(salesReceipt);
            return ret;
        }
        #endregion

        #region Search
        /// <summary>
        /// countSalesReceipt
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override long countSalesReceipt(saleReceiptSCO searchCriteria)
        {
            long ret = -1;
            try
            {
                WcfSaleService.countSalesReceipt operation = new WcfSaleService.countSalesReceipt();

                operation.searchCriteria = searchCriteria;
                // Limits the count to this terminal's channel, taken from Config, by writing it
                // onto the criteria before the request is sent.
                searchCriteria.channel = Framework.Config.GetInstance.Terminal.Channel;

                // On success ret holds the service's count; any failure is logged and rethrown, so
                // callers never see the initial -1.
                ret = m_WSProxy.countSalesReceipt(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::countSalesReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
            return ret;
        }

        public override paymentVO getPaymentByPaymentNumber(string paymentNumber)
        {
            return null;
        }

        /// <summary>
        /// getPaymentByReCeiptNumber
        /// </summary>
        /// <param name="receiptNumber"></param>
        /// <returns></returns>
        public override paymentVO[] getPaymentByReceiptNumber(string receiptNumber)
        {
            // Unlike the receipt searches that set the channel, the receipt number is sent as
            // given and the response array is returned as received.
            try
            {
                WcfSaleService.getPaymentByReCeiptNumber operation = new WcfSaleService.getPaymentByReCeiptNumber();
                operation.receiptNumber = receiptNumber;
                return m_WSProxy.getPaymentByReCeiptNumber(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::getPaymentByReceiptNumber, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        public override saleReceiptVO getSaleReceipt(long id)
        {
            return null;
        }
        public override saleReceiptVO getSaleReceiptByReceiptNumber(string receiptNumber)
        {
            return null;
        }
        /// <summary>
        /// searchSalesReceipt
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override saleReceiptInfoVO searchSalesReceipt(saleReceiptSCO searchCriteria)
        {
            // Sends the criteria without setting the channel, whereas searchSalesReceipts writes
            // it before using this same operation; callers who need a channel filter must set it
            // themselves here.
            try
            {
                WcfSaleService.searchSalesReceipt operation = new WcfSaleService.searchSalesReceipt();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.searchSalesReceipt(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchSalesReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        public override saleReceiptInfoVO searchSalesReceiptInfo(saleReceiptSCO searchCriteria)
        {
            // Follows the same pattern as searchSalesReceipt through the searchSalesReceiptInfo
            // operation, and leaves the channel as the caller set it.
            try
            {
                WcfSaleService.searchSalesReceiptInfo operation = new WcfSaleService.searchSalesReceiptInfo();

                operation.searchCriteria = searchCriteria;

                return this.m_WSProxy.searchSalesReceiptInfo(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchSalesReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        public override saleReceiptVO[] searchSalesReceipts(saleReceiptSCO searchCriteria)
        {
            try
            {
                // Reuses the searchSalesReceipt operation and unwraps only the receipts array from
                // the saleReceiptInfoVO it returns.
                WcfSaleService.searchSalesReceipt operation = new WcfSaleService.searchSalesReceipt();

                operation.searchCriteria = searchCriteria;
                searchCriteria.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;

                var receiptInfo = m_WSProxy.searchSalesReceipt(operation).@return;
                // A null response falls through to the return after the catch, so the caller gets
                // null rather than an empty array.
                if (receiptInfo !=null)
                {
                    return receiptInfo.saleReceiptVOs;
                }
                
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchSalesReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
            return null;
        }

        public override void updatePayment(paymentVO payment)
        {
        }

        public override void updateSalesReceipt(saleReceiptVO salesReceipt)
        {
        }
        /// <summary>
        /// searchSalesReceiptItem
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override saleReceiptItemVO[] searchSalesReceiptItem(saleReceiptSCO searchCriteria)
        {
            try
            {
                WcfSaleService.searchSalesReceiptItem operation = new WcfSaleService.searchSalesReceiptItem();

                // The channel comes from the terminal config, as in countSalesReceipt and the
                // export.
                searchCriteria.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;
                operation.searchCriteria = searchCriteria;

                return m_WSProxy.searchSalesReceiptItem(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchSalesReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        public override giftCertificateVO[] searchGiftCertificateForClosing(giftCertificateSCO searchCriteria)
        {
            // The three ForClosing searches pass the criteria through without setting a channel
            // and return the service arrays directly.
            try
            {
                WcfSaleService.searchGiftCertificateForClosing operation = new WcfSaleService.searchGiftCertificateForClosing();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.searchGiftCertificateForClosing(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchGiftCertificateForClosing, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        public override paymentVO[] searchPaymentForClosing(paymentSCO searchCriteria)
        {
            try
            {
                WcfSaleService.searchPaymentForClosing operation = new WcfSaleService.searchPaymentForClosing();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.searchPaymentForClosing(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchPaymentForClosing, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        public override saleReceiptVO[] searchSalesReceiptForClosing(saleReceiptSCO searchCriteria)
        {
            try
            {
                WcfSaleService.searchSalesReceiptForClosing operation = new WcfSaleService.searchSalesReceiptForClosing();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.searchSalesReceiptForClosing(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::searchSalesReceiptForClosing, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }
        #endregion

        #region 同步数据

        /// <summary>
        /// SyncSaleReceipt
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override saleReceiptVO[] syncSaleReceipt(saleReceiptSCO searchCriteria)
        {
            // The three sync methods forward the criteria without adding the channel.
            try
            {
                WcfSaleService.syncSaleReceipt operation = new WcfSaleService.syncSaleReceipt();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.syncSaleReceipt(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::syncSaleReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }
        /// <summary>
        /// SyncPayment
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override paymentVO[] syncPayment(saleReceiptSCO searchCriteria)
        {
            try
            {
                WcfSaleService.syncPayment operation = new WcfSaleService.syncPayment();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.syncPayment(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::syncPayment, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }
        /// <summary>
        /// SyncGiftCertificate
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override giftCertificateVO[] syncGiftCertificate(saleReceiptSCO searchCriteria)
        {
            try
            {
                WcfSaleService.syncGiftCertificate operation = new WcfSaleService.syncGiftCertificate();

                operation.searchCriteria = searchCriteria;

                return m_WSProxy.syncGiftCertificate(operation).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::syncGiftCertificate, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }

        #endregion

        #region 导出File
        /// <summary>
        /// 导出File
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override dataFile SearchSalesReceiptItemForExport(saleReceiptSCO searchCriteria)
        {
            try
            {
                // Writes the channel first, then builds the request through its constructor
                // instead of setting searchCriteria. The dataFile is returned as the service
                // produced it.
                searchCriteria.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;
                return m_WSProxy.searchSalesReceiptItemForExport(new WcfSaleService.searchSalesReceiptItemForExport(searchCriteria)).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::SearchSalesReceiptItemForExport, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
        }
        #endregion

        #region 上传数据
        public override long addSalesReceiptDirect(saleReceiptVO salesReceipt)
        {
            // Posts straight to the web service, bypassing the sync upload service used by
            // addSalesReceipt. There is no try/catch, so failures reach the caller without being
            // logged, and the returned long is whatever the service sends back.
            WcfSaleService.addSalesReceipt operation = new WcfSaleService.addSalesReceipt(salesReceipt);
            return m_WSProxy.addSalesReceipt(operation).@return;
        }

        public override long addPaymentDirect(paymentVO payment)
        {
            // Posts the payment directly with the same pattern and no logging.
            WcfSaleService.addPayment operation = new WcfSaleService.addPayment(payment);
            return m_WSProxy.addPayment(operation).@return;
        }

        public override long addGiftCertificateDirect(giftCertificateVO giftCertificate)
        {
            // Posts the gift certificate directly with the same pattern and no logging.
            WcfSaleService.addGiftCertificate operation = new WcfSaleService.addGiftCertificate(giftCertificate);
            return m_WSProxy.addGiftCertificate(operation).@return;
        }
        #endregion

        public override itemVO DoSearchItem(string code)
        {
            itemVO item = null;
            // Reads the local entity database, not the web service; the using block disposes the
            // context.
            using (RmsEntities entities = Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Matches the code against either the UPC or the SKU, so a scanned barcode and a
                // typed SKU both resolve. When several rows match, FirstOrDefault keeps the first
                // row the database returns, and no match gives null. A null volume becomes 0 in
                // the result.
                item =  (from i in entities.item_tbl
                         where i.upc == code || i.sku == code 
                         select new itemVO
                         {
                             itemId = i.item_id,
                             sku = i.sku,
                             itemType = i.item_type,
                             description = i.description,
                             itemNameEn = i.item_name_en,
                             itemNameVn = i.item_name_vn,
                             imagePath1 = i.image_path_1,
                             brandCode = i.brand_code,
                             axeCode = i.axe_code,
                             franchiseCode = i.franchise_code,
                             categoryCode = i.category_code,
                             functionCode = i.function_code,
                             volume = i.volume.HasValue ? i.volume.Value : 0,
                             materialType = i.material_type
                         }).FirstOrDefault(); ;

            }
            // Runs after the context is disposed, on both a hit and a miss, to close the
            // framework's shared SQL connections.
            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();
            return item;
        }

        public override Services.InventoryServices.inventoryDetailVO DoSearchInventory(string l_strSKU, itemVO item)
        {

            // Starts from this store's ID in Config.
            string storeCode = Framework.Config.GetInstance.Store.ID;
            // A SKU such as "ABC/02" points at a sub-location: with store "S01" this sends SKU
            // "ABC" and store code "S01/02". Only the first two '/' parts are used, so "A/B/C"
            // becomes SKU "A" with store "S01/B".
            if (l_strSKU.Contains('/'))
            {
                storeCode = storeCode + '/' + l_strSKU.Split('/')[1];
                l_strSKU = l_strSKU.Split('/')[0];
            }
            // The lookup itself is done by the inventory service resolved in the constructor.
            return inventoryService.DoSearchInventory(l_strSKU, storeCode);
        }

        public override long countVoucherGift(voucherGiftSCO voucherGift)
        {
            long ret = -1;
            try
            {
              
                // Unlike countSalesReceipt, no channel is set on the voucher criteria. The count
                // is returned, or the exception is logged and rethrown.
                ret = m_WSProxy.countVoucherGift(new WcfSaleService.countVoucherGift(voucherGift)).@return;
            }
            catch (Exception ex)
            {
                m_LogWriter.Write(string.Format("CALDAVIOSaleService::countSalesReceipt, exception ={0} ", ex.ToString()), "General", 4);
                throw ex;
            }
            return ret;
        }

        public voucherGiftVO[] searchVoucher(voucherGiftSCO voucherGiftType)
        {
            // This method is not in the base contract and is not an override. It asks for a fresh
            // proxy instead of using m_WSProxy and casts it to SaleWSClient, which throws
            // InvalidCastException if the proxy is of another type. This path does no logging.
            SaleWSClient client = (SaleWSClient)this.GetWsProxy<SaleWS>();
            // Writing the channel limits the voucher search to this terminal's channel. The client
            // overload takes the criteria directly rather than a request wrapper.
            voucherGiftType.channel = Framework.Config.GetInstance.Terminal.Channel;
            return client.searchVoucherGift(voucherGiftType);
        }
    }
}
