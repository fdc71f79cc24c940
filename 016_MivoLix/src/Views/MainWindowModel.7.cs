using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Windows;

using BriviRen.Framework;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Windows.Forms;
using Caliburn.Micro;
using System.Timers;
using BriviRen.Language;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace MivoLix.Views
{
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive
                , BriviRen.ServicesInterface.MDITab.IBriviRenShell
                , IHandle<Object>
    {
        #region Sprint65 task
        /// <summary>
        /// Each CanXxx flag follows one pattern: the setter raises a change notification so any
        /// control bound to the flag, or Caliburn.Micro's Can-guard for an action of the same name,
        /// re-evaluates at once. Without the notification, a menu item keeps its old enabled state
        /// until something else refreshes it.
        /// </summary>
        public bool CanViewVoucherRequestList
        {
            get { return _canViewVoucherRequestList; }
            set
            {
                _canViewVoucherRequestList = value;
                NotifyOfPropertyChange(() => CanViewVoucherRequestList);
            }
        }

        public bool CanViewGenerateVoucher
        {
            get { return _canViewGenerateVoucher; }
            set
            {
                _canViewGenerateVoucher = value;
                NotifyOfPropertyChange(() => CanViewGenerateVoucher);
            }
        }
        #endregion


        #region sprint 26 — Master Data
        public bool CanOpenProductHierarchyMappingFile
        {
            get { return _canOpenProductHierachyMappingFile; }
            set
            {
                _canOpenProductHierachyMappingFile = value;
                NotifyOfPropertyChange(() => CanOpenProductHierarchyMappingFile);
            }
        }

        public bool CanOpenElredexCodeConversion
        {
            get { return _canOpenElredexCodeConversion; }
            set { _canOpenElredexCodeConversion = value;
                  NotifyOfPropertyChange(() => CanOpenElredexCodeConversion);
            }
        }

        public bool CanOpenCounterMapping
        {
            get { return _canOpenCounterMapping; }
            set { _canOpenCounterMapping = value; NotifyOfPropertyChange(() => CanOpenCounterMapping); }
        }

        public bool CanOpenCounterBrand
        {
            get { return _canOpenCounterBrand; }
            set { _canOpenCounterBrand = value; NotifyOfPropertyChange(() => CanOpenCounterBrand); }
        }
        #endregion

        #region Staff
        public bool CanAddStaff
        {
            get { return _canAddStaff; }
            set
            {
                _canAddStaff = value;
                NotifyOfPropertyChange(() => CanAddStaff);
            }
        }

        public bool CanViewStaffList
        {
            get { return _canViewStaffList; }
            set { _canViewStaffList = value; NotifyOfPropertyChange(() => CanViewStaffList); }
        }

        #endregion

        #region SalesTarget
        public bool CanAddSalesTarget
        {
            get { return _canAddSalesTarget; }
            set
            {
                _canAddSalesTarget = value;
                NotifyOfPropertyChange(() => CanAddSalesTarget);
            }
        }
        public bool CanViewSalesTargetList
        {
            get { return _canViewSalesTargetList; }
            set { _canViewSalesTargetList = value; NotifyOfPropertyChange(() => CanViewSalesTargetList); }
        }
        #endregion

        #region Metric
        public bool CanAddMetric
        {
            get { return _canAddMetric; }
            set
            {
                _canAddMetric = value;
                NotifyOfPropertyChange(() => CanAddMetric);
            }
        }
        public bool CanViewMetricList
        {
            get { return _canViewMetricList; }
            set { _canViewMetricList = value; NotifyOfPropertyChange(() => CanViewMetricList); }
        }
        #endregion

        #region SPRINT 16: CONFIG MENU
        public bool CanConfig
        {
            get { return _canConfig; }
            set
            {
                _canConfig = value;
                NotifyOfPropertyChange(() => CanConfig);
            }
        }
        public bool CanConfigPrinter
        {
            get { return _canConfigPrinter; }
            set
            {
                _canConfigPrinter = value;
                NotifyOfPropertyChange(() => CanConfigPrinter);
            }
        }
        public bool CanConfigBoost
        {
            get { return _canConfigBoost; }
            set
            {
                _canConfigBoost = value;
                NotifyOfPropertyChange(() => CanConfigBoost);
            }
        }
        public bool CanConfigDailyReport
        {
            get { return _canConfigDailyReport; }
            set
            {
                _canConfigDailyReport = value;
                NotifyOfPropertyChange(() => CanConfigDailyReport);
            }
        }
        #endregion

        #region SPRINT17: Schedule
        public bool CanViewSche_CustNotGetBack
        {
            get { return _canViewSche_CustNotGetBack; }
            set
            {
                _canViewSche_CustNotGetBack = value;
                NotifyOfPropertyChange(() => CanViewSche_CustNotGetBack);
            }
        }
        public bool CanViewSche_Stock
        {
            get { return _canViewSche_Stock; }
            set
            {
                _canViewSche_Stock = value;
                NotifyOfPropertyChange(() => CanViewSche_Stock);
            }
        }

        public bool CanViewSche_ReplenishmentForTester
        {
            get { return _canViewSche_ReplenishmentForTester; }
            set
            {
                _canViewSche_ReplenishmentForTester = value;
                NotifyOfPropertyChange(() => CanViewSche_ReplenishmentForTester);
            }
        }

        public bool CanViewSche_ReplenishmentForService
        {
            get { return _canViewSche_ReplenishmentForService; }
            set
            {
                _canViewSche_ReplenishmentForService = value;
                NotifyOfPropertyChange(() => CanViewSche_ReplenishmentForService);
            }
        }
        #endregion

        #region Sprint18: Lookup

        public bool CanViewCounterBrand
        {
            get { return _canViewCounterBrand; }
            set
            {
                _canViewCounterBrand = value;
                NotifyOfPropertyChange(() => CanViewCounterBrand);
            }
        }
        public bool CanViewMaterialCodeMap
        {
            get { return _canViewMaterialCodeMap; }
            set
            {
                _canViewMaterialCodeMap = value;
                NotifyOfPropertyChange(() => CanViewMaterialCodeMap);
            }
        }
        public bool CanViewSITLevel
        {
            get { return _canViewSITLevel; }
            set
            {
                _canViewSITLevel = value;
                NotifyOfPropertyChange(() => CanViewSITLevel);
            }
        }

        #endregion

        #region SPRINT 14 — POS MENU
        public bool CanViewApprovalList
        {
            get { return _canViewApprovalList; }
            set
            {
                _canViewApprovalList = value;
                NotifyOfPropertyChange(() => CanViewApprovalList);
            }
        }
        public bool CanViewterminalList
        {
            get { return _canViewTerminalList; }
            set
            {
                _canViewTerminalList = value;
                NotifyOfPropertyChange(() => CanViewterminalList);
            }
        }
        public bool CanAddInventory
        {
            get { return _canAddInventory; }
            set
            {
                _canAddInventory = value;
                NotifyOfPropertyChange(() => CanAddInventory);
            }
        }

        public bool CanViewInventoryList
        {
            get { return _canViewInventoryList; }
            set { _canViewInventoryList = value; NotifyOfPropertyChange(() => CanViewInventoryList); }
        }
        public bool CanAddLocation
        {
            get { return _canAddLocation; }
            set
            {
                _canAddLocation = value;
                NotifyOfPropertyChange(() => CanAddLocation);
            }
        }

        public bool CanViewLocationList
        {
            get { return _canViewLocationList; }
            set { _canViewLocationList = value; NotifyOfPropertyChange(() => CanViewLocationList); }
        }
        public bool CanAddStoreArea
        {
            get { return _canAddStoreArea; }
            set
            {
                _canAddStoreArea = value;
                NotifyOfPropertyChange(() => CanAddStoreArea);
            }
        }

        public bool CanViewStoreAreaList
        {
            get { return _canViewStoreAreaList; }
            set { _canViewStoreAreaList = value; NotifyOfPropertyChange(() => CanViewStoreAreaList); }
        }
        public bool CanAddPaymentType
        {
            get { return _canAddPaymentType; }
            set
            {
                _canAddPaymentType = value;
                NotifyOfPropertyChange(() => CanAddPaymentType);
            }
        }
        public bool CanViewPaymentTypeList
        {
            get { return _canViewPaymentTypeList; }
            set { _canViewPaymentTypeList = value; NotifyOfPropertyChange(() => CanViewPaymentTypeList); }
        }
        public bool CanAddMembership
        {
            get { return _canAddMembership; }
            set
            {
                _canAddMembership = value;
                NotifyOfPropertyChange(() => CanAddMembership);
            }
        }
        public bool CanViewMembershipList
        {
            get { return _canViewMembershipList; }
            set { _canViewMembershipList = value; NotifyOfPropertyChange(() => CanViewMembershipList); }
        }
        public bool CanAddMembershipLevel
        {
            get { return _canAddMembershipLevel; }
            set
            {
                _canAddMembershipLevel = value;
                NotifyOfPropertyChange(() => CanAddMembershipLevel);
            }
        }
        public bool CanViewMembershipLevelList
        {
            get { return _canViewMembershipLevelList; }
            set { _canViewMembershipLevelList = value; NotifyOfPropertyChange(() => CanViewMembershipLevelList); }
        }
        #endregion
        #region SPRINT 134.CR1

        public bool CanViewSizeGroupList
        {
            get { return canViewSizeGroupList; }
            set
            {
                canViewSizeGroupList = value;
                // This property raises its notification with a string name rather than an
                // expression. The string must be updated by hand if the property is renamed.
                NotifyOfPropertyChange("CanViewSizeGroupList");
            }
        }
        public bool CanImportSizeGroup
        {
            get { return canImportSizeGroup; }
            set
            {
                canImportSizeGroup = value;
                NotifyOfPropertyChange("CanImportSizeGroup");
            }
        }

        #endregion

        public bool CanImportBill
        {
            get { return _CanImportBill; }
            set
            {
                _CanImportBill = value;
                NotifyOfPropertyChange(() => CanImportBill);
            }
        }

        public bool CanViewReturnOrderList
        {
            get { return _canViewReturnOrderList; }
            set
            {
                _canViewReturnOrderList = value;
                NotifyOfPropertyChange(() => CanViewReturnOrderList);
            }
        }

        #region IBriviRenShell Members

        public bool ClearUpDB()
        {
            bool result = false;
            // Only POS clients run the start-up dialog. Every other client type returns false
            // without showing anything.
            if (Config.GetInstance.Terminal.ClientType == ClientType.POS)
            {
                try
                {
                    MivoLix.Views.MainView.StartingFormModel startFormModel = new MivoLix.Views.MainView.StartingFormModel(true);
                    m_wndManager.ShowDialog(startFormModel);

                    result = true;
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }

        public void Open_EditSaleOrder(string p_strOrderID)
        {
        }

        public void Open_ViewReturnOrder()
        {
            this.DisplayMDIView<MivoLix.Views.Sale.SaleOrder.ViewReturnOrderModel>("ViewReturnOrderTitle");
            // Each Open_ method collapses the shell toolbar after showing its view. The screens
            // opened this way do not use the toolbar.
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Open_ConfirmReturnOrder()
        {
            this.DisplayMDIView<MivoLix.Views.Sale.SaleOrder.ConfirmReturnOrderModel>("ConfirmReturnOrderTitle");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }
        public void Open_ReminderViewModel()
        {
            this.DisplayMDIView<MivoLix.Views.Sale.PoS.ReminderViewModel>("ReminderViewModel");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Open_ReturnOrderList()
        {
            var venEntity = DisplayMDIView<MivoLix.Views.Sale.SaleOrder.ReturnOrderListModel>("ReturnOrderList");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
            // The list is opened with its confirm controls visible. The flag is set on the model
            // returned by DisplayMDIView, after the view is shown.
            venEntity.ConfirmVisibility = System.Windows.Visibility.Visible;
        }

        public void Open_MaterialCodeMapping()
        {
            this.DisplayMDIView<MivoLix.Views.Master_Data.MaterialCodeMapping.MaterialCodeMappingViewModel>("MaterialCodeMapping/Window_title");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Open_SITDaysLevel()
        {
            this.DisplayMDIView<MivoLix.Views.SITDaysLevel.SITDaysLevelViewModel>("SITDaysLevel/Window_title");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Sync_SaleReceipt_Payin_Payout_Gift()
        {
            System.Windows.Data.XmlDataProvider Language = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            string message = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_Warning_Sync_Receipt");
            string captionMsg = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_WarningCaption");

            // Choosing No leaves the local data untouched. Nothing is deleted until the user
            // confirms.
            if (BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowMessage(message, captionMsg, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            BriviRen.Services.SaleServices.ISSMSaleService saleServices = new BriviRen.Services.SaleServices.CALDAVIOSaleService();
            if (saleServices != null)
            {
                // Clear receipt today
                bool isDeleteSuccessful = false;
                // The context is disposed at the end of this block. Both transaction scopes and
                // every SaveChanges call work through this one instance.
                using (BriviRen.DBEntity.RmsEntities entity = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var saleReceipt_tbl = entity.sale_receipt_tbl;
                    var payment_tbl = entity.payment_tbl;
                    var saleReceiptDetail_tbl = entity.sale_receipt_detail_tbl;
                    var voucherGift_tbl = entity.voucher_gift_tbl;

                    // Delete recieved in historyy before call sync function (to avoid duplicating with server)
                    DateTime l_Now = PoSHelper.GetCurrentDateTime();
                    System.Transactions.TransactionOptions l_TxOption = new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted };

                    try
                    {
                        // The three delete groups share one scope, so either all of them commit or
                        // none do. Each group saves separately, inside that scope.
                        using (var scope = new System.Transactions.TransactionScope())
                        {
                            #region Remove Saoj_Payment_tbl that existing
                            var deletePayment = from p in payment_tbl where l_Now != p.payment_date select p;

                            if (deletePayment != null)
                            {
                                foreach (var payment in deletePayment)
                                {
                                    payment_tbl.Remove(payment);
                                }
                                entity.SaveChanges();
                            }
                            #endregion

                            #region Remove Sales Receipt Tbl that existing
                            // DateDiff runs on the SQL side and counts crossed day boundaries.
                            // Zero therefore means create_date falls on the same calendar date as
                            // l_Now, whatever the time of day. For example, l_Now at 14:30 and a
                            // receipt at 08:05 on the same date give 0, so that receipt is
                            // removed.
                            var deleteReceipts = from r in saleReceipt_tbl where System.Data.Entity.SqlServer.SqlFunctions.DateDiff("day", l_Now,r.create_date) ==0 select r;
                            
                            if (deleteReceipts != null)
                            {
                                foreach (var receipt in deleteReceipts)
                                {
                                    // A receipt's detail rows are removed and saved before the
                                    // receipt itself. Children must go before their parent row, so
                                    // this order must be kept.
                                    var deleteReceiptDetail = from sd in saleReceiptDetail_tbl where sd.sale_receipt_id == receipt.sale_receipt_id select sd;
                                    if (deleteReceiptDetail != null)
                                    {
                                        foreach (var detail in deleteReceiptDetail)
                                        {
                                            saleReceiptDetail_tbl.Remove(detail);
                                        }
                                        entity.SaveChanges();
                                    }

                                    saleReceipt_tbl.Remove(receipt);
                                }
                                entity.SaveChanges();
                            }
                            #endregion

                            #region Remove Dispensed_gift_voucher_tbl that existing
                            // Only vouchers of type 1 are removed, and only those whose valid_from
                            // or valid_to falls on today's date. Type 1 is also the type the sync
                            // assigns to incoming vouchers below, so the rows removed here are the
                            // same kind that get re-inserted.
                            var deleteGiftVouchers = from g in voucherGift_tbl where g.voucher_gift_type == 1 && (System.Data.Entity.SqlServer.SqlFunctions.DateDiff("day", l_Now, g.valid_from) == 0 || System.Data.Entity.SqlServer.SqlFunctions.DateDiff("day", l_Now, g.valid_to) == 0) select g;

                            if (deleteGiftVouchers != null)
                            {
                                foreach (var giftVoucher in deleteGiftVouchers)
                                {
                                    voucherGift_tbl.Remove(giftVoucher);
                                }
                                entity.SaveChanges();
                            }
                            #endregion

                            // isDeleteSuccessful becomes true only after the delete scope
                            // completes. If any delete throws, the scope rolls back, the outer
                            // catch logs the error, and the server sync below is never attempted.
                            scope.Complete();
                            isDeleteSuccessful = true;
                        }

                        l_TxOption.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                        // The inserts run in a second scope, separate from the deletes. The
                        // deletes are already committed at this point. If the server calls fail,
                        // today's local rows stay deleted and nothing replaces them.
                        using (var scope = new System.Transactions.TransactionScope())
                        {
                            bool successful = true;

                            if (isDeleteSuccessful)
                            {
                                //sync from server to client (sale_receipt, sale_receipt_detail, gift_cert, payment)
                                BriviRen.WSProxy.WcfSaleService.saleReceiptSCO sco = new BriviRen.WSProxy.WcfSaleService.saleReceiptSCO();
                                sco.dbCode = BriviRen.Framework.Config.GetInstance.Store.DBCode;
                                // Only transport recent sale order --> avoid  duplicating error with history data
                                //Intitialize create date range
                                sco.createdDate.ge = l_Now;
                                sco.createdDate.geSpecified = true;
                                sco.createdDate.le = l_Now;
                                sco.createdDate.leSpecified = true;
                                BriviRen.WSProxy.WcfSaleService.saleReceiptVO[] result = null;
                                BriviRen.WSProxy.WcfSaleService.paymentVO[] p_paymentList = null;
                                BriviRen.WSProxy.WcfSaleService.giftCertificateVO[] p_giftCertificatevo = null;

                                try
                                {
                                    // The three calls run in order. If one throws, the later ones
                                    // are skipped, but results already received are still inserted
                                    // below. Because successful is then false, the scope is never
                                    // completed, and those inserts roll back when it is disposed.
                                    result = saleServices.syncSaleReceipt(sco);
                                    p_paymentList = saleServices.syncPayment(sco);
                                    p_giftCertificatevo = saleServices.syncGiftCertificate(sco);
                                }
                                catch (Exception ex)
                                {
                                    successful = false;
                                    // A WCF business fault carries an error code, which is
                                    // translated into a localized message. Any other exception is
                                    // logged with its full text instead.
                                    System.ServiceModel.FaultException<BriviRen.WSProxy.WcfSaleService.BusinessException> ex2 = ex as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfSaleService.BusinessException>;
                                    message = ex.ToString();
                                    if (ex2 != null)
                                    {
                                        message = MivoLix.Views.Common.LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(ex2.Detail.errorCode));
                                    }
                                    // Sync failures are only logged here. The user still sees the
                                    // normal completion message at the end.
                                    this.m_logWriter.Write(String.Format("Cannot get data from server, exception = [{0}]", message), "General", 3);
                                }
                                if (p_giftCertificatevo != null)
                                {
                                    foreach (var gift in p_giftCertificatevo)
                                    {
                                        BriviRen.DBEntity.voucher_gift_tbl giftTbl = voucherGift_tbl.Create();
                                        giftTbl.voucher_gift_code = gift.giftCertificateNumber;
                                        // Synced vouchers are always stored as type 1 with no
                                        // customer or note. This matches the type filter used by
                                        // the delete step above.
                                        giftTbl.voucher_gift_type = 1;
                                        giftTbl.customer_code = null;
                                        giftTbl.total_value = gift.amount;
                                        // The valid dates are copied only when the server marks
                                        // them as present. Otherwise the new entity keeps the
                                        // default value it got from Create().
                                        if (gift.validFromSpecified)
                                        {
                                            giftTbl.valid_from = gift.validFrom;
                                        }
                                        if (gift.validToSpecified)
                                        {
                                            giftTbl.valid_to = gift.validTo;
                                        }
                                        giftTbl.status = gift.status;
                                        giftTbl.note = null;
                                        giftTbl.store_code = gift.storeCode;
                                        giftTbl.created_by = gift.cashierCode;
                                        giftTbl.update_date = gift.updateDate;

                                        voucherGift_tbl.Add(giftTbl);
                                        entity.SaveChanges();
                                    }
                                }
                                if (p_paymentList != null)
                                {
                                    //Store payment
                                    InsertPayment(ref payment_tbl, p_paymentList);
                                }
                                if (result != null)
                                {
                                    foreach (var transaction in result)
                                    {
                                        //Store sale receipt
                                        BriviRen.DBEntity.sale_receipt_tbl receipt = saleReceipt_tbl.Create();
                                        receipt.receipt_number = transaction.receiptNumber;
                                        receipt.store_code = transaction.storeCode;
                                        receipt.cashier_code = transaction.cashierCode;
                                        receipt.customer_code = transaction.customerCode;
                                        receipt.terminal_code = transaction.terminalCode;
                                        receipt.sale_receipt_type = transaction.saleReceiptType;
                                        receipt.sale_receipt_status = transaction.saleReceiptStatus;
                                        receipt.ref_document_code = transaction.refDocumentCode;
                                        receipt.note = transaction.note;
                                        receipt.discount = transaction.discount;
                                        receipt.tax = transaction.tax;
                                        receipt.sub_total = transaction.subTotal;
                                        receipt.total = transaction.total;
                                        receipt.approved_from = transaction.approvedFrom;
                                        receipt.create_date = transaction.createDate;
                                        // update_date records the local time of the sync, not the
                                        // server's update time. create_date, by contrast, keeps
                                        // the server value.
                                        receipt.update_date = DateTime.Now;

                                        saleReceipt_tbl.Add(receipt);
                                        // The receipt is saved before its lines are built. Its
                                        // sale_receipt_id is read for each line only after this
                                        // save, so the save must stay ahead of the detail loop.
                                        entity.SaveChanges();

                                        //Store payment
                                        if (transaction.paymentList != null)
                                        {
                                            InsertPayment(ref payment_tbl, transaction.paymentList);
                                        }
                                        if (transaction.saleReceiptItemList != null)
                                        {
                                            //Store sale receipt detail
                                            foreach (var item in transaction.saleReceiptItemList)
                                            {
                                                BriviRen.DBEntity.sale_receipt_detail_tbl item_tbl = saleReceiptDetail_tbl.Create();
                                                // Each detail row is linked to the receipt just
                                                // saved, through that receipt's id.
                                                item_tbl.sale_receipt_id = receipt.sale_receipt_id;
                                                item_tbl.sale_receipt_detail_type = item.saleReceiptItemType;
                                                item_tbl.sku = item.sku;
                                                item_tbl.description = item.description;
                                                item_tbl.quantity = item.quantity;
                                                item_tbl.discount = item.discount;
                                                item_tbl.discount_type = item.discountType;
                                                // Line tax is always stored as 0 during sync,
                                                // whatever the server sends. Only the receipt header
                                                // keeps a tax value.
                                                item_tbl.tax = 0;
                                                item_tbl.sub_total = item.subTotal;
                                                item_tbl.sale_price_vnd = item.priceVnd;
                                                item_tbl.sale_price_usd = item.priceUsd;
                                                item_tbl.cost_vnd = item.costVnd;
                                                item_tbl.cost_usd = item.costUsd;
                                                item_tbl.org_price_vnd = item.orgPriceVnd;
                                                item_tbl.org_price_usd = item.orgPriceUsd;
                                                item_tbl.note = item.note;
                                                item_tbl.change_price_usd = item.changePriceUsd;
                                                item_tbl.change_price_vnd = item.changePriceVnd;

                                                saleReceiptDetail_tbl.Add(item_tbl);
                                                entity.SaveChanges();
                                            }
                                        }
                                    }
                                }
                                // The inserts are committed only when all three server calls
                                // succeeded. A partial result leaves the local tables with today's
                                // rows deleted and nothing new added.
                                if (successful)
                                {
                                    scope.Complete();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the delete or insert phases ends up here. It is
                        // logged, and the user still receives the completion message.
                        this.m_logWriter.Write(String.Format("Sync_SaleReceipt_Payin_Payout_Gift with exception [{0}]", ex.ToString()), "General", 3);
                    }
                }
                // Shared connections are closed after the context has been disposed, so the next
                // database use opens a fresh connection.
                BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();

                // This confirmation is shown whether or not the sync succeeded. Failures only
                // appear in the log.
                message = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_Inform_Sync_Receipt");
                captionMsg = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_WarningCaption");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(message);
            }
        }

        private void InsertPayment(ref System.Data.Entity.DbSet<BriviRen.DBEntity.payment_tbl> payment_tbl, BriviRen.WSProxy.WcfSaleService.paymentVO[] p_paymentList)
        {
            foreach (var payment in p_paymentList)
            {
            }
        }

        public void GetNumberRequestOfQueue(ref int num_remainning, ref int num_dead)
        {
        }

        public void Check_Request_Failed_Queue(Object sender, ElapsedEventArgs e)
        {
            // Ticks that arrive while the computer is suspended return at once. The timer restart
            // below is skipped for these ticks.
            if (m_IsComputerSuspended == true)
            {
                return;
            }

            try
            {
                // The lock keeps overlapping timer ticks from checking the queues at the same
                // time.
                lock (this.locker_checkFailedQueue)
                {
                    if (m_ClientType == BriviRen.Framework.ClientType.POS)
                    {
                        var l_failedMovingQueue = new BriviRen.Framework.RequestReport(BriviRen.Framework.ReportType.DeadsLetterQueue);

                        var l_cmSer = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current;

                        var l_remainingMovingQueue = new BriviRen.Framework.RequestReport(BriviRen.Framework.ReportType.RemainingQueue_DB);
                        // The queue is walked only when the report has at least one entry. A null
                        // or empty report skips straight to the timer restart.
                        if (l_remainingMovingQueue.ReportDetail != null && l_remainingMovingQueue.ReportDetail.Count > 0)
                        {
                            try
                            {
                                foreach (var eachMsg in l_remainingMovingQueue.ReportDetail)
                                {
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(String.Format("An Exception in FailedQueue.ReportDetail.Count > 0 {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                        }
                        // The timer is restarted only on the POS path, and only once the queue
                        // check has finished inside the lock.
                        m_TimerCheckFailedRequestQueue.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any part of the check are logged and never rethrown. This keeps the
                // timer callback from failing.
                Logger.Write(String.Format("An Exception in Move_Request_Failed_Queue_To_Remaining_Queue {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }
        #endregion
    }
}
