/*
 * Prepares a sale receipt object for saving and copies its parts into database entity rows.
 * FillSaleReceiptInfo runs first. Depending on the receipt status, it assigns or keeps the receipt
 * number and resolves the customer code, creating a one-time or placeholder customer when needed.
 * It then stamps generated numbers and the receipt number onto promotions, points, rewards,
 * vouchers and payment, and calls FillTransactionInfo for stock movements and GenerateSaleHistory
 * for a history record. Order matters: later steps copy the receipt number and the resolved
 * customer code written by earlier ones. The convert methods then map each prepared object field
 * by field into a new entity row, and child rows are converted by their own methods.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.LocalService.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Transactions;

namespace BriviRen.Services.LocalService.Impl
{
    public partial class SaleLocalService : ISaleLocalService
    {
        /// <summary>
        /// Sex stored for a customer created at the counter without that information, as the
        /// customer screens store it when no sex is chosen.
        /// </summary>
        private const int SEX_NO_RECORD = -1;

        #region Private Method
        /// <summary>
        /// Fills generated numbers and related records into srObject in place; the receipt status
        /// picks the path. For status 2, the incoming ReceiptNumber is kept and the point and
        /// reward histories of OldReceiptNumber are loaded. For status 1, a new receipt number is
        /// generated and everything after it is skipped. Any other status, for example 0, gets a
        /// new number and the full preparation, including sale history.
        /// </summary>
        private void FillSaleReceiptInfo(SaleReceiptVO srObject, int receiptStatus)
        {
            // The store DB code is passed to every GenerateID call below and to
            // FillTransactionInfo, so all codes made for one receipt share it.
            string dbCode = Config.GetInstance.Store.DBCode;
            IMasterLocalService mService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            // Only status 2 skips this step, so for status 2 the caller must already have put the
            // receipt number on srObject; every later step copies it.
            if (receiptStatus != 2)
            {
                string id = mService.GenerateID("SR", dbCode, 13);
                srObject.ReceiptNumber = id;
                LogUtil.WriteLog(string.Format("Receipt number generate is : {0}", id),
                    LogCategory.General, TraceEventType.Verbose);
            }

            // The histories loaded here replace whatever the caller supplied. Because status 2 is
            // not 1, they then pass through the earning point and reward steps below, which give
            // them new numbers and the current receipt number.
            if (receiptStatus == 2)
            {
                LogUtil.WriteLog(string.Format("Check and generate negative earning point with bill return no : {0}",
                    srObject.ReceiptNumber),
                    LogCategory.General, TraceEventType.Verbose);
                IMembershipLocalService membershipService = CALDAVIOUnityContainer.Current.GetInstance<IMembershipLocalService>();

                // Looked up by OldReceiptNumber, not ReceiptNumber, so the old receipt's history
                // is what gets re-stamped for this one; the log line above calls these negative
                // entries.
                srObject.EarningPointHistories = membershipService.GetEarningPointHistoryByReceiptNumber(srObject.OldReceiptNumber, true);

                LogUtil.WriteLog(string.Format("Check and generate negative reward history with bill return no : {0}",
                    srObject.ReceiptNumber),
                    LogCategory.General, TraceEventType.Verbose);
                srObject.RewardHistories = membershipService.GetRewardHistoryByReceiptNumber(srObject.OldReceiptNumber, true);
            }

            //In case create temporary receipt => khong tao thong tin thanh toan
            if (receiptStatus != 1)
            {
                #region One time Customer Preparation
                // The four literal codes are compared case-sensitively, and calling Equals on a
                // literal returns false for a null CustomerCode instead of throwing. Any other
                // code, including lowercase "kvl", skips this block.
                if ("KVL".Equals(srObject.CustomerCode)
                    || "KHS".Equals(srObject.CustomerCode)
                    || "KVLC".Equals(srObject.CustomerCode)
                    || "KNN".Equals(srObject.CustomerCode))
                {
                    // The one-time customer code is generated once before the type branch. All
                    // four codes then share the same field setup and the same replacement of
                    // srObject.CustomerCode.
                    string ocCode = mService.GenerateID("OC", dbCode, 12);

                    OnetimeCustomerVO ocVO = new OnetimeCustomerVO();
                    ocVO.CustomerCode = ocCode;

                    // Each code maps to a fixed customer type and display last name: KVL gives 1,
                    // KNN gives 2, KHS gives 3 and KVLC gives 4.
                    if ("KVL".Equals(srObject.CustomerCode))
                    {
                        LogUtil.WriteLog("Add One time customer",
                            LogCategory.General, TraceEventType.Verbose);
                        ocVO.CustomerType = 1;
                        ocVO.LastName = "Khách Vãng Lai";
                    }
                    else if ("KHS".Equals(srObject.CustomerCode))
                    {
                        LogUtil.WriteLog("Add Whole sale customer",
                            LogCategory.General, TraceEventType.Verbose);
                        ocVO.CustomerType = 3;
                        ocVO.LastName = "Khách Hàng Sỉ";
                    }
                    else if ("KVLC".Equals(srObject.CustomerCode))
                    {
                        LogUtil.WriteLog("Add Old One time customer",
                            LogCategory.General, TraceEventType.Verbose);
                        ocVO.CustomerType = 4;
                        ocVO.LastName = "Khách Vãng Lai Cũ";
                    }
                    else if ("KNN".Equals(srObject.CustomerCode))
                    {
                        LogUtil.WriteLog("Add Foreign customer",
                           LogCategory.General, TraceEventType.Verbose);
                        ocVO.CustomerType = 2;
                        ocVO.LastName = "Khách Nước Ngoài";
                    }

                    // These fields are the same for every one-time customer; UpdateDate takes the
                    // receipt's CreateDate, so the new record is dated with the sale.
                    ocVO.Sex = SEX_NO_RECORD;
                    ocVO.Status = Constants.STATUS_ACTIVE;
                    ocVO.StoreCode = srObject.StoreCode;
                    ocVO.UpdateDate = srObject.CreateDate;

                    // The new one-time customer travels on the receipt object. The entity row is
                    // made later by convertToOnetimeCustomerTbl, not here.
                    srObject.OnetimeCustomer = ocVO;
                    //So sanh de gan type customer the nao => chi : vang lai hoac khong tra voi customer thuong
                    srObject.CustomerCode = ocCode;
                }
                #endregion

                #region Customer Preparation with prompt customer info of barcode = 000000000000
                // This check runs after the one-time block, so it tests whatever customer code
                // that block left behind. It creates a regular customer with a new code built from
                // the store's customer prefix.
                if (Constants.DEFAULT_CUSTOMER_DIGIT.Equals(srObject.CustomerCode))
                {
                    LogUtil.WriteLog("Add customer in case not prompt customer info of barcode",
                        LogCategory.General, TraceEventType.Verbose);
                    string cusPrefix = Config.GetInstance.Store.CustomerPrefix;
                    string cusCode = mService.GenerateID(cusPrefix, dbCode, 12);
                    CustomerVO cVO = new CustomerVO();
                    cVO.CustomerCode = cusCode;
                    cVO.CustomerType = 0;
                    cVO.Sex = SEX_NO_RECORD;
                    cVO.Status = Constants.STATUS_ACTIVE;
                    cVO.StoreCode = srObject.StoreCode;
                    cVO.LoyaltyFlag = true;
                    cVO.UpdateDate = srObject.CreateDate;

                    // The placeholder value stands in for the first name, last name and telephone,
                    // and FullName repeats it twice with a space between.
                    cVO.FirstName = Constants.DEFAULT_CUSTOMER_DIGIT;
                    cVO.LastName = Constants.DEFAULT_CUSTOMER_DIGIT;
                    cVO.FullName = string.Format("{0} {0}", Constants.DEFAULT_CUSTOMER_DIGIT);
                    cVO.Telephone = Constants.DEFAULT_CUSTOMER_DIGIT;
                    cVO.Channel = "R";
                    cVO.ChangeChannelFlag = false;
                    cVO.AllowContactFlag = false;
                    // The scanned customer barcode is kept on the new record, so the created
                    // customer can be traced to the card used at the counter.
                    cVO.CprvCustomerCode = srObject.CustomerBarcode;

                    // The placeholder customer is attached as CustomerNormal, and the receipt's
                    // code switches to the generated one. The empty-code block below therefore
                    // sees a non-empty code and does not run for this receipt.
                    srObject.CustomerNormal = cVO;
                    srObject.CustomerCode = cusCode;
                }
                #endregion

                #region Customer Preparation for case pos not prompt customer infomation
                // This handles a null or empty code after both blocks above. Unlike the
                // placeholder case, the customer gets no names, telephone, channel or barcode.
                if (string.IsNullOrEmpty(srObject.CustomerCode))
                {
                    LogUtil.WriteLog("Add customer in case not prompt customer info",
                        LogCategory.General, TraceEventType.Verbose);
                    string cusPrefix = Config.GetInstance.Store.CustomerPrefix;
                    string cusCode = mService.GenerateID(cusPrefix, dbCode, 12);
                    CustomerVO cVO = new CustomerVO();
                    cVO.CustomerCode = cusCode;
                    cVO.CustomerType = 0;
                    cVO.Sex = SEX_NO_RECORD;
                    cVO.Status = Constants.STATUS_ACTIVE;
                    cVO.StoreCode = srObject.StoreCode;
                    cVO.LoyaltyFlag = true;
                    cVO.UpdateDate = srObject.CreateDate;

                    srObject.CustomerNormal = cVO;
                    srObject.CustomerCode = cusCode;
                }
                #endregion

                #region Voucher Gift or Service update
                // This runs after all customer code resolution, so cards carrying the placeholder
                // code pick up the final code. For example, a card with the placeholder code on a
                // receipt whose code became a generated one gets that generated code. Cards with
                // any other code keep it.
                if (srObject.GiftServiceCards != null && srObject.GiftServiceCards.Count() > 0)
                {
                    foreach (VoucherGiftVO vgVO in srObject.GiftServiceCards)
                    {
                        // Every card's Note is overwritten with the receipt number, which for
                        // status 2 is the caller-supplied number.
                        vgVO.Note = srObject.ReceiptNumber;
                        if (vgVO.CustomerCode != null && Constants.DEFAULT_CUSTOMER_DIGIT.Equals(vgVO.CustomerCode))
                        {
                            vgVO.CustomerCode = srObject.CustomerCode;
                        }
                    }
                }
                #endregion

                #region Promotion Applied Preparation
                // Each applied promotion gets its own transaction number, the receipt number and,
                // if it carries the placeholder code, the resolved customer code. This is the same
                // substitution rule as for gift cards.
                if (srObject.PromotionApplieds != null && srObject.PromotionApplieds.Count() > 0)
                {
                    foreach (PromotionAplliedVO paVO in srObject.PromotionApplieds)
                    {
                        string prAppliedId
                            = mService.GenerateID(BriviRen.Framework.PREFIX.PromotionApplied, dbCode, 14);
                        paVO.TransactionNumber = prAppliedId;
                        paVO.ReceiptNumber = srObject.ReceiptNumber;
                        if (paVO.CustomerCode != null && Constants.DEFAULT_CUSTOMER_DIGIT.Equals(paVO.CustomerCode))
                        {
                            paVO.CustomerCode = srObject.CustomerCode;
                        }
                    }
                }
                #endregion

                #region Earning Point Preparation
                // The earning point rows get fresh numbers with prefix "E", and RefDocNumber
                // points at the current receipt. For status 2 these are the rows loaded from the
                // old receipt, so they end up tied to the new one.
                if (srObject.EarningPointHistories != null && srObject.EarningPointHistories.Count() > 0)
                {
                    foreach (EarningPointHistoryVO epVO in srObject.EarningPointHistories)
                    {
                        string epId
                            = mService.GenerateID("E", dbCode, 14);
                        epVO.TransactionNumber = epId;
                        epVO.RefDocNumber = srObject.ReceiptNumber;
                        if (epVO.CustomerCode != null && Constants.DEFAULT_CUSTOMER_DIGIT.Equals(epVO.CustomerCode))
                        {
                            epVO.CustomerCode = srObject.CustomerCode;
                        }
                    }
                }
                #endregion

                #region Reward Preparation
                // Reward rows get "RW" numbers with 20 as the third GenerateID argument, unlike
                // the 14 used for points and promotions, plus the receipt number and the same
                // placeholder-code substitution.
                if (srObject.RewardHistories != null && srObject.RewardHistories.Count > 0)
                {
                    foreach (RewardHistoryVO rVO in srObject.RewardHistories)
                    {
                        string rewardId
                            = mService.GenerateID("RW", dbCode, 20);
                        rVO.RewardNumber = rewardId;
                        rVO.ReceiptNumber = srObject.ReceiptNumber;
                        if (rVO.CustomerCode != null && Constants.DEFAULT_CUSTOMER_DIGIT.Equals(rVO.CustomerCode))
                        {
                            rVO.CustomerCode = srObject.CustomerCode;
                        }
                    }
                }
                #endregion

                #region Payment info Preparation
                //PAYMENT PREPAREATION
                string paymentCode = mService.GenerateID("P", dbCode, 14);
                // PaymentInfo is used without a null check, so any receipt that reaches this step
                // must already carry a payment object. Its identifying fields are copied from the
                // receipt, including the customer code resolved above.
                srObject.PaymentInfo.PaymentNumber = paymentCode;
                srObject.PaymentInfo.ReceiptNumber = srObject.ReceiptNumber;
                srObject.PaymentInfo.StoreCode = srObject.StoreCode;
                srObject.PaymentInfo.TerminalCode = srObject.TerminalCode;
                srObject.PaymentInfo.CashierCode = srObject.CashierCode;
                srObject.PaymentInfo.CustomerCode = srObject.CustomerCode;
                #endregion

                #region Transaction Info Preparation
                LogUtil.WriteLog("Generae transaction info by receipt detail",
                    LogCategory.General, TraceEventType.Verbose);
                // FillTransactionInfo reads ReceiptNumber, CashierCode and CreateDate from
                // srObject, so it must run after the receipt number is settled.
                FillTransactionInfo(srObject, dbCode);
                #endregion

                #region Voucher Gift Card Preparation
                LogUtil.WriteLog("Generate voucher gift code in case sale gift/service",
                    LogCategory.General, TraceEventType.Verbose);
                // Each gift or service card gets a new "V" code here, overwriting any code it
                // arrived with. This happens after the Note and customer fields were set in the
                // earlier card loop.
                if (srObject.GiftServiceCards != null && srObject.GiftServiceCards.Count() > 0)
                {
                    foreach (VoucherGiftVO vgVO in srObject.GiftServiceCards)
                    {
                        string vgId
                            = mService.GenerateID("V", dbCode, 14);
                        vgVO.VoucherGiftCode = vgId;
                    }
                }
                #endregion

                #region Sale History
                // Status 2 gets no new sale history; status 1 never reaches this point, so only
                // other statuses do.
                if (receiptStatus != 2)
                {
                    //GENERATE NEW SALE HISTORY
                    LogUtil.WriteLog("Generate sale history info",
                        LogCategory.General, TraceEventType.Verbose);
                    GenerateSaleHistory(srObject);
                }
                #endregion
            }
        }
        /// <summary>
        /// Builds one stock transaction per inventory that the receipt's lines draw from, and
        /// stores the result in srObject.Transactions. Lines are grouped by their StoreCode, which
        /// is used as the inventory key. An optional part after "/" gives the group's item type,
        /// and that type chooses between ingredient deduction and plain item deduction.
        /// SaleReceiptDetails must not be null, since GroupBy is called on it directly.
        /// </summary>
        private void FillTransactionInfo(SaleReceiptVO srObject, string dbCode)
        {
            IMasterLocalService mService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            IInventoryLocalService invService = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>();

            //kiem tra trong receipt co chua nhung inv khac nhau, de tao ra nhung bien dong cho nhung inv khac nhau
            var isGrouped = srObject.SaleReceiptDetails.GroupBy(x => x.StoreCode);
            // GroupBy never returns null, so the real test is Count() > 0, which fails only when
            // the receipt has no detail lines; in that case Transactions is left untouched.
            if (isGrouped != null && isGrouped.Count() > 0)
            {
                List<TransactionVO> transList = new List<TransactionVO>();
                foreach (var inv in isGrouped)
                {
                    string strItemType = string.Empty;
                    // The item type is the text after the first "/". A key "K01/S" gives "S",
                    // "K01/A/B" gives "A", and a key without "/" gives an empty type. The Contains
                    // check guarantees that Split yields at least two parts.
                    if (inv.Key.Contains('/'))
                    {
                        strItemType = inv.Key.Split('/')[1];
                    }
                    //Neu receipt type = BTH thi khong generate transaction (ly do inv khong doi)
                    if (srObject.ReceiptType != 1 || (!string.IsNullOrEmpty(strItemType) && !strItemType.Equals("S")))
                    {
                        // Reached when ReceiptType is not 1, or when the group's type is non-empty
                        // and not "S". For example, with ReceiptType 1, "K01/S" and "K01" are
                        // skipped but "K01/P" gets a transaction; with ReceiptType 3, every group
                        // gets one.
                        TransactionVO tVO = new TransactionVO();
                        string transId = mService.GenerateID("T",
                            dbCode, 14);
                        tVO.TransactionNumber = transId;
                        // The whole key, suffix included, is used to look up the inventory id, so
                        // "K01/S" is looked up as "K01/S", not "K01".
                        int invId = invService.GetIDByInventoryCode(inv.Key);
                        tVO.InventoryID = invId;
                        // Every transaction built here uses type 2 and references the receipt
                        // number, with the cashier as staff and the sale time as both dates.
                        tVO.TransactionType = 2;
                        tVO.RefDocNum = srObject.ReceiptNumber;
                        tVO.StaffCode = srObject.CashierCode;
                        tVO.CreateDate = srObject.CreateDate;
                        tVO.UpdateDate = srObject.CreateDate;

                        // The service branch is reached only when ReceiptType is not 1, because
                        // with type 1 an "S" group fails the condition above. It deducts the
                        // ingredients a service consumes rather than the service SKU itself.
                        if (strItemType == "S")
                        {
                            //NEU LA DICH VU THI TRU LAI THE TICH NGUYEN LIEU
                            List<TransactionDetailVO> tdList = new List<TransactionDetailVO>();

                            foreach (var item in inv)
                            {
                                // SKUs ending in "S" are passed over, so they deduct nothing in
                                // this branch.
                                if (!item.SKU.EndsWith("S"))
                                {
                                    // Each ingredient row gives an ingredient SKU and the amount
                                    // used per service. GetVolumeBySKU gives the volume of one
                                    // stock unit of that ingredient.
                                    ServiceDetailVO[] sdList = GetServiceInredient(item.SKU);
                                    if (sdList != null && sdList.Count() > 0)
                                    {
                                        foreach (ServiceDetailVO sdVO in sdList)
                                        {
                                            decimal vol = GetVolumeBySKU(sdVO.SKU);
                                            // A volume of zero or less skips the ingredient, which
                                            // also avoids dividing by zero in the next step.
                                            if (vol > 0)
                                            {
                                                TransactionDetailVO tdVO = new TransactionDetailVO();
                                                tdVO.SKU = sdVO.SKU;
                                                // This converts the amount used into stock units and
                                                // makes it negative. For example, 2 services using
                                                // 30 of an ingredient whose unit volume is 500 give
                                                // 2 × (30 / 500) × -1 = -0.12 units.
                                                tdVO.Quantity = item.Quantity * (sdVO.Quantity / vol) * -1;
                                                tdVO.UpdateDate = srObject.CreateDate;
                                                tdList.Add(tdVO);
                                            }
                                        }
                                    }
                                }
                            }
                            // Details are set only when at least one ingredient qualified.
                            // Otherwise TransactionDetails keeps whatever the new TransactionVO
                            // starts with.
                            if (tdList.Count > 0)
                            {
                                tVO.TransactionDetails = new TransactionDetailVO[tdList.Count];
                                tVO.TransactionDetails = tdList.ToArray();
                            }
                        }
                        else
                        {
                            List<TransactionDetailVO> tdList = new List<TransactionDetailVO>();
                            foreach (var item in inv)
                            {
                                // Only normal items are deducted, and only when their Note is null
                                // or does not start with "SPECIAL", which is a case-sensitive
                                // prefix test.
                                if (item.ItemType == Constants.ITEM_NORMAL)
                                {
                                    if (item.Note == null || !item.Note.StartsWith("SPECIAL"))
                                    {
                                        TransactionDetailVO tdVO = new TransactionDetailVO();
                                        tdVO.SKU = item.SKU;
                                        // The sold quantity is negated as an outgoing movement, so
                                        // selling 3 units gives -3.
                                        tdVO.Quantity = item.Quantity * -1;
                                        tdVO.UpdateDate = srObject.CreateDate;
                                        tdList.Add(tdVO);
                                    }
                                }
                            }
                            if (tdList.Count > 0)
                            {
                                tVO.TransactionDetails = new TransactionDetailVO[tdList.Count];
                                tVO.TransactionDetails = tdList.ToArray();
                            }
                        }
                        // The transaction is added even when no line qualified, so an inventory
                        // group can produce a transaction header without details.
                        transList.Add(tVO);
                    }
                }
                // Transactions is assigned only when something was built, so a receipt where every
                // group was skipped keeps its previous Transactions value.
                if (transList.Count > 0)
                {
                    srObject.Transactions = transList.ToArray();
                }
            }
        }
        /// <summary>
        /// Builds one sale history record from the receipt header and one history item per detail
        /// line, and attaches it as srObject.SaleHistory. It relies on ReceiptNumber and
        /// CustomerCode already being final.
        /// </summary>
        private void GenerateSaleHistory(SaleReceiptVO srObject)
        {
            SaleHistoryVO shVO = new SaleHistoryVO();
            // The history number is the receipt number itself, so there is at most one history per
            // receipt number.
            shVO.SaleHistoryNumber = srObject.ReceiptNumber;
            shVO.ReceiptNumber = srObject.ReceiptNumber;
            shVO.CustomerCode = srObject.CustomerCode;
            shVO.CustomerName = srObject.CustomerInfo;
            // The history's counter is the receipt's store code, and the customer name is taken
            // from CustomerInfo as given.
            shVO.CounterCode = srObject.StoreCode;
            shVO.TotalQty = srObject.TotalQty;
            shVO.TotalAmount = srObject.Total;
            shVO.CreateDate = srObject.CreateDate;
            shVO.UpdateDate = srObject.UpdateDate;

            if (srObject.SaleReceiptDetails != null && srObject.SaleReceiptDetails.Count() > 0)
            {
                List<SaleHistoryItemVO> shItemList = new List<SaleHistoryItemVO>();
                foreach (SaleReceiptDetailVO detailVo in srObject.SaleReceiptDetails)
                {
                    SaleHistoryItemVO itemVO = new SaleHistoryItemVO();
                    itemVO.SKU = detailVo.SKU;
                    // BACode is copied only when it has text. An empty or null code leaves the
                    // item's BACode at its initial value.
                    if (!string.IsNullOrEmpty(detailVo.BACode))
                    {
                        itemVO.BACode = detailVo.BACode;
                    }
                    itemVO.Description = detailVo.Description;
                    itemVO.Quantity = detailVo.Quantity;
                    // Amount takes the line's RealPrice, and Price takes the changed VND price
                    // rather than the original or sale price.
                    itemVO.Amount = detailVo.RealPrice;
                    itemVO.Price = detailVo.ChangePriceVND;
                    itemVO.Note = detailVo.Note;

                    shItemList.Add(itemVO);
                }
                // SaleHistoryItems is set only when at least one detail existed; a receipt without
                // lines keeps the history's initial item value.
                if (shItemList.Count > 0)
                {
                    shVO.SaleHistoryItems = shItemList.ToArray();
                }
            }
            srObject.SaleHistory = shVO;
        }
        #endregion Private Method

        #region Convert to Entity
        /// <summary>
        /// Copies the receipt header into a new row. Child lines, payments and histories are not
        /// touched and go through their own converters.
        /// </summary>
        private sale_receipt_tbl convertToSRTbl(SaleReceiptVO srVO)
        {
            sale_receipt_tbl srTbl
                = new sale_receipt_tbl();
            srTbl.receipt_number = srVO.ReceiptNumber;
            srTbl.store_code = srVO.StoreCode;
            srTbl.cashier_code = srVO.CashierCode;
            srTbl.terminal_code = srVO.TerminalCode;
            srTbl.customer_code = srVO.CustomerCode;
            srTbl.customer_info = srVO.CustomerInfo;
            // customer_type is copied only when the receipt has one; otherwise the row keeps its
            // initial value for that column.
            if (srVO.CustomerType.HasValue)
            {
                srTbl.customer_type = srVO.CustomerType;
            }
            srTbl.membership_info = srVO.MembershipInfo;
            srTbl.sale_receipt_type = srVO.ReceiptType;
            srTbl.sale_receipt_status = srVO.ReceiptStatus;
            srTbl.approved_from = srVO.ApprovedFrom;
            srTbl.ref_document_code = srVO.RefDocumentCode;
            srTbl.note = srVO.Note;
            srTbl.extra_info = srVO.ExtraInfo;
            srTbl.discount = srVO.Discount;
            srTbl.sub_total = srVO.SubTotal;
            srTbl.total = srVO.Total;
            srTbl.total_qty = srVO.TotalQty;
            srTbl.promotion_info = srVO.PromotionInfo;
            srTbl.create_date = srVO.CreateDate;
            srTbl.update_date = srVO.UpdateDate;

            return srTbl;
        }

        /// <summary>
        /// Maps a receipt line to a row. The link to its parent comes only from ReceiptID, so that
        /// must hold the saved receipt's id for the row to attach to it.
        /// </summary>
        private sale_receipt_detail_tbl convertToSRDetailTbl(SaleReceiptDetailVO srDetailVO)
        {
            sale_receipt_detail_tbl sdTbl = new sale_receipt_detail_tbl();
            sdTbl.sale_receipt_id = srDetailVO.ReceiptID;
            sdTbl.sale_receipt_detail_type = srDetailVO.ReceiptDetailType;
            sdTbl.sku = srDetailVO.SKU;
            sdTbl.quantity = srDetailVO.Quantity;
            sdTbl.store_code = srDetailVO.StoreCode;
            sdTbl.description = srDetailVO.Description;
            sdTbl.note = srDetailVO.Note;
            sdTbl.allow_print_disc_flag = srDetailVO.AllowPrintDiscount;
            sdTbl.ba_code = srDetailVO.BACode;

            sdTbl.sub_total = srDetailVO.SubTotal;
            sdTbl.discount = srDetailVO.Discount;
            sdTbl.discount_type = srDetailVO.DiscountType;
            sdTbl.total_percent_discount = srDetailVO.TotalPercentDiscount;
            // The stored real amount comes from RealPrice, the same value GenerateSaleHistory uses
            // as the item Amount.
            sdTbl.real_amount = srDetailVO.RealPrice;
            sdTbl.promotion_code = srDetailVO.PromotionCode;
            sdTbl.promotion_name = srDetailVO.PromotionName;
            sdTbl.org_price_vnd = srDetailVO.OrgPriceVND;
            sdTbl.org_price_usd = srDetailVO.OrgPriceUSD;
            sdTbl.sale_price_vnd = srDetailVO.SalePriceVND;
            sdTbl.sale_price_usd = srDetailVO.SalePriceUSD;
            sdTbl.change_price_vnd = srDetailVO.ChangePriceVND;
            sdTbl.change_price_usd = srDetailVO.ChangePriceUSD;
            sdTbl.cost_vnd = srDetailVO.CostVND;
            sdTbl.cost_usd = srDetailVO.CostUSD;

            return sdTbl;
        }

        /// <summary>
        /// Maps an applied promotion to a row, carrying the transaction number, receipt number and
        /// customer code set during preparation.
        /// </summary>
        private promotion_applied_tbl convertToPrAppliedTbl(PromotionAplliedVO paVO)
        {
            promotion_applied_tbl paTbl
                = new promotion_applied_tbl();

            paTbl.transaction_number = paVO.TransactionNumber;
            paTbl.receipt_number = paVO.ReceiptNumber;
            paTbl.promotion_code = paVO.PromotionCode;
            paTbl.counter_code = paVO.CounterCode;
            paTbl.customer_code = paVO.CustomerCode;
            paTbl.discount_amount = paVO.DiscountAmount;
            paTbl.applied_date = paVO.AppliedDate;
            paTbl.update_date = paVO.UpdateDate;

            return paTbl;
        }

        /// <summary>
        /// Maps an earning point history entry to a row, including the transaction number and
        /// reference document set during preparation.
        /// </summary>
        private earning_point_history_tbl convertToEPHistoryTbl(EarningPointHistoryVO epHistoryVO)
        {
            earning_point_history_tbl epTbl
                = new earning_point_history_tbl();

            epTbl.transaction_number = epHistoryVO.TransactionNumber;
            epTbl.store_code = epHistoryVO.StoreCode;
            epTbl.customer_code = epHistoryVO.CustomerCode;
            epTbl.ref_doc_number = epHistoryVO.RefDocNumber;
            epTbl.value = epHistoryVO.PointValue;
            // EarningType is narrowed with an explicit cast to byte, so its values must lie in 0
            // to 255 to be stored as given.
            epTbl.earning_type = (byte)epHistoryVO.EarningType;
            epTbl.level_code = epHistoryVO.LevelCode;
            epTbl.created_date = epHistoryVO.CreateDate;
            epTbl.update_date = epHistoryVO.UpdateDate;


            return epTbl;
        }

        /// <summary>
        /// Maps the payment header prepared in FillSaleReceiptInfo to a row. Its details are
        /// converted separately by convertToPaymentDetailTbl.
        /// </summary>
        private payment_tbl convertToPaymentTbl(PaymentVO paymentVO)
        {
            payment_tbl paymentTbl = new payment_tbl();

            paymentTbl.payment_number = paymentVO.PaymentNumber;
            paymentTbl.receipt_number = paymentVO.ReceiptNumber;
            paymentTbl.store_code = paymentVO.StoreCode;
            paymentTbl.terminal_code = paymentVO.TerminalCode;
            paymentTbl.cashier_code = paymentVO.CashierCode;
            paymentTbl.customer_code = paymentVO.CustomerCode;
            paymentTbl.note = paymentVO.Note;
            paymentTbl.amount = paymentVO.Amount;
            paymentTbl.payment_for_code = paymentVO.PaymentForCode;
            paymentTbl.payment_date = paymentVO.PaymentDate;
            paymentTbl.update_date = paymentVO.UpdateDate;

            return paymentTbl;
        }

        /// <summary>
        /// A payment detail row is linked to its payment only through PaymentID, which must hold
        /// the saved payment's id.
        /// </summary>
        private payment_detail_tbl convertToPaymentDetailTbl(PaymentDetailVO pDetailVO)
        {
            payment_detail_tbl paymentDetailTbl = new payment_detail_tbl();

            paymentDetailTbl.payment_id = pDetailVO.PaymentID;
            paymentDetailTbl.amount = pDetailVO.Amount;
            paymentDetailTbl.payment_type_id = pDetailVO.PaymentTypeID;
            paymentDetailTbl.payment_detail = pDetailVO.PaymentDetail;
            paymentDetailTbl.voucher_gift_code = pDetailVO.VoucherGiftCode;
            paymentDetailTbl.ref_sku = pDetailVO.RefSKU;

            return paymentDetailTbl;
        }

        /// <summary>
        /// With convertAll false, only the id, values, status and update date are filled, and every
        /// other column keeps its initial value. With true, all mapped fields are copied, including
        /// the code and note set during preparation.
        /// </summary>
        private voucher_gift_tbl convertToVoucherGiftTbl(VoucherGiftVO vgVO, bool convertAll = false)
        {
            voucher_gift_tbl vgTbl = new voucher_gift_tbl();
            vgTbl.voucher_gift_id = vgVO.VoucherID;
            vgTbl.voucher_value = vgVO.VoucherValue;
            vgTbl.available_value = vgVO.AvailableValue;
            vgTbl.status = vgVO.Status;
            //End of fields for update
            vgTbl.update_date = vgVO.UpdateDate;

            // Convert all field
            if (convertAll)
            {
                vgTbl.voucher_gift_code = vgVO.VoucherGiftCode;
                vgTbl.voucher_gift_name = vgVO.VoucherGiftName;
                vgTbl.voucher_gift_type = vgVO.VoucherGiftType;
                vgTbl.store_code = vgVO.StoreCode;
                vgTbl.customer_code = vgVO.CustomerCode;
                vgTbl.customer_name = vgVO.CustomerName;
                vgTbl.customer_phone = vgVO.CustomerPhone;
                vgTbl.voucher_type = vgVO.VoucherType;
                vgTbl.total_value = vgVO.TotalValue;
                vgTbl.ref_sku = vgVO.RefSKU;
                vgTbl.note = vgVO.Note;
                vgTbl.created_by = vgVO.CreateBy;
                vgTbl.valid_from = vgVO.ValidFrom;
                vgTbl.valid_to = vgVO.ValidTo;
                vgTbl.delete_flag = vgVO.DeleteFlag;
            }

            return vgTbl;
        }

        /// <summary>
        /// Maps only the transaction header; its details are converted one by one with
        /// ConvertToTransactionDetailTbl.
        /// </summary>
        private transaction_tbl ConvertToTransactionTbl(TransactionVO transVO)
        {
            transaction_tbl tTbl = new transaction_tbl();
            tTbl.transaction_number = transVO.TransactionNumber;
            tTbl.inventory_id = transVO.InventoryID;
            tTbl.transaction_type = transVO.TransactionType;
            tTbl.ref_doc_num = transVO.RefDocNum;
            tTbl.staff_code = transVO.StaffCode;
            tTbl.create_date = transVO.CreateDate;
            tTbl.update_date = transVO.UpdateDate;

            return tTbl;
        }

        /// <summary>
        /// A detail row is linked to its transaction only through TransactionID; the quantity keeps
        /// the negative sign given in FillTransactionInfo.
        /// </summary>
        private transaction_detail_tbl ConvertToTransactionDetailTbl(TransactionDetailVO transDetailVO)
        {
            transaction_detail_tbl tdTbl = new transaction_detail_tbl();
            tdTbl.transaction_id = transDetailVO.TransactionID;
            tdTbl.sku = transDetailVO.SKU;
            tdTbl.description = transDetailVO.Description;
            tdTbl.qty = transDetailVO.Quantity;
            tdTbl.update_date = transDetailVO.UpdateDate;

            return tdTbl;
        }

        /// <summary>
        /// Maps the one-time customer built for the walk-in codes, including the customer type and
        /// last name chosen there.
        /// </summary>
        private onetime_customer_tbl convertToOnetimeCustomerTbl(OnetimeCustomerVO ocVO)
        {
            onetime_customer_tbl ocTbl = new onetime_customer_tbl();
            ocTbl.customer_code = ocVO.CustomerCode;
            ocTbl.customer_type = ocVO.CustomerType;
            ocTbl.last_name = ocVO.LastName;
            ocTbl.sex = ocVO.Sex;
            ocTbl.status = ocVO.Status;
            ocTbl.store_code = ocVO.StoreCode;
            ocTbl.update_date = ocVO.UpdateDate;

            return ocTbl;
        }

        /// <summary>
        /// Maps a regular customer to a row, such as the ones created for the placeholder or empty
        /// customer code.
        /// </summary>
        private customer_tbl convertToCustomerTbl(CustomerVO cusVO)
        {
            customer_tbl cusTbl = new customer_tbl();
            cusTbl.customer_code = cusVO.CustomerCode;
            cusTbl.customer_type = cusVO.CustomerType;
            cusTbl.sex = cusVO.Sex;
            cusTbl.status = cusVO.Status;
            cusTbl.store_code = cusVO.StoreCode;
            // loyalty_flag is always written as true, whatever the LoyaltyFlag value on the
            // customer object.
            cusTbl.loyalty_flag = true;
            cusTbl.update_date = cusVO.UpdateDate;

            cusTbl.first_name = cusVO.FirstName;
            cusTbl.last_name = cusVO.LastName;
            cusTbl.full_name = cusVO.FullName;
            // The customer's Telephone goes into tel_2, and CprvCustomerCode goes into
            // crpv_customer_code.
            cusTbl.tel_2 = cusVO.Telephone;
            cusTbl.channel = cusVO.Channel;
            cusTbl.change_channel_flag = cusVO.ChangeChannelFlag;
            cusTbl.allow_contacted_flag = cusVO.AllowContactFlag;
            cusTbl.crpv_customer_code = cusVO.CprvCustomerCode;

            return cusTbl;
        }

        /// <summary>
        /// Maps the history header built by GenerateSaleHistory; its items are converted separately
        /// with convertToSaleHistoryItemTbl.
        /// </summary>
        private sale_history_tbl convertToSaleHistoryTbl(SaleHistoryVO shVO)
        {
            sale_history_tbl shTbl = new sale_history_tbl();
            shTbl.sale_history_number = shVO.SaleHistoryNumber;
            shTbl.receipt_number = shVO.ReceiptNumber;
            shTbl.customer_code = shVO.CustomerCode;
            shTbl.customer_name = shVO.CustomerName;
            shTbl.counter_code = shVO.CounterCode;
            shTbl.total_qty = shVO.TotalQty;
            shTbl.total_amount = shVO.TotalAmount;
            shTbl.created_date = shVO.CreateDate;
            shTbl.update_date = shVO.UpdateDate;

            return shTbl;
        }

        /// <summary>
        /// An item row links to its history only through SaleHistoryID, which must hold the saved
        /// history's id.
        /// </summary>
        private sale_history_item_tbl convertToSaleHistoryItemTbl(SaleHistoryItemVO shItemVO)
        {
            sale_history_item_tbl shItemTbl = new sale_history_item_tbl();
            shItemTbl.sale_history_id = shItemVO.SaleHistoryID;
            shItemTbl.sku = shItemVO.SKU;
            shItemTbl.ba_code = shItemVO.BACode;
            shItemTbl.description = shItemVO.Description;
            shItemTbl.qty = shItemVO.Quantity;
            shItemTbl.amount = shItemVO.Amount;
            shItemTbl.price = shItemVO.Price;
            shItemTbl.note = shItemVO.Note;

            return shItemTbl;
        }

        /// <summary>
        /// Maps a membership history entry field for field, with Point going to points and
        /// RemainPoint going to remain_points.
        /// </summary>
        private membership_history_tbl convertToMembershipHistoryTbl(MembershipHistoryVO mhVO)
        {
            membership_history_tbl mhTbl = new membership_history_tbl();
            mhTbl.customer_code = mhVO.CustomerCode;
            mhTbl.membership_level_code = mhVO.MembershipLevelCode;
            mhTbl.created_by = mhVO.CreatedBy;
            mhTbl.points = mhVO.Point;
            mhTbl.earning_points = mhVO.EarningPoints;
            mhTbl.remain_points = mhVO.RemainPoint;
            mhTbl.accumulation_points = mhVO.AccumulationPoint;
            mhTbl.effected_date = mhVO.EffectedDate;
            mhTbl.start_date = mhVO.StartDate;
            mhTbl.points_start_date = mhVO.PointsStartDate;
            mhTbl.expired_date = mhVO.ExpiredDate;
            mhTbl.update_date = mhVO.UpdateDate;
            mhTbl.status = mhVO.Status;

            return mhTbl;
        }

        /// <summary>
        /// Maps a reward history entry, including the reward number and receipt number set during
        /// preparation.
        /// </summary>
        private reward_history_tbl convertToRewardHistoryTbl(RewardHistoryVO rhVO)
        {
            reward_history_tbl rhTbl = new reward_history_tbl();
            rhTbl.customer_code = rhVO.CustomerCode;
            rhTbl.ref_customer_code = rhVO.RefCustomerCode;
            rhTbl.reward_number = rhVO.RewardNumber;
            rhTbl.receipt_number = rhVO.ReceiptNumber;
            rhTbl.points = rhVO.Points;
            rhTbl.reward_status = rhVO.RewardStatus;
            rhTbl.create_date = rhVO.CreateDate;
            rhTbl.update_date = rhVO.UpdateDate;

            return rhTbl;
        }
        #endregion Convert to Entity
    }
}
