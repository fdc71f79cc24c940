/*
 * Holds the main shell's menu guard flags and a few shell service methods. Each Can... property is
 * a bool backing a menu command, and setting it stores the value and then raises a property-change
 * notification so bound menus re-query it. ClearUpDB and Open_EditSaleOrder open screens through
 * the window manager and the MDI conductor. GetNumberRequestOfQueue counts the pending and failed
 * upload requests through RequestReport. Check_Request_Failed_Queue is a timer handler that, under
 * a lock, inspects those queues for counter clients and then restarts its own timer.
 */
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
        #region Voucher requests
        /// <summary>
        /// By Caliburn.Micro convention, a bool property named CanX guards the action named X, and
        /// the notification raised in the setter makes bound controls re-query it. The flags in
        /// this region cover the voucher request screens.
        /// </summary>
        public bool CanViewVoucherRequestList
        {
            get { return _canViewVoucherRequestList; }
            set
            {
                _canViewVoucherRequestList = value;
                // No equality check comes first, so assigning the current value again still raises
                // the notification.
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


        #region Master Data
        /// <summary>
        /// Nothing here computes these master-data flags; they change only when a caller assigns
        /// them through the public setters.
        /// </summary>
        public bool CanOpenProductHierarchyMappingFile
        {
            get { return _canOpenProductHierachyMappingFile; }
            set
            {
                _canOpenProductHierachyMappingFile = value;
                // The lambda form names the property through an expression, so a refactoring
                // rename keeps the notified name in step with the property.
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
        /// <summary>
        /// Staff guards come as a pair, one for adding a staff record and one for its list view;
        /// the sales target and metric regions below follow the same add/list pairing.
        /// </summary>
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

        #region CONFIG MENU
        /// <summary>
        /// CanConfig is held apart from the printer, boost and daily-report flags below. Nothing in
        /// this file ties them together, so changing CanConfig leaves the others' values as they
        /// were.
        /// </summary>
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

        #region Schedule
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

        #region Lookup

        /// <summary>
        /// CanViewCounterBrand is a separate flag from CanOpenCounterBrand in the master-data
        /// region, and each has its own backing field.
        /// </summary>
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

        #region POS MENU
        public bool CanViewApprovalList
        {
            get { return _canViewApprovalList; }
            set
            {
                _canViewApprovalList = value;
                NotifyOfPropertyChange(() => CanViewApprovalList);
            }
        }
        /// <summary>
        /// Bindings and the notification go by the property's own spelling, CanViewterminalList,
        /// not by the name of the field behind it.
        /// </summary>
        public bool CanViewterminalList
        {
            get { return _canViewTerminalList; }
            set
            {
                _canViewTerminalList = value;
                NotifyOfPropertyChange(() => CanViewterminalList);
            }
        }
        /// <summary>
        /// POS guards come in add/list pairs for inventory, location, store area, payment type,
        /// membership and membership level.
        /// </summary>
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
        #region Size groups

        /// <summary>
        /// These two raise the notification with a string literal that the compiler does not check.
        /// Renaming either property needs the string changed to the same text, or bound controls
        /// stop updating.
        /// </summary>
        public bool CanViewSizeGroupList
        {
            get { return canViewSizeGroupList; }
            set
            {
                canViewSizeGroupList = value;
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

        /// <summary>
        /// CanImportBill and CanViewReturnOrderList sit outside any region but work the same way as
        /// the other guards.
        /// </summary>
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

        /// <summary>
        /// Only a counter client acts: it shows a StartingFormModel built with true as a dialog
        /// through the window manager. The result is true once that call returns without throwing.
        /// It is false for every other client type, and whenever anything inside throws, because
        /// the bare catch swallows every exception.
        /// </summary>
        public bool ClearUpDB()
        {
            bool result = false;
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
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

        /// <summary>
        /// Opens the sale-order edit screen as an MDI view titled by the EditSaleOrderTitle key,
        /// fills in its order number, makes it the active item and hides the toolbar.
        /// </summary>
        public void Open_EditSaleOrder(string p_strOrderID)
        {
            // The order number is set through the edit model's own property, which loads the saved
            // order into the screen.
            MivoLix.Views.Sale.SaleOrder.EditSaleOrderModel l_model = OpenMDIView<MivoLix.Views.Sale.SaleOrder.EditSaleOrderModel>("EditSaleOrderTitle");
            l_model.OrderNumber = p_strOrderID;
            // Under Conductor.Collection.OneActive, activating this item makes it the single
            // active screen and deactivates the one that was active before, which stays in Items.
            ActivateItem(l_model);
            // The toolbar is collapsed after activation, so it stays hidden while this screen is
            // in front; nothing here shows it again.
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }


        /// <summary>
        /// The number of uploads still queued in sync_upload_tbl and of those whose last post
        /// failed, as the request viewer lists them.
        /// </summary>
        public void GetNumberRequestOfQueue(ref int num_remainning, ref int num_dead)
        {
            // Each count builds a new RequestReport, so the two numbers come from separate reads
            // and reflect the queues at call time. The values passed in are overwritten, not read.
            num_remainning = new BriviRen.Framework.RequestReport(BriviRen.Framework.ReportType.Remaining).ReportDetail.Count;
            num_dead = new BriviRen.Framework.RequestReport(BriviRen.Framework.ReportType.Failed).ReportDetail.Count;
        }

        /// <summary>
        /// Its signature matches the System.Timers elapsed event. On a suspended computer it
        /// returns at once, without touching the queues or starting the timer again.
        /// </summary>
        public void Check_Request_Failed_Queue(Object sender, ElapsedEventArgs e)
        {
            if (m_IsComputerSuspended == true)
            {
                return;
            }

            try
            {
                // The lock keeps overlapping ticks from inspecting the queues at the same time.
                lock (this.locker_checkFailedQueue)
                {
                    // Only counter clients go further. For other client types the body does
                    // nothing, and the timer is not started again from here.
                    if (m_ClientType == BriviRen.Framework.ClientType.Counter)
                    {
                        var l_failedMovingQueue = new BriviRen.Framework.RequestReport(BriviRen.Framework.ReportType.Failed);

                        var l_cmSer = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current;

                        var l_remainingMovingQueue = new BriviRen.Framework.RequestReport(BriviRen.Framework.ReportType.Remaining);
                        // When the remaining queue's detail is null or empty, the walk is skipped
                        // and control goes straight to restarting the timer.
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
                                // Errors while walking the remaining queue are logged under the
                                // General category and do not block the timer restart below.
                                Logger.Write(String.Format("An Exception in FailedQueue.ReportDetail.Count > 0 {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                        }
                        // The timer is restarted only at the end of a completed counter pass. If
                        // building a report throws, control jumps to the outer catch and this line
                        // is not reached.
                        m_TimerCheckFailedRequestQueue.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Outer failures, such as a report that cannot be built, are logged and swallowed,
                // so the handler does not rethrow them to the timer.
                Logger.Write(String.Format("An Exception in Move_Request_Failed_Queue_To_Remaining_Queue {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }
        #endregion
    }
}
