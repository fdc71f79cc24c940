/*
 * Builds and queues the printed bill for a sale receipt, and loads the lines and payments of a
 * receipt stored on this terminal. PrintReceipt is the main path. It reads loyalty data for the
 * customer and fills the Receipt, UsedVoucher, Payment, ReceiptDetail and RedeemVoucher tables of
 * one ReceiptSchema, then queues that schema with PrintingManager. Each lookup has an online form
 * used when the terminal's client type is Office, and a local-database form used otherwise. The
 * helpers catch and log their own errors and return null or false, so printing goes on with
 * whatever data they did return. The services are static fields resolved once from the container
 * and shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Entity;

using System.Linq;
using System.Windows;
using System.Windows.Data;

using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Views;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Logger = Microsoft.Practices.EnterpriseLibrary.Logging.Logger;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Utilities
{
    /// <summary>
    /// Lớp geneate ra dữ liêu và in bill
    /// </summary>
    public class PrintReceiptUtilities
    {
        #region Define Const
        /// <summary>
        /// Passed to the AddSalesReceipt payment helpers so they log through the same writer.
        /// </summary>
        private static LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        public static string PrinterPreview = "  ";
        #endregion

        #region Define Services
        /// <summary>
        /// These four services are resolved from the container once, when the class is first used,
        /// and every static method shares them.
        /// </summary>
        private static ISSMCustomerService CustomerServerService = CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
        private static ICustomerLocalService CustomerLocalService = CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();
        private static ISSMMasterDataService MasterServerService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
        /// <summary>
        /// Only GetVoucher uses this field; LoadSaleReceiptLocal resolves its own instance.
        /// </summary>
        private static ISaleLocalService SaleLocalService = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
        #endregion

        #region Methods

        /// <summary>
        /// Maps each staff code to "lastName firstName " (with a trailing space), using a search
        /// object with no filters set. It returns null when the service gives no array. If an
        /// exception is thrown, for example when Add meets a duplicate code, the dictionary keeps
        /// the entries added before the failure.
        /// </summary>
        public static Dictionary<string, string> GetFullListBAOnline()
        {
            Dictionary<string, string> results = null;
            try
            {
                IUserService userService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                BriviRen.WSProxy.WcfUserService.staffSCO scoStaff = new BriviRen.WSProxy.WcfUserService.staffSCO();
                BriviRen.WSProxy.WcfUserService.staffVO[] vos = userService.searchStaffBaseInfo(scoStaff);
                if (vos != null)
                {
                    results = new Dictionary<string, string>();
                    foreach (BriviRen.WSProxy.WcfUserService.staffVO vo in vos)
                    {
                        string strfullName = "";
                        strfullName += vo.lastName + " ";
                        strfullName += vo.firstName + " ";
                        results.Add(vo.Code, strfullName);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in GetFullListBAOnline() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return results;
        }

        /// <summary>
        /// Maps staff_code to "last_name first_name" for every row of the local staff_tbl. It
        /// returns null when the table is empty or the query fails. The Count() call and the
        /// foreach each run the query.
        /// </summary>
        public static Dictionary<string, string> GetFullListBALocal()
        {
            Dictionary<string, string> results = null;
            try
            {
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var QUERY = from it in entities.staff_tbl select it;
                    if (QUERY != null && QUERY.Count() > 0)
                    {
                        results = new Dictionary<string, string>();
                        foreach (staff_tbl staff in QUERY)
                        {
                            results.Add(staff.staff_code, staff.last_name + " " + staff.first_name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in GetFullListBALocal() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return results;
        }

        /// <summary>
        /// Lay ve Điểm tích luỹ Khách hàng khi khách hàng sử dụng Server
        /// </summary>
        /// <returns></returns>
        public static EarningPointVO GetEarningPointOfCustomerOnline(string CustomerCode, DateTime date)
        {
            EarningPointVO earningPoint = null;
            try
            {
                // Copies three point values from the server result into the local EarningPointVO.
                // It returns null if the call throws, and PrintReceipt then leaves the point
                // columns unset.
                BriviRen.WSProxy.WcfCustomerService.earningPointVO objEP = CustomerServerService.GetEarningPoint(CustomerCode, date);
                earningPoint = new EarningPointVO();
                earningPoint.TotalPoints = objEP.earningPoints;
                earningPoint.RemainPoints = objEP.totalPoints;
                earningPoint.RedeemPoints = objEP.usedPoints;
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in GetEarningPointOfCustomerLocal() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return earningPoint;
        }

        /// <summary>
        /// Lấy về điểm tích luỹ của KH khi CLient sử dụng CSDL local
        /// </summary>
        /// <returns></returns>
        public static EarningPointVO GetEarningPointOfCustomerLocal(string CustomerCode, DateTime date)
        {
            EarningPointVO earningPoint = null;
            try
            {
                // Errors are logged and null is returned, the same as on the online path.
                earningPoint = CustomerLocalService.GetEarningPoint(CustomerCode, date);
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in GetEarningPointOfCustomerLocal() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return earningPoint;
        }

        /// <summary>
        /// Kiem tra khách có phải là thành viên của Chương trình khách hàng đậc biệt hay không
        /// </summary>
        /// <returns></returns>
        public static Boolean CheckLoyaltyCustomerOnline(string pCustomerCode)
        {
            Boolean bresult = false;
            try
            {
                // Searches for customers that are not deleted and whose code equals pCustomerCode,
                // on page 1 with up to MAX_RECORD rows. Only the first match's loyaltyFlag is
                // used; no match or an error gives false.
                BriviRen.WSProxy.WcfCustomerService.customerSCO objSCO = new BriviRen.WSProxy.WcfCustomerService.customerSCO();
                objSCO.deleteFlag = false;
                objSCO.deleteFlagSpecified = true;
                objSCO.currentPage = 1;
                objSCO.maxResult = Constants.MAX_RECORD;
                BriviRen.WSProxy.WcfCustomerService.searchTextVO SearchTextObj = new BriviRen.WSProxy.WcfCustomerService.searchTextVO();
                SearchTextObj.eq = pCustomerCode;
                objSCO.customerCode = SearchTextObj;
                BriviRen.WSProxy.WcfCustomerService.customerVO[] vos = CustomerServerService.searchCustomers(objSCO);
                if (vos != null && vos.Length > 0)
                {
                    return vos[0].loyaltyFlag;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in CheckLoyaltyCustomerOnline() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return bresult;
        }

        /// <summary>
        /// Kiem tra khách có phải là thành viên của Chương trình khách hàng đậc biệt hay không
        /// </summary>
        /// <returns></returns>
        public static Boolean CheckLoyaltyCustomerLocal(string pCustomerCode)
        {
            Boolean bresult = false;
            try
            {
                // Builds the same search object as the online check, but runs it against the local
                // customer service.
                BriviRen.WSProxy.WcfCustomerService.customerSCO objSCO = new BriviRen.WSProxy.WcfCustomerService.customerSCO();
                objSCO.deleteFlag = false;
                objSCO.deleteFlagSpecified = true;
                objSCO.currentPage = 1;
                objSCO.maxResult = Constants.MAX_RECORD;
                BriviRen.WSProxy.WcfCustomerService.searchTextVO SearchTextObj = new BriviRen.WSProxy.WcfCustomerService.searchTextVO();
                SearchTextObj.eq = pCustomerCode;
                objSCO.customerCode = SearchTextObj;
                List<BriviRen.WSProxy.WcfCustomerService.customerVO> vos = CustomerLocalService.SearchCustomer(objSCO);
                if (vos != null && vos.Count > 0)
                {
                    return vos[0].loyaltyFlag;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in CheckLoyaltyCustomerLocal() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return bresult;
        }

        /// <summary>
        /// Fills the lines and payment lines of a receipt saved on this terminal from the local
        /// database, in the same shapes as the online path of DisplaySalesReceiptModel: a line's
        /// quantity is taken as a whole number, discount type 0 is a percent and 1 an amount, and
        /// only the first payment's details are listed. Errors are logged; lines read before the
        /// failure stay.
        /// </summary>
        public static void LoadSaleReceiptLocal(BriviRen.WSProxy.WcfSaleService.saleReceiptVO SaleReceiptInfo, ref ObservableCollection<ItemWrapper> ItemsSource, ref ObservableCollection<PaymentParam> PaymentList)
        {
            // The collections are created before the null-receipt check, so callers always get
            // non-null collections back through ref, even when there is nothing to load.
            if (ItemsSource == null)
                ItemsSource = new ObservableCollection<ItemWrapper>();
            if (PaymentList == null)
                PaymentList = new ObservableCollection<PaymentParam>();
            if (SaleReceiptInfo == null)
                return;
            try
            {
                ISaleLocalService saleLocalService = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
                var receipt = saleLocalService.GetSRByReceiptNumber(SaleReceiptInfo.receiptNumber);
                // A receipt found by number supplies the local id; otherwise the id already held
                // in the receipt VO is used.
                long saleReceiptId = receipt != null ? receipt.sale_receipt_id : SaleReceiptInfo.saleReceiptId;
                var details = saleLocalService.GetSaleItemsByReceiptNo(saleReceiptId);
                if (details != null)
                {
                    int sequence = 0;
                    foreach (var detail in details)
                    {
                        var itemWrapper = new ItemWrapper();
                        itemWrapper.SKU = detail.SKU;
                        itemWrapper.Upc = detail.UPC;
                        // Sequence numbers start at 1 and follow the order of the detail rows
                        // returned.
                        itemWrapper.Sequence = ++sequence;
                        itemWrapper.OrgPriceVND = detail.SalePriceVND;
                        itemWrapper.OrgPriceUSD = detail.SalePriceUSD;
                        itemWrapper.CostVND = detail.CostVND;
                        itemWrapper.CostUSD = detail.CostUSD;
                        itemWrapper.ListBA = detail.BACode;
                        itemWrapper.ItemName = detail.Description;
                        itemWrapper.SellPriceVND = detail.ChangePriceVND;
                        // The cast through long drops any fraction, so a stored quantity of 2.5
                        // becomes 2.
                        itemWrapper.Quantity = (decimal)(long)detail.Quantity;
                        // Any discount type other than 0 or 1 leaves both discount fields at their
                        // defaults.
                        if (detail.DiscountType == 0)
                        {
                            itemWrapper.DiscountPercent = detail.Discount;
                        }
                        else if (detail.DiscountType == 1)
                        {
                            itemWrapper.DiscountAmount = detail.Discount;
                        }
                        itemWrapper.Note = detail.Note;
                        ItemsSource.Add(itemWrapper);
                    }
                }

                // Payments are looked up by receipt number, while the lines were looked up by id.
                var payment = saleLocalService.GetPaymentListByReceiptNo(SaleReceiptInfo.receiptNumber);
                if (payment != null && payment.PaymentDetails != null)
                {
                    foreach (var paymentDetail in payment.PaymentDetails)
                    {
                        PaymentList.Add(new PaymentParam { Amount = paymentDetail.Amount, Description = "", Note = paymentDetail.PaymentDetail, PaymentTypeID = paymentDetail.PaymentTypeID });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in LoadSaleReceiptLocal() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Needs a non-null SaleReceiptInfo, because extraInfo is read before any check.
        /// ItemsSource must also be non-null, since it is summed and looped over. The user can
        /// cancel at the prompt, and a configured copy count of 0 skips everything else. The method
        /// fills the schema tables in this order: receipt header, used vouchers, payment totals,
        /// then item lines with redeemed vouchers. It then queues the print job.
        /// </summary>
        public static void PrintReceipt(BriviRen.WSProxy.WcfSaleService.saleReceiptVO SaleReceiptInfo, ObservableCollection<ItemWrapper> ItemsSource, ObservableCollection<PaymentParam> PaymentList)
        {
            SRExtraInfoModel srExtraInfoModel = null;
            if ((SaleReceiptInfo.extraInfo) != null)
            {
                // extraInfo is JSON; when it is present, its note replaces the receipt note
                // further down.
                srExtraInfoModel = Newtonsoft.Json.JsonConvert.DeserializeObject<SRExtraInfoModel>(SaleReceiptInfo.extraInfo);
            }

            // When the prompt is on, answering No returns before any data is read or anything is
            // queued.
            if (Config.GetInstance.POS.IsPromptForPrintReceipt)
            {
                LanguageDOM pLanguageDom = LanguageDOM.GetLanguageInstance(Application.Current.Resources["Language"] as XmlDataProvider);
                String pra1 = pLanguageDom.GetLanguageByTagName("MSG_POS_018"); //"Bạn có muốn in Hoá đơn"
                String str_Message_InfoCaption = pLanguageDom.GetLanguageByTagName("Message_InfoCaption");
                MessageBoxResult result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowMessage(pra1, str_Message_InfoCaption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No)
                {
                    return;
                }
            }

            // With 0 copies configured, nothing below runs and no job is queued.
            uint numberOfCopy = Config.GetInstance.POS.NumberOfBill;
            if (numberOfCopy > 0)
            {

                Boolean IsLoyaltyCustomer = false;
                EarningPointVO EarningPointInfo = null;
                //Xem đây có phải là thành viên KH hay ko
                if (SaleReceiptInfo.customerType == 0)
                {
                    if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                    {
                        EarningPointInfo = GetEarningPointOfCustomerOnline(SaleReceiptInfo.customerCode, SaleReceiptInfo.createDate);
                        IsLoyaltyCustomer = CheckLoyaltyCustomerOnline(SaleReceiptInfo.customerCode);
                    }
                    else
                    {
                        EarningPointInfo = GetEarningPointOfCustomerLocal(SaleReceiptInfo.customerCode, SaleReceiptInfo.createDate);
                        IsLoyaltyCustomer = CheckLoyaltyCustomerLocal(SaleReceiptInfo.customerCode);
                    }
                }
                else
                {
                    IsLoyaltyCustomer = false;
                }

                ReceiptSchema receiver = new ReceiptSchema();
                #region Thong tin hoa don
                // The header row is kept in newReceiptBill after it is added to the table, so the
                // later RedeemValue write still reaches the row in the table.
                DataRow newReceiptBill = receiver.Tables["Receipt"].NewRow();
                if ((EarningPointInfo) != null)
                {
                    newReceiptBill["EarningPoints"] = EarningPointInfo.TotalPoints;
                    newReceiptBill["UsedPoints"] = EarningPointInfo.RedeemPoints;
                }
                newReceiptBill["LoyaltyFlag"] = IsLoyaltyCustomer;

                newReceiptBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                newReceiptBill["StoreCode"] = SaleReceiptInfo.storeCode;
                newReceiptBill["CustomerCode"] = SaleReceiptInfo.customerCode;
                newReceiptBill["CustomerName"] = SaleReceiptInfo.customerName;
                newReceiptBill["CustomerPhone"] = SaleReceiptInfo.customerPhone;
                newReceiptBill["Station"] = SaleReceiptInfo.terminalCode;
                newReceiptBill["CreatedDate"] = SaleReceiptInfo.createDate;
                // NumOfItem is the total quantity, not the line count: lines of 2 and 3 units give
                // 5.
                newReceiptBill["NumOfItem"] = ItemsSource.Sum(x => x.Quantity);
                newReceiptBill["CashierCode"] = SaleReceiptInfo.cashierCode;
                newReceiptBill["CashierName"] = SaleReceiptInfo.cashierName;
                // Whenever extraInfo was parsed, its NoteLimitPromotionInBill is used, even if
                // that value is empty, and the receipt's own note is ignored.
                if (srExtraInfoModel != null)
                {
                    newReceiptBill["Note"] = srExtraInfoModel.NoteLimitPromotionInBill;
                }
                else
                {
                    newReceiptBill["Note"] = SaleReceiptInfo.note;
                }
                newReceiptBill["Total"] = SaleReceiptInfo.total;
                newReceiptBill["Discount"] = SaleReceiptInfo.discount;
                newReceiptBill["SubTotal"] = SaleReceiptInfo.subTotal;
                // The code gets " - name" added only when a name is present. Cashier "C01" named
                // "An" gives "C01 - An", and with no name it stays "C01".
                newReceiptBill["CashierCodeName"] = SaleReceiptInfo.cashierCode;
                if ((!string.IsNullOrWhiteSpace(SaleReceiptInfo.cashierName)))
                {
                    newReceiptBill["CashierCodeName"] = newReceiptBill["CashierCodeName"]?.ToString() + " - " + SaleReceiptInfo.cashierName;
                }
                newReceiptBill["CustomerCodeName"] = SaleReceiptInfo.customerCode;
                if ((!string.IsNullOrWhiteSpace(SaleReceiptInfo.customerName)))
                {
                    newReceiptBill["CustomerCodeName"] = newReceiptBill["CustomerCodeName"]?.ToString() + " - " + SaleReceiptInfo.customerName;
                }
                // The suffix is added only when membershipInfo is non-empty and appears inside the
                // literal "VIP". For example, "VIP" adds " (VIP)".
                if ((!string.IsNullOrEmpty(SaleReceiptInfo.membershipInfo) && "VIP".Contains(SaleReceiptInfo.membershipInfo)))
                {
                    newReceiptBill["CustomerCodeName"] = newReceiptBill["CustomerCodeName"]?.ToString() + string.Format(" ({0})", SaleReceiptInfo.membershipInfo.ToUpper());
                }

                receiver.Tables["Receipt"].Rows.Add(newReceiptBill);
                #endregion

                #region Danh sach voucher da su dung
                // Used vouchers are payment details with type id 4. They come from the first entry
                // of the receipt VO's paymentList when that list has entries, and from PaymentList
                // only when it does not.
                if (SaleReceiptInfo.paymentList != null && SaleReceiptInfo.paymentList.Count() > 0)
                {
                    foreach (BriviRen.WSProxy.WcfSaleService.paymentDetailVO pm in SaleReceiptInfo.paymentList.FirstOrDefault().paymentDetailVOs)
                    {
                        if (pm.paymentTypeId == (byte)4)
                        {
                            DataRow newUsedVoucherBill = receiver.Tables["UsedVoucher"].NewRow();
                            newUsedVoucherBill["Amount"] = pm.amount;
                            newUsedVoucherBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                            newUsedVoucherBill["VoucherCode"] = pm.voucherGiftCode;
                            receiver.Tables["UsedVoucher"].Rows.Add(newUsedVoucherBill);
                        }
                    }

                }
                else if (PaymentList != null && PaymentList.Count() > 0)
                {
                    foreach (PaymentParam pm in PaymentList)
                    {
                        if (pm.PaymentTypeID == 4)
                        {
                            DataRow newUsedVoucherBill = receiver.Tables["UsedVoucher"].NewRow();
                            newUsedVoucherBill["Amount"] = pm.Amount;
                            newUsedVoucherBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                            newUsedVoucherBill["VoucherCode"] = pm.VoucherGiftCode;
                            receiver.Tables["UsedVoucher"].Rows.Add(newUsedVoucherBill);
                        }
                    }
                }
                #endregion

                #region Danh sach phuong thuc thanh toan
                // One Payment row is written for each known payment type whose summed amount in
                // PaymentList is not zero. The types come from the master-data server on Office
                // terminals and from the local payment_type_tbl otherwise.
                if (PaymentList != null && PaymentList.Count() > 0)
                {
                    List<PaymentParam> listPaymentWrapper = PaymentList.ToList();
                    if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                    {
                        BriviRen.WSProxy.WcfMasterDataService.paymentTypeSCO paymentTypeSCO = new BriviRen.WSProxy.WcfMasterDataService.paymentTypeSCO();
                        BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO[] paymentTypeVO = MasterServerService.SearchPaymentType(paymentTypeSCO);
                        if (paymentTypeVO != null)
                        {
                            foreach (BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO pt in paymentTypeVO)
                            {
                                // Types with a total of 0 get no row, so only the tenders actually
                                // used are printed.
                                decimal Amount = MivoLix.Views.AddSalesReceipt.GetAmountByType(pt.paymentTypeId, listPaymentWrapper);
                                if (Amount != 0)
                                {
                                    DataRow newPaymentBill = receiver.Tables["Payment"].NewRow();
                                    newPaymentBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                                    newPaymentBill["Amount"] = Amount;
                                    // The default label is the type name plus ":". A non-empty
                                    // text from GetPaymentTypeText replaces it. A non-empty detail
                                    // text also adds the detail label and the detail amounts.
                                    newPaymentBill["PaymentName"] = pt.paymentTypeName + ":";
                                    String detailPayemnt = "";
                                    String strPayment = "";
                                    MivoLix.Views.AddSalesReceipt.GetPaymentTypeText(pt.paymentTypeId, ref strPayment, ref detailPayemnt, logWriter);
                                    if (!string.IsNullOrWhiteSpace(strPayment))
                                    {
                                        newPaymentBill["PaymentName"] = strPayment;
                                    }
                                    if (!string.IsNullOrWhiteSpace(detailPayemnt))
                                    {
                                        newPaymentBill["PaymentNameDetail"] = detailPayemnt;
                                        newPaymentBill["PaymentDetail"] = MivoLix.Views.AddSalesReceipt.GetAmountByTypeDetail(pt.paymentTypeId, listPaymentWrapper, logWriter);
                                    }
                                    receiver.Tables["Payment"].Rows.Add(newPaymentBill);
                                }
                            }
                        }
                    }
                    else
                    {
                        using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                        {
                            try
                            {
                                // Errors while reading the local types are logged, and the payment
                                // rows written before the error are kept.
                                var QUERY = from pt in entities.payment_type_tbl select pt;
                                if (QUERY != null)
                                {
                                    foreach (payment_type_tbl pt in QUERY)
                                    {
                                        decimal Amount = MivoLix.Views.AddSalesReceipt.GetAmountByType(pt.payment_type_id, listPaymentWrapper);
                                        if (Amount != 0)
                                        {
                                            DataRow newPaymentBill = receiver.Tables["Payment"].NewRow();
                                            newPaymentBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                                            newPaymentBill["Amount"] = Amount;
                                            newPaymentBill["PaymentName"] = pt.payment_type_name + ":";
                                            String detailPayemnt = "";
                                            String strPayment = "";
                                            MivoLix.Views.AddSalesReceipt.GetPaymentTypeText(pt.payment_type_id, ref strPayment, ref detailPayemnt, logWriter);
                                            if (!string.IsNullOrWhiteSpace(strPayment))
                                            {
                                                newPaymentBill["PaymentName"] = strPayment;
                                            }
                                            if (!string.IsNullOrWhiteSpace(detailPayemnt))
                                            {
                                                newPaymentBill["PaymentNameDetail"] = detailPayemnt;
                                                newPaymentBill["PaymentDetail"] = MivoLix.Views.AddSalesReceipt.GetAmountByTypeDetail(pt.payment_type_id, listPaymentWrapper, logWriter);
                                            }
                                            receiver.Tables["Payment"].Rows.Add(newPaymentBill);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(String.Format("An exception in PrintReceipt when load payment_type_tbl local {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                            // The shared SQL connections are closed after the local query, whether
                            // it succeeded or not, and before the entities are disposed.
                            BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();

                        }
                    }
                }
                else
                {
                    // With no payments, the Payment table still gets one row, holding only the
                    // receipt number.
                    DataRow newPaymentBill = receiver.Tables["Payment"].NewRow();
                    newPaymentBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                    receiver.Tables["Payment"].Rows.Add(newPaymentBill);
                }
                #endregion

                // The full staff map is loaded once per print; objstaffdetail keeps the names
                // already used in this bill.
                Dictionary<string, string> objstaff_cache = null;
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    objstaff_cache = GetFullListBAOnline();
                }
                else
                {
                    objstaff_cache = GetFullListBALocal();
                }
                Dictionary<string, string> objstaffdetail = new Dictionary<string, string>();
                #region Thong tin chi tiet hoa don

                //nếu la Local thi phai lấy RedeemValue
                int iSequence = 1;
                // Only Counter terminals fill RedeemValue, taken from the first local
                // point-history entry of type 3 for this receipt.
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    List<BriviRen.WSProxy.WcfCustomerService.earningPointHistoryVO> redemptionPointHistories = CustomerLocalService.GetEarningPointHistory(SaleReceiptInfo.receiptNumber, (sbyte)3);
                    if (redemptionPointHistories.Count > 0)
                    {
                        newReceiptBill["RedeemValue"] = redemptionPointHistories.FirstOrDefault().value;
                    }
                }

                foreach (BriviRen.Common.PoS.ItemWrapper itemWapper in ItemsSource)
                {

                    DataRow newReceiptBillDetail = receiver.Tables["ReceiptDetail"].NewRow();
                    newReceiptBillDetail["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                    newReceiptBillDetail["Sequence"] = iSequence;
                    newReceiptBillDetail["Quantity"] = itemWapper.Quantity;
                    newReceiptBillDetail["SKU"] = itemWapper.SKU;
                    newReceiptBillDetail["UPC"] = itemWapper.Upc;
                    newReceiptBillDetail["ItemName"] = itemWapper.ItemName;
                    newReceiptBillDetail["Price"] = itemWapper.DiscountPrice;
                    newReceiptBillDetail["OriginalPrice"] = itemWapper.SellPriceVND;
                    newReceiptBillDetail["Note"] = itemWapper.Note;
                    // For the free-voucher SKU, the line's Note holds voucher codes separated by
                    // commas. Each code becomes one RedeemVoucher row. Its validity dates are
                    // filled only when GetVoucher finds the voucher, which happens only on
                    // non-Office terminals.
                    if ((Constants.PREFIX_FREE_VOUCHER.Equals(itemWapper.SKU)))
                    {
                        string[] voucherNoList = itemWapper.Note.Split(',');
                        foreach (string voucherNo in voucherNoList)
                        {
                            DataRow newVoucherBill = receiver.Tables["RedeemVoucher"].NewRow();
                            newVoucherBill["ReceiptNumber"] = SaleReceiptInfo.receiptNumber;
                            newVoucherBill["VoucherCode"] = voucherNo;

                            VoucherGiftVO Voucher = GetVoucher(voucherNo);
                            if (Voucher != null)
                                newVoucherBill["ValidTo"] = Voucher.ValidTo.ToString("dd'/'MM'/'yyyy");
                            if (Voucher != null && Voucher.ValidFrom != null)
                            {
                                newVoucherBill["ValidFrom"] = ((DateTime)Voucher.ValidFrom).ToString("dd'/'MM'/'yyyy");
                            }
                            receiver.Tables["RedeemVoucher"].Rows.Add(newVoucherBill);
                        }
                    }
                    //Xử lý ListBA
                    string listBAName = "";
                    string listBACode = itemWapper.ListBA;

                    if (!string.IsNullOrEmpty(listBACode))
                    {
                        // The BA codes are split on commas, dropping empty pieces, and spaces are
                        // removed from each code. For example, "A1, B2" looks up "A1" and "B2",
                        // and the names are joined as "Name1;Name2;".
                        string[] BaCodes = listBACode.Split(new string[] { ",", }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (BaCodes != null)
                        {
                            foreach (string etp in BaCodes)
                            {
                                string itp = etp.Replace(" ", "");
                                if (objstaffdetail.ContainsKey(itp))
                                {
                                    listBAName += objstaffdetail[itp] + ";";
                                }
                                else
                                {
                                    string strFullName = "";
                                    try
                                    {
                                        if (objstaff_cache != null)
                                        {
                                            // A code that is not in the cache throws
                                            // KeyNotFoundException here. The catch logs it, and
                                            // that code is left out of the name list.
                                            strFullName = objstaff_cache[itp];
                                            objstaffdetail.Add(itp, strFullName);
                                            listBAName += objstaffdetail[itp] + ";";
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Write(String.Format("An BaCode not exits in database {0}  \n {1} \n{2}", etp, ex.Message, ex.StackTrace), "General");
                                    }
                                }
                            }
                        }
                    }
                    newReceiptBillDetail["BACodeName"] = listBAName;
                    //Xét chiết khấu Theo số tiền hay %
                    if (itemWapper.DiscountAmount > 0)
                    {
                        newReceiptBillDetail["Discount"] = itemWapper.DiscountAmount;
                        newReceiptBillDetail["DiscountName"] = "";
                        newReceiptBillDetail["DiscountAmount"] = itemWapper.DiscountAmount * itemWapper.Quantity;
                    }
                    else if (itemWapper.DiscountPercent > 0)
                    {
                        newReceiptBillDetail["Discount"] = itemWapper.DiscountPercent;
                        newReceiptBillDetail["DiscountName"] = "%";
                        newReceiptBillDetail["DiscountAmount"] = itemWapper.SellPriceVND * itemWapper.DiscountPercent / 100 * itemWapper.Quantity;
                    }
                    newReceiptBillDetail["Amount"] = itemWapper.Amount;
                    receiver.Tables["ReceiptDetail"].Rows.Add(newReceiptBillDetail);
                    iSequence++;
                }
                #endregion

                #region In Bill
                // With no receipt printer name set, one job carrying the copy count is queued.
                // With a name set, one job is queued per copy.
                String receiptName = PrinterSetupModel.GetPrinterName("receiptPrinter");
                if (string.IsNullOrEmpty(receiptName) || string.IsNullOrWhiteSpace(receiptName))
                {
                    PrintingManager.GetInstance.EnQueue(new ContextObject("ReceptionReport", receiver, numberOfCopy, receiptName));
                }
                else
                {
                    for (int i = 0; i < numberOfCopy; i++)
                    {
                        PrintingManager.GetInstance.EnQueue(new ContextObject("ReceptionReport", receiver, numberOfCopy, receiptName));
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Returns null on Office terminals without any lookup; otherwise it reads the voucher from
        /// the local sale service.
        /// </summary>
        private static VoucherGiftVO GetVoucher(String voucherCode)
        {
            VoucherGiftVO result = null;
            if (Config.GetInstance.Terminal.ClientType != ClientType.Office)
                result = SaleLocalService.GetVoucher(voucherCode);
            return result;
        }
        #endregion

    }
}
