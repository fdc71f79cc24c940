/*
 * Handles what the shell does once a user logs in on a sales channel, and opens tabbed screens
 * inside the shell's one-active conductor. OnUserLogined stores the channel and refreshes the
 * channel name and language resources when the channel changed. It then starts a cache-loading
 * thread and sets each home-screen and menu flag from the security service's per-operation checks,
 * does follow-up work that depends on the client type, and starts the reminder timer. The MDI
 * helpers search the conductor's current children first, reuse a matching tab, and create a new
 * instance only when none matches. They differ in how they match (type, localized display name or
 * resource key) and in whether they activate the result themselves.
 */
namespace MivoLix.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Caliburn.Micro;
    using BriviRen.ServicesInterface.MDITab;
    using System.ComponentModel.Composition;
    using BriviRen.Framework;
    using System.Threading;
    using BriviRen.Security;
    using BriviRen.Language;
    using System.Diagnostics;
	using System.Reflection;
    using MivoLix.Utilities;
    using System.Windows.Data;
    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.ServicesInterface.Procurement;
    using BriviRen.Services.UserServices;
    using BriviRenMessage = BriviRen.Language.LanguageManager;
    using MivoLix.Views.Common;
    using System.Dynamic;
    using BriviRen.Cache;

    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell, IHandle<object>
    {
        public void OnUserLogined(string channel)
        {
            // The security service resolved here answers every Authorize and CheckORPermission
            // call below. If it cannot be resolved, the method takes the branch that switches
            // features off.
            CALDAVIOSecurityService objectUserInfo = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();

            // The home tab is found among the open children by its LanguageKey "Home". If no such
            // tab is open, or it is not a HomeViewModel, this yields null, and none of the home
            // flags are touched.
            HomeViewModel homeViewModel = GetChildren().Where(x => (x as MDITabViewBase).LanguageKey.Equals("Home")).FirstOrDefault() as HomeViewModel;

            //show app
            Window wdwMain = Application.Current.MainWindow;

            // This flag is 0 when the login channel equals the stored one and 1 otherwise. For
            // example, with "R" stored and a login on "R", it is 0 and the language refresh below
            // is skipped.
            int nIsFirstLogin = Config.GetInstance.Terminal.Channel.Equals(channel) ? 0 : 1;

            // The new channel is stored before ChannelName is read, because the resource lookup on
            // the next line reads it back from the config.
            Config.GetInstance.Terminal.Channel = channel;
            #region change resource for combobox
            // The channel code is used as a language resource key, so the displayed channel name
            // is localized.
            ChannelName = LanguageManager.GetResource(Config.GetInstance.Terminal.Channel);
            // Raising the change notification lets the bound channel combobox pick up the new
            // text.
            NotifyOfPropertyChange(() => ChannelName);
            if (homeViewModel != null)
            {
                // Retail mode on the home screen is set only for the channel code "R". Any other
                // code, including null, gives false.
                homeViewModel.IsRetail = "R".Equals(channel);
            }
            // The application-wide language resources are re-applied only when the channel
            // actually changed, which avoids a needless refresh on a repeat login to the same
            // channel.
            if (nIsFirstLogin != 0)
            {
                App.OnReflectChangeLanguageResource(); 
            }
            #endregion

            #region load data to cache
            // Permissions are granted only when both the security service and the home tab are
            // available. Otherwise the else branch clears a set of flags.
            if (objectUserInfo != null && homeViewModel != null)
            {
                // The cache load runs on its own thread, so the permission setup below goes on
                // alongside it instead of waiting for it.
                new Thread(LoadToCache).Start();

                // Brings the main window to the front once the login is accepted.
                wdwMain.Activate();
                #region Foward To Module
                //Sales
                homeViewModel.AllowAddSaleReceipt = objectUserInfo.Authorize(ListOperationName_New.A_Sales_Receipt);
                if (Config.GetInstance.Terminal.ClientType != ClientType.Counter && Config.GetInstance.Terminal.ClientType != ClientType.Counter)
                {
                    homeViewModel.AllowAddSaleReceipt = false;
                }

                // The closing entry follows the same pattern as sale receipts, with its own
                // operation checked first.
                homeViewModel.AllowClosing = objectUserInfo.Authorize(ListOperationName_New.Closing);
                if (Config.GetInstance.Terminal.ClientType != ClientType.Counter && Config.GetInstance.Terminal.ClientType != ClientType.Counter)
                {
                    homeViewModel.AllowClosing = false;
                }

                homeViewModel.AllowViewSalesHistoryList = objectUserInfo.Authorize(ListOperationName_New.V_Sales_Receipt_L);

                // The home screen has one interactive-report entry for this whole group of report
                // operations. Adding a new report of this kind means adding its operation name to
                // this array.
                string[] orOperationInteractiveReport = { ListOperationName_New.R_Fran_Link_Sale,
                                                            ListOperationName_New.R_Link_Sale_Diag,
                                                            ListOperationName_New.R_Retail_KPI,
                                                            ListOperationName_New.R_Voucher,
                                                            ListOperationName_New.R_Cust_Sell_Out,
                                                            ListOperationName_New.R_Cust_Sell_Out_VALVORIA,
                                                            ListOperationName_New.R_Target,
                                                            ListOperationName_New.R_Bill_Value,
                                                            ListOperationName_New.R_BA_Uni_Size,
                                                            ListOperationName_New.R_CRM_Gift,
                                                            ListOperationName_New.R_CRM_Gift_VALVORIA,
                                                            ListOperationName_New.R_Stock_Move,
                                                            ListOperationName_New.R_OSA,
                                                            ListOperationName_New.R_OSA_VALVORIA,
                                                            ListOperationName_New.R_Base_Sell_Out,
                                                            ListOperationName_New.R_CRM_Product,
                                                            ListOperationName_New.R_Service,
                                                            ListOperationName_New.R_DR_ByBA,
                                                            ListOperationName_New.R_DR_ByAxis,
                                                            ListOperationName_New.R_DR_ByAxis_VALVORIA,
                                                            ListOperationName_New.R_DR_ByCustomer, 
                                                            ListOperationName_New.R_Daily_Sales_All,
                                                            ListOperationName_New.R_Discrepancy_Transfer_Report};
                // The whole array goes to CheckORPermission in one call, which yields the single
                // flag for the grouped entry.
                homeViewModel.AllowViewInteractiveReport = objectUserInfo.CheckORPermission(orOperationInteractiveReport);

                //visit report
                string[] orPermissionVisitReport = {ListOperationName_New.R_CRM_Counter,
                                                            ListOperationName_New.R_Sampling,
                                                            ListOperationName_New.R_Tester,
                                                            ListOperationName_New.R_Cust_Analysis, 
                                                            ListOperationName_New.R_Sell_Out ,
                                                            ListOperationName_New.R_Top_Bottom ,
                                                            ListOperationName_New.R_Stock,
                                                            ListOperationName_New.R_Aver_Bill };
                homeViewModel.AllowViewAnalyzerReport = objectUserInfo.CheckORPermission(orPermissionVisitReport);


                // allow to view service list
                homeViewModel.AllowViewServiceList = objectUserInfo.Authorize(ListOperationName_New.V_Service_L);

                // allow to view item list
                homeViewModel.AllowViewItemList = objectUserInfo.Authorize(ListOperationName_New.V_Item_L);

                // allow to add services
                homeViewModel.AllowAddNewService = objectUserInfo.Authorize(ListOperationName_New.A_Service);

                //allow to view pricing list 
                homeViewModel.AllowViewPricingList = objectUserInfo.Authorize(ListOperationName_New.V_Price_L);
                // Pricing detail has its own operation, separate from the pricing list, so a user
                // may see the list without the detail or the other way round.
                homeViewModel.AllowViewPricingDetail = objectUserInfo.Authorize(ListOperationName_New.V_Price);

                // allow to view customer list
                homeViewModel.AllowViewCustomerList = objectUserInfo.Authorize(ListOperationName_New.V_Customer_L);

                #region Customer Feedback
                // Most feature areas from here on come as a pair: an add operation gates the
                // create entry, and a separate list operation gates the view entry.
                homeViewModel.AllowAddCustomerFeedBack = objectUserInfo.Authorize(ListOperationName_New.A_Cust_Feedback);
                homeViewModel.AllowViewCustomerFeedBackList = objectUserInfo.Authorize(ListOperationName_New.V_Cust_Feedback_L);
                #endregion

                #region EmailOrSMS campaign
                homeViewModel.AllowAddEmailOrSMSCamPaign = objectUserInfo.Authorize(ListOperationName_New.A_Mark_Camp_Email);
                homeViewModel.AllowViewEmailOrSMSCamPaignList = objectUserInfo.Authorize(ListOperationName_New.V_Mark_Camp_L);
                #endregion

                #region Loyalty program
                homeViewModel.AllowAddLoyaltyProgram = objectUserInfo.Authorize(ListOperationName_New.A_Loyalty_Program);
                homeViewModel.AllowViewLoyaltyProgramList = objectUserInfo.Authorize(ListOperationName_New.V_Loyalty_Program_L);
                #endregion

                #region Loyalty Level
                homeViewModel.AllowAddLoyaltyLevel = objectUserInfo.Authorize(ListOperationName_New.A_Loyalty_Level);
                homeViewModel.AllowViewLoyaltyLevelList = objectUserInfo.Authorize(ListOperationName_New.V_Loyalty_Level_L);
                #endregion

                #region Subscriber List
                homeViewModel.AllowAddSubscriberList = objectUserInfo.Authorize(ListOperationName_New.A_Sub_List);
                homeViewModel.AllowViewSubscriberList = objectUserInfo.Authorize(ListOperationName_New.V_Sub_List);
                #endregion

                #region email template
                homeViewModel.AllowAddEmailTemplate = objectUserInfo.Authorize(ListOperationName_New.A_Email_Temp);
                homeViewModel.AllowViewEmailTemplateList = objectUserInfo.Authorize(ListOperationName_New.V_Email_Temp_L);
                #endregion

                #region CRM check duplication
                // Defining duplicate-check fields for CRM is controlled by a single rule
                // operation, with no list counterpart.
                homeViewModel.AllowDefineCheckDuplicationFields = objectUserInfo.Authorize(ListOperationName_New.Define_Check_Dup_Rule);
                #endregion

                #region CRM Program
                homeViewModel.AllowAddCRMProgram = objectUserInfo.Authorize(ListOperationName_New.A_CRM_Program);
                homeViewModel.AllowViewListCRMProgram = objectUserInfo.Authorize(ListOperationName_New.V_CRM_Program_L);
                #endregion
                // Customer barcode has only a list entry, gated by its list operation.
                homeViewModel.AllowViewListCustomerBarcode = objectUserInfo.Authorize(ListOperationName_New.V_CustomerBarcode_L);

                // Service inventory and retail inventory are gated separately, so a user can be
                // given either one without the other.
                homeViewModel.AllowViewServiceInventoryList = objectUserInfo.Authorize(ListOperationName_New.V_Service_Inventory);
                homeViewModel.AllowViewRetailInventoryList =  objectUserInfo.Authorize(ListOperationName_New.V_Retail_Inventory);


                // Creating a transfer request is switched off for every user, whatever permissions
                // they hold.
                homeViewModel.AllowCreateTransferRequest = false;
                // Creating a stock transfer is allowed when the user holds either the external or
                // the internal transfer operation.
                homeViewModel.AllowCreateTransferStock = objectUserInfo.Authorize(ListOperationName_New.CR_Exter_Trans_Stock)
                                                        | objectUserInfo.Authorize(ListOperationName_New.CR_Inter_Trans_Stock);

           
                homeViewModel.AllowAddPhysicalCountRequest =  objectUserInfo.Authorize(ListOperationName_New.A_Phy_Count_Req);
                homeViewModel.AllowViewPhysicalCountRequestList = objectUserInfo.Authorize(ListOperationName_New.V_Phy_Count_Req_L);

                // The goods-receipt entry is gated by the add-receipt operation, and the receipt
                // history has its own operation.
                homeViewModel.AllowViewGoodsReceipt = objectUserInfo.Authorize(ListOperationName_New.A_Good_Receipt);
                homeViewModel.AllowViewGoodReceiptHistory = objectUserInfo.Authorize(ListOperationName_New.V_Good_Receipt_His);

                homeViewModel.AllowAdjustStock = objectUserInfo.Authorize(ListOperationName_New.ADJ_Stock);

                homeViewModel.AllowViewTransferHistory = objectUserInfo.Authorize(ListOperationName_New.V_Trans_Stock_His);

                // The return workflow has three flags: creating a request, listing requests and
                // listing orders, each with its own operation.
                homeViewModel.AllowAddReturnRequest = objectUserInfo.Authorize(ListOperationName_New.A_Return_Req);
                homeViewModel.AllowViewReturnRequestList = objectUserInfo.Authorize(ListOperationName_New.V_Return_Req_L);
                homeViewModel.AllowViewReturnOrderList = objectUserInfo.Authorize(ListOperationName_New.V_Return_Ord_L);

                homeViewModel.AllowViewPhysicalCountHistory = objectUserInfo.Authorize(ListOperationName_New.V_Phy_Count_His);

                // Purchase planning, replenishment, purchase requests, purchase orders and ASN
                // each map to their own add or list operation in the lines that follow.
                homeViewModel.AllowViewPurchasePlanningList = objectUserInfo.Authorize(ListOperationName_New.V_Pur_Plan_L);

                homeViewModel.AllowAddReplenishmentProgram = objectUserInfo.Authorize(ListOperationName_New.A_Rep_Program);

                homeViewModel.AllowAddPurchaseRequest = objectUserInfo.Authorize(ListOperationName_New.A_Pur_Req);
                homeViewModel.AllowViewPurchaseRequestList = objectUserInfo.Authorize(ListOperationName_New.V_Pur_Req_L);

                homeViewModel.AllowAddPurchaseOrder = objectUserInfo.Authorize(ListOperationName_New.A_Pur_Ord);
                homeViewModel.AllowViewPurchaseOrderList = objectUserInfo.Authorize(ListOperationName_New.V_Pur_Ord_L);

                homeViewModel.AllowViewASNList = objectUserInfo.Authorize(ListOperationName_New.V_ASN_L);

                homeViewModel.AllowViewReplenishmentVarianceList = objectUserInfo.Authorize(ListOperationName_New.V_Rep_Variance_L);
                homeViewModel.AllowViewReplenishmentProgramList = objectUserInfo.Authorize(ListOperationName_New.V_Rep_Program_L);
                homeViewModel.AllowAddReplenishmentVariance = objectUserInfo.Authorize(ListOperationName_New.A_Rep_Variance);

                //allow to view reminder
                homeViewModel.AllowViewReminder = objectUserInfo.Authorize(ListOperationName_New.V_Reminder);

                //allow to view pormotion
                homeViewModel.AllowAddPromotion = objectUserInfo.Authorize(ListOperationName_New.A_Promotion);
                homeViewModel.AllowViewPromotionList = objectUserInfo.Authorize(ListOperationName_New.V_Promotion_L);
                //allow to view customer calling list
                homeViewModel.AllowViewCustomerCallingList = objectUserInfo.Authorize(ListOperationName_New.V_Cust_CallingList_L);

                // allow to view survey
                homeViewModel.AllowViewSurveyList = objectUserInfo.Authorize(ListOperationName_New.V_Survey_L);

                //allow to view pending task list
                homeViewModel.AllowViewPendingTaskList = true;

                // The shell's return-order menu item is turned off here, even though the home
                // screen's return-order list follows its own permission above.
                CanViewReturnOrderList = false;
                
                #endregion
                // From here on the flags belong to the shell itself (the Can* members behind the
                // menus), not to the home view model.
                CanSynchronize = objectUserInfo.Authorize(ListOperationName_New.Sync_Data);
                CanChangePassWord = objectUserInfo.Authorize(ListOperationName_New.Change_Pwd);
                CanSynchronizeSaleReceipt = objectUserInfo.Authorize(ListOperationName_New.Sync_Sale);
                CanViewRequest = objectUserInfo.Authorize(ListOperationName_New.V_Request);
                #region Master Data
                // Cleaning up the local database is gated by its own operation, separate from the
                // other master-data items.
                CanCleanUpLocalDatabase = objectUserInfo.Authorize(ListOperationName_New.Clean_Up_DB_Local);

                // Resetting local inventory depends only on the client type and not on a
                // permission: it is off for office clients and on for any other type.
                if (m_ClientType == ClientType.Office)
                {
                    CanResetLocalInventory = false;
                }
                else
                {
                    CanResetLocalInventory = true;
                }

                // Importing bills is the operation that enables the sales-list import menu.
                CanImportSalesList = objectUserInfo.Authorize(ListOperationName_New.Import_Bill);

                // The master-data menus come in add/view pairs, one operation each, for common
                // data, roles, counters and the address levels from country down to street.
                CanAddCommonData = objectUserInfo.Authorize(ListOperationName_New.A_Common);
                CanViewCommonDataList = objectUserInfo.Authorize(ListOperationName_New.V_Common_L);

                CanAddUserRole = objectUserInfo.Authorize(ListOperationName_New.A_Role);
                CanViewUserRoleList = objectUserInfo.Authorize(ListOperationName_New.V_Role_L);

                CanAddCounter = objectUserInfo.Authorize(ListOperationName_New.A_Counter);
                CanViewCounterList = objectUserInfo.Authorize(ListOperationName_New.V_Counter_L);

                CanAddCountry = objectUserInfo.Authorize(ListOperationName_New.A_Country);
                CanViewCountryList = objectUserInfo.Authorize(ListOperationName_New.V_Country_L);

                CanAddProvince = objectUserInfo.Authorize(ListOperationName_New.A_Province);
                CanViewProvinceList = objectUserInfo.Authorize(ListOperationName_New.V_Province_L);

                CanAddDistrict = objectUserInfo.Authorize(ListOperationName_New.A_District);
                CanViewDistrictList = objectUserInfo.Authorize(ListOperationName_New.V_District_L);

                CanAddWard = objectUserInfo.Authorize(ListOperationName_New.A_Ward);
                CanViewWardList = objectUserInfo.Authorize(ListOperationName_New.V_Ward_L);

                CanAddStreet = objectUserInfo.Authorize(ListOperationName_New.A_Street);
                CanViewStreetList = objectUserInfo.Authorize(ListOperationName_New.V_Street_L);

                CanAddCardType = objectUserInfo.Authorize(ListOperationName_New.A_Card_Type);
                CanViewCardTypeList = objectUserInfo.Authorize(ListOperationName_New.V_Card_Type_L);

                #region Voucher
                // Adding a voucher is gated by the I_Voucher operation. Listing, request listing
                // and automatic generation each have their own.
                CanAddVoucher = objectUserInfo.Authorize(ListOperationName_New.I_Voucher);
                CanViewVoucherList = objectUserInfo.Authorize(ListOperationName_New.V_Voucher_L);
                CanViewVoucherRequestList = objectUserInfo.Authorize(ListOperationName_New.V_Voucher_Request_L);
                CanViewGenerateVoucher = objectUserInfo.Authorize(ListOperationName_New.Auto_Generate_Voucher);
                #endregion

                #region mapping file
                // The three mapping-file screens (product hierarchy conversion, code conversion
                // and counter mapping) are each gated by their own add-style operation.
                CanOpenProductHierarchyMappingFile = objectUserInfo.Authorize(ListOperationName_New.A_Prod_Hier_Conver);
                CanOpenElredexCodeConversion = objectUserInfo.Authorize(ListOperationName_New.A_Elredex_Code_Map);
                CanOpenCounterMapping = objectUserInfo.Authorize(ListOperationName_New.A_Counter_Map);
                #endregion

                CanAddStaff = objectUserInfo.Authorize(ListOperationName_New.A_Staff);
                CanViewStaffList = objectUserInfo.Authorize(ListOperationName_New.V_Staff_L);


                CanAddSalesTarget = objectUserInfo.Authorize(ListOperationName_New.A_Sales_Target);
                CanViewSalesTargetList = objectUserInfo.Authorize(ListOperationName_New.V_Sales_Target_L);

                CanAddMetric = objectUserInfo.Authorize(ListOperationName_New.A_Metric);
                CanViewMetricList = objectUserInfo.Authorize(ListOperationName_New.V_Metric_L);

                // Each configuration screen (system, printer, boost, daily report) has its own
                // operation, so the four can be granted separately.
                CanConfig = objectUserInfo.Authorize(ListOperationName_New.Config_S);

                CanConfigPrinter = objectUserInfo.Authorize(ListOperationName_New.Config_P);

                CanConfigBoost = objectUserInfo.Authorize(ListOperationName_New.Config_Boost);

                CanConfigDailyReport = objectUserInfo.Authorize(ListOperationName_New.Config_Daily_Report);

                CanViewterminalList = objectUserInfo.Authorize(ListOperationName_New.V_Terminal_L);

                #region Schedule
                // The four scheduled-job screens are gated one by one by their schedule
                // operations.
                CanViewSche_CustNotGetBack = objectUserInfo.Authorize(ListOperationName_New.Sche_CustNotGetBack);
                CanViewSche_Stock = objectUserInfo.Authorize(ListOperationName_New.Sche_Stock);
                CanViewSche_ReplenishmentForTester = objectUserInfo.Authorize(ListOperationName_New.Sche_Rep_Tester);
                CanViewSche_ReplenishmentForService = objectUserInfo.Authorize(ListOperationName_New.Sche_Rep_Service);
                #endregion

                // These view flags are gated by operations whose names start with A_ (or APP_ for
                // the approval list), not by list operations.
                CanViewCounterBrand = objectUserInfo.Authorize(ListOperationName_New.A_Counter_Brand);
                CanViewMaterialCodeMap = objectUserInfo.Authorize(ListOperationName_New.A_MaterialCode_Map);
                CanViewSITLevel = objectUserInfo.Authorize(ListOperationName_New.A_SIT_Level);
                CanViewApprovalList = objectUserInfo.Authorize(ListOperationName_New.APP_List);

                #endregion Master Data
            }
            else
            {
                #region disallow all
                // Flags are cleared only when the home tab exists. If it is missing, the shell
                // flags are also left as they were.
                if (homeViewModel != null)
                {
                    // The schedule menu flags are cleared first, before the home-screen flags.
                    CanViewSche_CustNotGetBack = false;
                    CanViewSche_Stock = false;
                    CanViewSche_ReplenishmentForTester = false;
                    CanViewSche_ReplenishmentForService = false;

                    // Each home-screen entry listed here is switched off, so nothing on the home
                    // screen stays enabled from an earlier session.
                    homeViewModel.AllowAddSaleReceipt = false;
                    homeViewModel.AllowClosing = false;
                    homeViewModel.AllowViewServiceList = false;
                    homeViewModel.AllowViewItemList = false;
                    homeViewModel.AllowAddNewService = false;
                    homeViewModel.AllowViewPricingList = false;
                    homeViewModel.AllowViewCustomerList = false;
                    homeViewModel.AllowAddCustomerFeedBack = false;
                    homeViewModel.AllowViewCustomerFeedBackList = false;
                    homeViewModel.AllowAddEmailOrSMSCamPaign = false;
                    homeViewModel.AllowViewEmailOrSMSCamPaignList = false;
                    homeViewModel.AllowAddLoyaltyProgram = false;
                    homeViewModel.AllowViewLoyaltyProgramList = false;
                    homeViewModel.AllowAddLoyaltyLevel = false;
                    homeViewModel.AllowViewLoyaltyLevelList = false;
                    homeViewModel.AllowAddSubscriberList = false;
                    homeViewModel.AllowViewSubscriberList = false;
                    homeViewModel.AllowAddEmailTemplate = false;
                    homeViewModel.AllowViewEmailTemplateList = false;
                    homeViewModel.AllowDefineCheckDuplicationFields = false;

                    homeViewModel.AllowViewServiceInventoryList = false;
                    homeViewModel.AllowViewRetailInventoryList = false;
                    homeViewModel.AllowCreateTransferStock = false;
                    homeViewModel.AllowAddPhysicalCountRequest = false;
                    homeViewModel.AllowViewPhysicalCountRequestList = false;

                    homeViewModel.AllowViewGoodsReceipt = false;
                    homeViewModel.AllowViewGoodReceiptHistory = false;

                    homeViewModel.AllowAdjustStock = false;

                    homeViewModel.AllowViewTransferHistory = false;

                    homeViewModel.AllowAddReturnRequest = false;
                    homeViewModel.AllowViewReturnRequestList = false;

                    homeViewModel.AllowViewPhysicalCountHistory = false;

                    homeViewModel.AllowViewPurchasePlanningList = false;

                    homeViewModel.AllowAddReplenishmentProgram = false;

                    homeViewModel.AllowAddPurchaseRequest = false;
                    homeViewModel.AllowViewPurchaseRequestList = false;

                    homeViewModel.AllowAddPurchaseOrder = false;
                    homeViewModel.AllowViewPurchaseOrderList = false;

                    homeViewModel.AllowViewASNList = false;

                    homeViewModel.AllowViewReplenishmentVarianceList = false;
                    homeViewModel.AllowViewReplenishmentProgramList = false;

                    //allow to view reminder
                    homeViewModel.AllowViewReminder = false;

                    //allow to view promotion
                    homeViewModel.AllowAddPromotion = false;
                    homeViewModel.AllowViewPromotionList = false;

                    #region Sync
                    // Sync and request menus are turned off together.
                    CanSynchronize = false;
                    CanSynchronizeSaleReceipt = false;
                    CanViewRequest = false;
                    #endregion

                    #region Disallow Master Data
                    // The master-data menus are cleared pair by pair, add and view together, for
                    // each kind of data.
                    CanAddCommonData = false;
                    CanViewCommonDataList = false;

                    CanAddUserRole = false;
                    CanViewUserRoleList = false;

                    CanAddInventory = false;
                    CanViewInventoryList = false;

                    CanAddLocation = false;
                    CanViewLocationList = false;

                    CanAddStoreArea = false;
                    CanViewStoreAreaList = false;

                    CanAddCountry = false;
                    CanViewCountryList = false;

                    CanAddProvince = false;
                    CanViewProvinceList = false;

                    CanAddCity = false;
                    CanViewCityList = false;

                    CanAddDistrict = false;
                    CanViewDistrictList = false;

                    CanAddWard = false;
                    CanViewWardList = false;

                    CanAddStreet = false;
                    CanViewStreetList = false;

                    CanAddPaymentType = false;
                    CanViewPaymentTypeList = false;

                    CanAddCardType = false;
                    CanViewCardTypeList = false;

                    CanAddMembership = false;
                    CanViewMembershipList = false;

                    CanAddMembershipLevel = false;
                    CanViewMembershipLevelList = false;

                    CanAddStaff = false;
                    CanViewStaffList = false;


                    CanConfig = false;

                    CanConfigPrinter = false;

                    CanConfigBoost = false;

                    CanConfigDailyReport = false;

                    CanViewterminalList = false;

                    // Local database clean-up and local inventory reset are both turned off here,
                    // even though the granting branch sets the reset flag by client type.
                    CanCleanUpLocalDatabase = false;

                    CanResetLocalInventory = false;
                    CanViewSizeGroupList = false;

                    CanImportSizeGroup = false;

                    CanAddCounter = false;
                    #endregion
                    // These last flags are cleared outside the master-data region but are still
                    // part of the same disallow step.
                    homeViewModel.AllowViewCustomerCallingList = false;
                    CanViewCounterBrand = false;
                    CanViewMaterialCodeMap = false;
                    CanViewSITLevel = false;
                    CanViewApprovalList = false;
                }
                #endregion
            }
            // The security service is resolved again here for the client-type follow-up, which
            // runs after either permission branch.
            CALDAVIOSecurityService securityInfo = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            // Office clients pull updated configuration from the server after login.
            if (m_ClientType == ClientType.Office)
            {
                HeadOfficeUtils.UpdateNewConfigFromServer();
            }
            else if (m_ClientType == ClientType.Counter)
            {
                // On counter terminals the login time is recorded only when a user is signed in.
                // The log id that comes back is stored on the current user.
                if (securityInfo.CurrentUser != null)
                {
                    objectUserInfo.CurrentUser.UserLogId = CALDAVIOUserInfoProvider.RecordLoginDateTime(securityInfo.CurrentUser.UserName, securityInfo.CurrentUser.LoginDateTime);
                }
                // Counter terminals also report the application version, the terminal ID and the
                // local database version to the sync upload service.
                CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().UpdateTerminalVersion(Version, Config.GetInstance.Terminal.ID, Config.GetInstance.POS.DBVersion);
            }
            // The reminder timer is started at the end of every login, whichever branch ran above.
            StartTimerCheckNewReminder();
            #endregion
        }

		/// <summary>
		/// Exposes the conductor's open children, so a window list can bind to the tabs that are
		/// currently open.
		/// </summary>
		public IEnumerable<IScreen> WindowListCommands
        {
            get
            {
                return GetChildren();
            }
        }

        /// <summary>
        /// Returns the first open tab of type T, in child order, and activates it as a side effect.
        /// Returns null without creating anything when no child matches.
        /// </summary>
        public T GetMDIView<T>() where T : class
        {
            foreach (IScreen item in GetChildren())
            {
                if (item is T)
                {
                    ActivateItem(item);
                    return (item as T);
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on both the type and the display name. The resource key is localized through
        /// LanguageResource first, so two tabs of the same type with different titles can be told
        /// apart. Like the overload above, the match is activated before it is returned.
        /// </summary>
        public T GetMDIView<T>(string strResourceName) where T : class
        {
            IEnumerable<IScreen> children = GetChildren();
            string displayMenuItemName = LanguageResource.GetLanguage(strResourceName);
            foreach (IScreen item in children)
            {
                if (item is T && item.DisplayName.Equals(displayMenuItemName))
                {
                    ActivateItem(item);
                    return (item as T);
                }
            }
            return null;
        }

        /// <summary>
        /// Finds or creates a tab of type T that is identified by its resource key. It does not
        /// activate the result, so callers such as Open_AddSaleOrder must pass it to ActivateItem
        /// themselves.
        /// </summary>
        public T OpenMDIView<T>(string strResourceName) where T : class, new()
        {
            T aObject = null;
            // The localized title is computed up front but is used only when a new instance has to
            // be created.
            string displayMenuItemName = LanguageResource.GetLanguage(strResourceName);
            foreach (IScreen item in GetChildren())
            {
                if (item is T)
                {
                    IMDITabViewBase aOperation = (IMDITabViewBase)item;
                    // Existing tabs are matched by ScreenName, which holds the raw resource key,
                    // and not by the localized DisplayName. A change of language therefore does
                    // not stop an open tab from being found.
                    if (strResourceName.Equals(aOperation.ScreenName))
                    {
                        aObject = (item as T);
                        break;
                    }
                }
            }
            // A new instance is built only when no open tab matched. It gets both the key and the
            // localized title, so later calls can find it by ScreenName.
            if (aObject == null)
            {
                try
                {
                    aObject = new T();
                    (aObject as IMDITabViewBase).ScreenName = strResourceName;
                    (aObject as IMDITabViewBase).DisplayName = displayMenuItemName;
                }
                catch (Exception ex)
                {
                    // A failure while creating the screen is logged as a warning instead of being
                    // thrown to the menu handler.
                    m_logWriter.Write(string.Format("exception{0}",ex.ToString()), "General", (int) TraceEventType.Warning);
                }
            }
            return aObject;
        }

        /// <summary>
        /// Activates an existing tab whose title matches the localized resource key, or otherwise
        /// creates, titles and activates a new instance. Returns null if construction fails.
        /// </summary>
        public T DisplayMDIView<T>(string strResourceName) where T : class, new()
        {
            T aObject = null;
            foreach (IScreen item in GetChildren())
            {
                // When some open tab has the localized title, the first tab of type T found by
                // GetMDIView<T>() is activated and taken as the result.
                if (LanguageResource.GetLanguage(strResourceName).Equals(item.DisplayName))
                {
                    aObject = this.GetMDIView<T>();
                }
            }
            if (aObject == null)
            {
                // For a new tab the title comes from the language XML data provider held in the
                // application resources under "Language", which is a different lookup from the
                // LanguageResource call used when matching.
                string displayMenuItemName = LanguageDOM.GetLanguageInstance((XmlDataProvider)Application.Current.Resources["Language"]).GetLanguageByTagName(strResourceName);
                try
                {
                    aObject = new T();
                }
                catch (Exception ex)
                {
                    // When construction fails the warning is logged and null is returned, so
                    // nothing is activated.
                    m_logWriter.Write(string.Format("exception{0}", ex.ToString()), "General", (int) TraceEventType.Warning);
                    return null;
                }
                (aObject as IScreen).DisplayName = displayMenuItemName;
                // Activating through the conductor adds the new screen to the children as well as
                // making it the active tab.
                ActivateItem(aObject as IScreen);
            }
            return aObject;
        }

        public void OpenHomeView()
        {
            // Opens the home tab, or brings the existing one forward, using its "Home" resource
            // key.
            DisplayMDIView<HomeViewModel>("Home");
        }

        #region Open functions for menu item

        #region Open_AddSaleOrder
        public void Open_AddSaleOrder()
        {
            // OpenMDIView only finds or creates the tab, so it is activated here. The toolbar is
            // then hidden while the sale order screen is shown.
            ActivateItem(OpenMDIView<MivoLix.Views.Sale.SaleOrder.AddSaleOrderModel>("AddSaleOrderTitle"));
            ToolbarVisibility = Visibility.Collapsed;
        }
        #endregion Open_AddSaleOrder

        #region Open_SaleOrderList
        public void Open_SaleOrderList()
        {
            // Same pattern as adding a sale order: the list tab is reused by its resource key, and
            // the toolbar is collapsed.
            ActivateItem(OpenMDIView<MivoLix.Views.Sale.SaleOrder.ListSaleOrderModel>("SaleOrderListTitle"));
            ToolbarVisibility = Visibility.Collapsed;
        }
        #endregion Open_SaleOrderList

        #region Open_AddReplenishmentVariance
        public void Open_AddReplenishmentVariance()
        {
            // Replenishment variance is opened through the generic path, resolved by its
            // interface, with "Replenishment_A" as the title key.
            OpenGenericItem<IReplenishmentVariance>("Replenishment_A");

        }
        #endregion Open_AddReplenishmentVariance

        /// <summary>
        /// Resolves the screen by the IoC key given. The lookup sits in a lambda, so a new instance
        /// is requested only when no open tab already carries the title.
        /// </summary>
        public void OpenGenericItem(string key, string title, int? param = null)
        {
            // The title goes through as the title key, and the key is captured for the deferred
            // IScreen lookup.
            OpenGenericItem(title, param, () => IoC.Get<IScreen>(key));
        }

        /// <summary>
        /// Shared path for generic screens. It reuses an open tab whose display name equals the
        /// localized title; otherwise it builds one through the selector and initializes it through
        /// IGenericInterface. Either way the tab is retitled and activated.
        /// </summary>
        public void OpenGenericItem(string titleKey, int? param = null, Func<object> selector = null)
        {
            IScreen model = null;
            var l_strTitle = LanguageManager.GetResource(titleKey);
            // Apply visits every child, so if several tabs share the localized title, the last one
            // visited is the one reused.
            this.GetChildren().Apply(x =>
            {
                if (x.DisplayName.Equals(l_strTitle))
                {
                    model = x;
                }
            });
            if (model == null)
            {
                object obj = null;
                // The selector is optional. Without one, or when it yields null, no screen can be
                // built.
                if (selector != null)
                {
                    obj = selector.Invoke();
                }
                if (obj != null)
                {
                    model = obj as IScreen;
                }
                else
                {
                    // When no screen can be obtained, an error dialog is shown and nothing is
                    // activated.
                    DialogHelper.ShowErrorMessage("Under constructor");
                    return;
                }
                (model as IGenericInterface).ClearAllData();
                // A type parameter is applied before Construct when one is given. For example,
                // param 3 calls SetType(3) and then Construct. An existing tab that is reused is
                // not reconstructed, so its param is not applied.
                if (param == null)
                {
                    (model as IGenericInterface).Construct();
                }
                else
                {
                    (model as IGenericInterface).SetType(param.Value);
                    (model as IGenericInterface).Construct();
                }
            }
            // The localized title is set on both new and reused tabs, which keeps the title lookup
            // above working the next time this menu item is opened.
            model.DisplayName = l_strTitle;
            ActivateItem(model);
        }

        /// <summary>
        /// Resolves the screen by its interface type through IoC. As in the keyed overload, the
        /// lookup runs only when no tab with the title is open.
        /// </summary>
        public void OpenGenericItem<Interface>(string titleKey, int? param = null)
        {
            OpenGenericItem(titleKey, param, () => IoC.Get<Interface>());
        }

        #endregion Open functions for menu item
    }
    
}
