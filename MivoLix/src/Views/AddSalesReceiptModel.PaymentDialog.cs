/*
 * Runs checkout for the sale receipt tab. Open_PaymentDialog checks that every line has a BA value
 * and that the list is not empty, then asks for approval when yearly redeem points would pass a
 * configured maximum. Next it collects serial numbers for service items and raises OpenPayment.
 * Finally it saves the receipt locally and queues the receipt, customer and reward records for
 * upload. Helpers write per-unit serial numbers or generated voucher codes into each item's Note
 * and credit a referral point after a purchase. The rest builds the receipt Note from a chosen
 * template or typed text. Shared state lives on the partial class: ItemsSource, PaymentList,
 * VoucherList, PaymentItems, receiptVO and ReceiptNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Framework;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.WSProxy.WcfSaleService;
using System.Windows;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.Promotion;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Framework.Configurable;
using BriviRen.Services.SaleServices;
using BriviRen.Security;
using BriviRen.Services.LocalService.Models;
using BriviRen.Common.PoS;
using MivoLix.Views;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.PoS.PoSHelper;
using MivoLix.Views.Sale.Objects;
using BriviRen.Language;
using MivoLix.Views.Sale.PoS;
using BriviRen.Report.Template;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.Common;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.Import;
using BriviRen.Common.Promotion;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Services.SyncUploadServices;
using System.Windows.Input;
using System.Xml;
using System.Windows.Controls;
using System.Data;
using BriviRen.DBEntity;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using MivoLix.Views.Sale;
using rewardHistoryVO = BriviRen.WSProxy.WcfCustomerService.rewardHistoryVO;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        #region PaymentDialog

        /// <summary>
        /// Entry point for checkout. Each early return leaves the receipt untouched. Once the
        /// payment dialog is passed, the save and upload steps run inside the try block, so any
        /// exception raises CannotSaveReceipt and empties the payment lists.
        /// </summary>
        public void Open_PaymentDialog()
        {
            LogUtil.WriteLog("OPEN PAYMENT DIALOG", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // The BA check runs first. An empty ItemsSource passes it, because CheckPromtBA only
            // fails on an item whose ListBA is empty, so the empty-list case is handled by the
            // next block.
            if (!CheckPromtBA())
            {
                DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("MesPromtBA"));
                return;
            }

            // An empty receipt never reaches the payment dialog. Listeners of EmptyReceiptDetail
            // are told instead, and nothing is saved.
            if (ItemsSource == null || ItemsSource.Count == 0)
            {
                if (EmptyReceiptDetail != null)
                {
                    EmptyReceiptDetail(this, null);
                }

                return;
            }

            //If customer exceed int max value of redeem pts in year => Display confirm message!!!
            decimal usedPoints = saleLocalService.GetRedeemPointInCRMTime(CustomerHelperObj.CustomerID);
            // Points already redeemed in the CRM period plus the points this receipt would earn
            // give the total that is compared with the yearly cap.
            Int32 earningPoints = CountAllTotalEarningPoint();
            decimal totalPoints = usedPoints + earningPoints;

            string strMaxPoints = masterLocalService.getConfigByKey("maximum_redeem_pts_by_year");
            int iMaxPoints;
            // The cap only applies when this receipt earns points and the config value parses as
            // an int. A missing or non-numeric setting skips the confirmation entirely.
            if (earningPoints > 0 && !string.IsNullOrWhiteSpace(strMaxPoints) && int.TryParse(strMaxPoints, out iMaxPoints)
                && totalPoints > iMaxPoints)
            {
                // Points still allowed are shown to the user. For example, with 800 used, 300
                // earned and a cap of 1000, the total of 1100 exceeds the cap and 200 is offered.
                // With 1200 already used the result would be -200, so it is floored to 0.
                decimal pointsCanBeRedeemed = iMaxPoints - usedPoints;
                if (pointsCanBeRedeemed < 0)
                {
                    pointsCanBeRedeemed = 0;
                }
                // Answering anything other than Yes cancels checkout. Answering Yes requires an
                // approval dialog to succeed before payment continues.
                var confirm = DialogHelper.ShowConfirmMessage(string.Format(LanguageResource.GetLanguage("MSG_POS_050"), pointsCanBeRedeemed));
                if (confirm == MessageBoxResult.Yes)
                {
                    //show dialog to approve by Area manager / admin
                    Approving_DlgModel appro_dlg = new Approving_DlgModel();
                    {
                        appro_dlg.ApprovalMode = ApprovalMode.ExceedRedeemPts;
                    };
                    bool bResult = false;
                    // The approval dialog is shown on the UI thread. A null dialog result counts
                    // as not approved, which aborts checkout.
                    Execute.OnUIThread(() =>
                    {
                        bResult = MainView.WindowManager.ShowDialog(appro_dlg) ?? false;
                    });
                    if (!bResult)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            ///////Confirmation//end---
            try
            {
                // AlertHelperObj is created here if missing, which guarantees it exists when
                // CheckMembership is called after a successful save.
                if (AlertHelperObj == null)
                {
                    AlertHelperObj = new AlertHelper();
                }

                LogUtil.WriteLog("Check service T", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);

                // If the serial-number dialog for service items is cancelled, checkout stops
                // before any payment is taken.
                if (!FillSerialNumberForServiceCard())
                {
                    return;
                }


                #region Open payment dialog view

                // Without an OpenPayment handler nothing is paid or saved, and the method simply
                // ends.
                if (OpenPayment != null)
                {
                    BillTotal UpdatedBillInfo = new BillTotal();
                    UpdatedBillInfo.Total = BillInfo.Total;
                    UpdatedBillInfo.DiscountAmount = DiscountAmount;
                    UpdatedBillInfo.DiscountPercent = DiscountPercent;

                    // paidAmount starts at the bill total. It keeps that value when the payment
                    // dialog is skipped; otherwise the handler overwrites it through the out
                    // parameter.
                    decimal paidAmount = UpdatedBillInfo.Total;

                    // Only a positive total opens the payment dialog. A zero-total receipt goes
                    // straight to saving with paidAmount equal to the total.
                    if (0 < BillInfo.Total && ItemsSource.Count() != 0) // 0 mean nothing
                    {
                        #region --Open the payment dialog--
                        // A false return means the user cancelled. The payment, voucher and
                        // payment-item lists are emptied so a later attempt starts fresh, and the
                        // tab is re-activated.
                        if (!OpenPayment(this, customerMembershipLevelInfo, UpdatedBillInfo, out paidAmount, CustomerID, PaymentList, VoucherList))
                        {
                            LogUtil.WriteLog("User cancel payment dialog", LogCategory.General, System.Diagnostics.TraceEventType.Information);

                            //Refresh payment list
                            if (PaymentList != null)
                            {
                                PaymentList.Clear();
                            }

                            if (VoucherList != null)
                            {
                                VoucherList.Clear();
                            }

                            if (PaymentItems != null)
                            {
                                PaymentItems.Clear();
                            }

                            MainView.ActivateItem(this);

                            return;
                        }
                        #endregion -- [End] Open the payment dialog --
                    }

                    #region --Save the sale receipt--


                    // paymentVO and paymentparam stay null here. They are only passed by ref to
                    // the print handler.
                    saleReceiptVO sr = null;
                    paymentVO paymentVO = null;
                    ObservableCollection<PaymentParam> paymentparam = null;

                    //Auto add voucher code for voucher item before saving
                    AutoAddVoucherCodeForVoucherItem();

                    LogUtil.WriteLog("Check one time customer or whole sale customer", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);

                    //1. If one time customer, create a dummy customer to save the sale receipt
                    if (CustomerID != null && !isCustomerIDNormal(CustomerID))
                    {
                        if ("KVL".Equals(CustomerID))
                        {
                            CustomerType = Constants.CUSTOMER_TYPE_ONETIME; //1;  1 - One time
                        }
                        else if ("KHS".Equals(CustomerID))
                        {
                            CustomerType = Constants.CUSTOMER_TYPE_WHOLE_SALE; //3; 3 - Hotel
                        }
                        else if ("KVLC".Equals(CustomerID))
                        {
                            CustomerType = Constants.CUSTOMER_TYPE_OLD_ONETIME; //4;  4 - Manager
                        }
                        else if ("KNN".Equals(CustomerID))
                        {
                            CustomerType = Constants.CUSTOMER_TYPE_FOREIGNER; //2
                        }
                    }

                    // Receipt data is assembled into receiptVO after the voucher codes and
                    // customer type are set, so those values are already on the model when it is
                    // built and saved.
                    GetReceiptInfo(0);

                    LogUtil.WriteLog("Add Sale receipt to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                    // The local save returns the new receipt number. An empty or null number is
                    // treated as a failed save and leads to CannotSaveReceipt.
                    ReceiptNumber = saleLocalService.AddSaleReceipt(receiptVO, 0);

                    // CustomerID is replaced with the code stored on the saved receipt, so later
                    // steps see the code the receipt actually uses.
                    CustomerID = receiptVO.CustomerCode;
                    if (!string.IsNullOrEmpty(ReceiptNumber))
                    {
                        ISyncUploadServices syncUploadService = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                        // At most one customer record is queued. A one-time customer takes
                        // priority over a normal customer.
                        if (receiptVO.OnetimeCustomer != null)
                        {
                            LogUtil.WriteLog("Push onetime customer to queue", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                            onetimeCustomerVO onetimeCustomerVO = saleLocalService.ConvertToOnetimeCustomerWSVO(receiptVO.OnetimeCustomer);
                            syncUploadService.AddOnetimeCustomer(onetimeCustomerVO);
                        }
                        else if (receiptVO.CustomerNormal != null)
                        {
                            LogUtil.WriteLog("Push customer to queue", LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                            customerVO customerVo = saleLocalService.ConvertToCustomerWSVO(receiptVO.CustomerNormal);
                            syncUploadService.AddCustomer(customerVo);
                        }
                        // The loyalty flag upload is queued only when the receipt marks the
                        // customer as newly joined.
                        if (receiptVO.NewJoinLoyalty == true)
                        {
                            syncUploadService.UpdateCustomerLoyaltyFlag(receiptVO.CustomerCode, true);
                        }
                        // add reward
                        addRewardAfterBuying(receiptVO.CustomerCode, receiptVO.ReceiptNumber, receiptVO.CreateDate);
                        LogUtil.WriteLog("Convert sale receipt to SaleReceipt WS VO", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                        sr = saleLocalService.ConvertToSRWSVO(receiptVO);
                    }
                    else
                    {
                        sr = null;
                        LogUtil.WriteLog(string.Format("Save receipt not success with receiptVO = {0}", receiptVO), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                    }

                    if (sr != null)
                    {
                        //Print the sale receipt after complete
                        if (ReturnChange_ConfirmPrintSaveReceipt != null && Re_AddSaleReceipt == Visibility.Visible)
                        {
                            LogUtil.WriteLog(string.Format("Print sale receipt with receipt number = {0}", ReceiptNumber), LogCategory.General, System.Diagnostics.TraceEventType.Verbose);
                            ReturnChange_ConfirmPrintSaveReceipt(this, paidAmount, ref paymentVO, ref paymentparam);
                        }
                        //popup alert level
                        if (receiptVO.UpLevelInfo != null
                            && receiptVO.UpLevelInfo.Count() == 2)
                        {
                            if (AlertHelperObj == null)
                            {
                                AlertHelperObj = new AlertHelper();
                            }
                            AlertHelperObj.MembershipLevel = receiptVO.UpLevelInfo[0];
                            AlertHelperObj.MembershipProgram = receiptVO.UpLevelInfo[1];
                        }
                        AlertHelperObj.CheckMembership();
                        // The on-screen receipt is cleared before the sale receipt is queued for
                        // upload.
                        Clear_Receipt(true, false);

                        LogUtil.WriteLog("Push sale receipt to queue", LogCategory.General, System.Diagnostics.TraceEventType.Information);
                        // createDate is rendered as day/month/year hour:minute:second. Every part
                        // is zero-padded to two digits, the year to four, and the hour uses the
                        // 0–23 Hour property.
                        sr.sCreateDate = string.Format("{0}/{1}/{2} {3}:{4}:{5}",
                                  sr.createDate.Day.ToString("D2"),
                                   sr.createDate.Month.ToString("D2"),
                                    sr.createDate.Year.ToString("D4"),
                                    sr.createDate.Hour.ToString("D2"),
                                    sr.createDate.Minute.ToString("D2"),
                                    sr.createDate.Second.ToString("D2"));
                        CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>().AddSalesReceipt(sr);
                        MainView.ActivateItem(this);
                    }
                    else
                    {
                        // A failed local save is reported through CannotSaveReceipt, and nothing
                        // is queued for upload.
                        if (CannotSaveReceipt != null)
                        {
                            CannotSaveReceipt(this, null);
                        }
                    }

                    #endregion -- [End] Save the sale receipt --
                }

                #endregion

            }
            catch (Exception exc)
            {
                // On any exception, listeners are told the save failed, the payment lists are
                // emptied so a retry starts clean, and the exception is passed to the "POS"
                // handling policy.
                if (CannotSaveReceipt != null)
                {
                    CannotSaveReceipt(this, null);
                }

                if (PaymentList != null)
                {
                    PaymentList.Clear();
                }

                if (VoucherList != null)
                {
                    VoucherList.Clear();
                }

                if (PaymentItems != null)
                {
                    PaymentItems.Clear();
                }

                ExceptionPolicy.HandleException(exc, "POS");
            }
        }

        /// <summary>
        /// Credits one point to the customer who referred this buyer. This happens only when the
        /// config switch is on, the buyer is a normal customer found locally with a non-empty
        /// referral code, and the purchase-history count is exactly 1.
        /// </summary>
        private void addRewardAfterBuying(string customerCode, string receiptNumber, DateTime createdDate)
        {
            ISyncUploadServices syncUploadService = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
            bool isRefCustomerCode = false;
            customerVO cv = customerLocalService.GetCustomerByCode(customerCode);
            string masterCode;
            string paramAddReward = masterLocalService.getConfigByKey("add_reward_when_buying");
            // The config value is read on every call and stored in the field, so a changed setting
            // takes effect on the next receipt.
            this.isAddRewardWhenBuying = ConfigUtils.ConvertToBoolean(paramAddReward);

            if (this.isCustomerIDNormal(customerCode) && cv != null)
            {

                masterCode = cv.referalCode;
                if (this.isAddRewardWhenBuying && !String.IsNullOrEmpty(masterCode))
                {
                    var sco = new BriviRen.WSProxy.WcfCustomerService.saleReceiptSCO();
                    sco.customerCode = customerCode;
                    // Operator 2 selects receipts regardless of status, per the existing note. The
                    // count then decides whether the referrer is credited.
                    sco.@operator = 2; // get all receipt numbers without other status
                    if (saleLocalService.CountPurchasingHistory(sco) == 1) // equals 1 mean this receipt is checked
                    {
                        isRefCustomerCode = true;
                    }
                    else
                    {
                        isRefCustomerCode = false;
                    }
                }

                // isRefCustomerCode is only ever true when the config, referral-code and count
                // checks all pass.
                if (isRefCustomerCode == true)
                {
                    // The reward number uses the "RW" prefix and the store's DB code, with a
                    // length argument of 20.
                    string rewardNumber = masterLocalService.GenerateID("RW", BriviRen.Framework.Config.GetInstance.Store.DBCode, 20);
                    reward_history_tbl rwHistoryTbl = new reward_history_tbl();
                    rwHistoryTbl.reward_number = rewardNumber;
                    // The referrer is stored as customer_code and the buyer as ref_customer_code,
                    // with a fixed value of one point and status 1.
                    rwHistoryTbl.customer_code = masterCode;
                    rwHistoryTbl.ref_customer_code = customerCode;
                    rwHistoryTbl.points = 1;
                    rwHistoryTbl.reward_status = 1;
                    rwHistoryTbl.receipt_number = receiptNumber;
                    rwHistoryTbl.create_date = createdDate;
                    rwHistoryTbl.update_date = DateTime.Now;
                    // The reward is written locally first. It is queued for upload only if the
                    // conversion to the upload VO returns a value.
                    customerLocalService.AddRewardHistory(rwHistoryTbl);
                    rewardHistoryVO rwHistoryVO = customerLocalService.ConvertToRewardHistoyVO(rwHistoryTbl);
                    if (rwHistoryVO != null)
                    {
                        syncUploadService.AddRewardHistory(rwHistoryVO);
                    }
                }

            }
        }

        // Update serial number for each detail with service card
        private bool FillSerialNumberForServiceCard()
        {
            // Stays true when no matching service items exist, so no dialog is shown and checkout
            // continues.
            bool result = true;

            MultiImportVoucherModel voucherModel = new MultiImportVoucherModel();
            voucherModel.IsSerialNo = true;
            voucherModel.IsShowCode = true;

            // list all items with type = service card
            foreach (ItemWrapper item in ItemsSource)
            {

                // Only service items whose SKU ends in "T" or "S" need serial numbers. One
                // read-only row is added per unit, so a quantity of 3 adds three rows sharing the
                // same Sequence.
                if (item.itemType == Constants.ITEM_SERVICE)
                {
                    if (item.SKU.EndsWith("T") || item.SKU.EndsWith("S"))
                    {
                        for (int i = 0; i < item.Quantity; i++)
                        {
                            voucherModel.ListItems.Add(new Item { Sequence = item.Sequence, ItemName = item.ItemName, SKU = item.SKU, IsReadOnly = true, ItemQuantity = 1 });
                        }
                    }
                }
            }
            // Open Import Dialog for filling serial number
            if (voucherModel.ListItems.Count > 0)
            {
                // The import dialog runs on the UI thread. ApplyClick is wired first so the
                // entered codes reach the items, and a false dialog result makes the method return
                // false, which aborts checkout.
                Execute.OnUIThread(() =>
                {
                    MultiImportVoucher multiImportVoucherView = new MultiImportVoucher(voucherModel);
                    multiImportVoucherView.ApplyClick += AddSerialNumberForServiceCard;
                    result = result && DialogHelper.ShowImportMultiVoucher(multiImportVoucherView);
                });
            }

            return result;
        }

        // Update serial number in ItemWrapper from Multi Import Dialog
        private void AddSerialNumberForServiceCard(object sender, EventArgs e)
        {
            // EventArgs.Empty is ignored. Otherwise the args are read as MultiImportEventArgs and
            // their selected rows are grouped by the receipt line Sequence they came from.
            if (e != EventArgs.Empty)
            {

                var groupBySeq = from item in (e as MultiImportEventArgs).SelectedItems group item by item.Sequence into groupByTypeItem select groupByTypeItem;
                foreach (var seqGroup in groupBySeq)
                {
                    long seqKey = seqGroup.Key;
                    // Codes in each group are joined with commas. For example, two rows for
                    // Sequence 5 with codes A1 and A2 give "A1,A2". Every group has at least one
                    // row, so Aggregate always has a seed.
                    string voucherCodes = seqGroup.Select(item => item.ItemCode).Aggregate((vCode1, vCode2) => vCode1 + "," + vCode2);
                    // Each item whose Sequence matches the group key gets the joined codes in its
                    // Note, replacing any previous note.
                    ItemsSource.Apply((itemWrapper) =>
                    {
                        if (itemWrapper.Sequence == seqKey)
                        {
                            itemWrapper.Note = voucherCodes;
                        }
                    });


                }


            }
        }

        // Auto generate voucher code for voucher type item
        private void AutoAddVoucherCodeForVoucherItem()
        {

            // generatedCode and generatedVouchers are shared by the lambda below.
            // generatedVouchers is reset for each item so codes never carry over between lines.
            string generatedCode = "";
            string generatedVouchers = "";
            string user = null;
            CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            if (securityService.CurrentUser != null)
            {
                user = securityService.CurrentUser.StaffCode;
            }
            string serviceCardExpiryDurParam = masterLocalService.getConfigByKey("service_card_expiry_duration");
            // Expiry durations are read from config once and converted to whole days before the
            // loop, so every voucher in this receipt uses the same values.
            int serviceCardExpiryDuration = (int)ConfigUtils.ConvertToUnit(serviceCardExpiryDurParam);
            string voucherExpiryDurParam = masterLocalService.getConfigByKey("voucher_expiry_duration");
            int voucherExpiryDuration = (int)ConfigUtils.ConvertToUnit(voucherExpiryDurParam);

            ItemsSource.Apply((itemWrapper) =>
            {

                generatedVouchers = "";
                // Only money-voucher and service-card items get generated codes. Each unit gets
                // its own code and VoucherGiftVO, so a quantity of 0 yields an empty list and an
                // empty Note.
                if (itemWrapper.itemType == Constants.ITEM_VOUCHER_MONEY || itemWrapper.itemType == Constants.ITEM_SERVICE_CARD)
                {
                    List<VoucherGiftVO> vGList = new List<VoucherGiftVO>(); //Don't limit VoucherDetails in voucher
                    for (int i = 0; i < itemWrapper.Quantity; i++)
                    {
                        // An ID with the "VC" prefix and store DB code is generated first, then
                        // passed to GenerateVoucherCode to produce the final voucher code.
                        string code = masterLocalService.GenerateID("VC", Config.GetInstance.Store.DBCode, 13);
                        generatedCode = promotionLocalService.GenerateVoucherCode(code);
                        VoucherGiftVO vGiftVo = new VoucherGiftVO();
                        vGiftVo.VoucherGiftCode = generatedCode;
                        vGiftVo.VoucherGiftName = itemWrapper.ItemName;
                        vGiftVo.VoucherGiftType = Constants.COUPON_VOUCHER;
                        // The item's volume becomes both the total and the remaining voucher
                        // value.
                        vGiftVo.TotalValue = itemWrapper.volume;
                        vGiftVo.VoucherValue = itemWrapper.volume;
                        vGiftVo.ValidFrom = DateTime.Now;
                        vGiftVo.Status = Constants.VOUCHER_STATUS_ISSUED;
                        vGiftVo.CreateBy = user;
                        vGiftVo.StoreCode = storeInfo.ID;
                        // Service cards expire after the service-card duration and reference the
                        // catalogue item's UPC, if the item is found. Money vouchers use the
                        // voucher duration and reference the receipt SKU directly.
                        if (itemWrapper.itemType == Constants.ITEM_SERVICE_CARD)
                        {
                            vGiftVo.ValidTo = DateTime.Now.AddDays(serviceCardExpiryDuration);
                            vGiftVo.VoucherType = Constants.VOUCHER_SERVICE_CARD;
                            item_tbl tbl = catalogLocalService.GetItemBySKU(itemWrapper.SKU);
                            if (tbl != null)
                            {
                                vGiftVo.RefSKU = tbl.upc;
                            }
                        }
                        else
                        {
                            vGiftVo.ValidTo = DateTime.Now.AddDays(voucherExpiryDuration);
                            vGiftVo.VoucherType = Constants.VOUCHER_AMOUNT;
                            vGiftVo.RefSKU = itemWrapper.SKU;
                        }
                        vGiftVo.CustomerCode = CustomerCode;
                        vGiftVo.CustomerName = CustomerName;
                        vGiftVo.CustomerPhone = CustomerPhone;
                        vGiftVo.UpdateDate = DateTime.Now;
                        vGList.Add(vGiftVo);
                        // A comma is appended after every code except the last unit. For example,
                        // a quantity of 2 gives "C1,C2" with no trailing comma.
                        generatedVouchers += i == (itemWrapper.Quantity - 1) ? generatedCode : (generatedCode + ",");
                    }
                    // The generated vouchers and the joined codes replace the item's previous
                    // voucher list and Note.
                    itemWrapper.VoucherListGenerated = vGList;
                    itemWrapper.Note = generatedVouchers;
                }
            });
        }

        /// <summary>
        ///  Check itemWrapper.ListBA empty
        /// </summary>
        /// <returns></returns>
        private bool CheckPromtBA()
        {
            // Returns false as soon as one item has an empty or null ListBA. An empty list returns
            // true.
            foreach (ItemWrapper itemWrapper in ItemsSource.AsEnumerable())
            {
                if (string.IsNullOrEmpty(itemWrapper.ListBA))
                {
                    return false;
                }
            }
            return true;
        }

        public void AddBA()
        {
            // The BA dialog receives this model so it can work on the current receipt. It is shown
            // modally.
            var addBa_Dlgmodel = new AddMoreBA_DlgModel(this);
            MainView.WindowManager.ShowDialog(addBa_Dlgmodel);
        }
        #endregion

        public void Open_TestPerformance()
        {
        }

        /// <summary>
        /// Setting Note raises a change notification so the bound view refreshes. OnOK appends to
        /// it through this setter.
        /// </summary>
        public string Note
        {
            get { return m_strNote; }
            set
            {
                m_strNote = value;
                NotifyOfPropertyChange("Note");
            }
        }
        public string NoteText { get; set; }

        public XmlNode SelectedNoteTemplate { get; set; }

        /// <summary>
        /// Takes the selected template's text after its first '/'. Starting the index at -2 means
        /// text without a '/' is kept whole, because Substring(0) is used. For "AB/ text", '/' is
        /// at index 2 and Substring(4) gives "text". Math.Min keeps the start within the string
        /// when '/' is the last character.
        /// </summary>
        public void SelectionChanged()
        {
            string strInnerText = SelectedNoteTemplate.InnerText;
            //split string contens 


            int iIndexIntext = -2;
            //find "/" char
            if (strInnerText != null)
            {
                for (int i = 0; i < strInnerText.Length; ++i)
                {
                    if (strInnerText[i].Equals('/'))
                    {
                        iIndexIntext = i;
                        break;
                    }
                }
                //Remove chars in string up to the char after "/"
                strInnerText = strInnerText.Substring(Math.Min(iIndexIntext + 2, strInnerText.Length));
                NoteText = strInnerText;
                NotifyOfPropertyChange(() => NoteText);
            }
        }

        /// <summary>
        /// Blank or whitespace-only NoteText is ignored. Otherwise it is appended to Note on a new
        /// line, or becomes the Note when Note is empty.
        /// </summary>
        public void OnOK()
        {
            if (!string.IsNullOrWhiteSpace(NoteText))
            {
                if (Note != "")
                {
                    Note = Note + "\r\n" + NoteText;
                }
                else
                {
                    Note = NoteText;
                }
            }
        }

        /// <summary>
        /// Runs on key release for digits, letters, number-pad digits and Space. If the character
        /// at the caret is '_' and is not the last character, that '_' is removed and the caret is
        /// put back. For example, "ab_c" with the caret at 2 becomes "abc" with the caret still at
        /// 2.
        /// </summary>
        public void TextBox_PreviewKeyUp(System.Windows.Controls.TextBox sender, System.Windows.Input.KeyEventArgs p_KeyArgs)
        {

            if ((Key.D0 <= p_KeyArgs.Key && p_KeyArgs.Key <= Key.Z) ||
                (Key.NumPad0 <= p_KeyArgs.Key && p_KeyArgs.Key <= Key.NumPad9) ||
                p_KeyArgs.Key == Key.Space)
            {
                string strCnontent = sender.Text;
                int iIndex = sender.CaretIndex;

                //Hotfix bug : Khi người dùng nhấn 1 ký tự, thì loại trừ ký tự "_" nếu còn, hơn nữa loại trừ luôn liên ký tự liên tiếp
                //nếu ký tự bị loại trừ mà phần content sau ký tự bị loại trừ vẫn còn chứa ký tự "_"
                if ((iIndex + 1) < strCnontent.Length && '_' == strCnontent[iIndex])
                {
                    // Replace the char "_" by the next char
                    sender.Text = strCnontent.Substring(0, iIndex) + strCnontent.Substring(iIndex + 1);

                    //recover the current index
                    sender.CaretIndex = iIndex;
                }
            }
            else if (Key.Return == p_KeyArgs.Key)
            {
                // Enter commits the typed note text through OnOK, the same as the OK button.
                OnOK();
            }
        }

    }
}
