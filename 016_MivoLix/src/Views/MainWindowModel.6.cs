using Caliburn.Micro;
using DevExpress.Xpf.DemoBase;
using BriviRen.Cache;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Views.Customer;
using MivoLix.Views.Price;
using MivoLix.Views.Purchasing;
using MivoLix.Views.StockInventory.TransferRequest;
using MivoLix.Views.Monitoring;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using MivoLix.Views.CRM;
using MivoLix.Views.CRM.MarketingCampaign;
using MivoLix.Views.MasterData.Membership;
namespace MivoLix.Views
{
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell
    {
        /// <summary>
        /// Returns false when no tag is given. Returns true when no open receipt tab has this
        /// screen name. When one does, returns that tab's IsSellProduct, so a receipt that is not
        /// selling hides the customer option.
        /// </summary>
        public bool CanShowCustomerOption(string parentTag)
        {
            bool bolResult = true;
            if (string.IsNullOrEmpty(parentTag) == false)
            {
                // The tag can only match a tab that is already open, so an empty child list leaves
                // the default of true.
                var children = GetChildren();
                if (children != null && children.Count() > 0)
                {
                    AddSalesReceiptModel addReceiptChildView = null;
                    // Apply visits every child without stopping. If several receipt tabs share the
                    // screen name, the last one visited decides the result.
                    children.Apply(x =>
                    {
                        // This is an exact type check, so a subclass of AddSalesReceiptModel never
                        // matches. Equals compares the screen name case-sensitively.
                        if (x.GetType() == typeof(AddSalesReceiptModel) && (x as AddSalesReceiptModel).ScreenName.Equals(parentTag))
                        {
                            addReceiptChildView = x as AddSalesReceiptModel;
                        }
                    });
                    if (addReceiptChildView != null)
                    {
                        if (addReceiptChildView.IsSellProduct == false)
                        {
                            bolResult = false;
                        }
                    }
                }
            }
            else
            {
                bolResult = false;
            }
            return bolResult;
        }

        #region -  Edit Customer -

        /// <summary>
        /// Opens, or reuses, the customer edit tab and subscribes exactly one update handler: the
        /// receipt screen's handler when a parent is given, otherwise actionHanler.
        /// </summary>
        public void EditCustomerForRetail(string customerCode, object parent, CustomerForRetailViewModel.CustomerUpdateHanler actionHanler = null)
        {

            // OpenMDIView can hand back an existing tab. In that case the steps below reset it
            // before it is shown again.
            var _customer = OpenMDIView<CustomerForRetailViewModel>("EditCustomerForRetail");

            if (_customer == null)
            {
                // A new instance is only added to the shell by ActivateItem at the end.
                _customer = new CustomerForRetailViewModel();
            }
            // A reused tab still holds handlers from its previous use. Detaching them first stops
            // an earlier receipt or caller from getting this customer's updates.
            _customer.RemoveAllEventDelegateUpdated();
            _customer.IsEdit = true;           
            _customer.CanViewCustomerOption = false;
            // Clear and InitData must run before the customer is loaded, or the reset would wipe
            // the loaded record.
            _customer.Clear();
            _customer.InitData();
            _customer.CustomerInfo_LoadCustomerByCustomerCode(customerCode);
            // The birthday is processed after loading because it works on the loaded customer
            // data.
            _customer.ProcessBirthDay();
            // Editing stays open only when the setting equals the enable constant. A missing key
            // or any other value takes the prevent-edit path.
            string strEditFlag = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey("pos_edit_customer_flag");
            if (!Constants.ENABLE_FOR_EDIT_CUSTOMER.Equals(strEditFlag))
            {
                _customer.CheckAndDisableForPreventEdit();
            }
            if (parent != null)
            {
                // A non-null parent must be an AddSalesReceiptModel, or this cast throws before
                // anything is subscribed.
                CustomerForRetailViewModel.CustomerUpdateHanler del = new CustomerForRetailViewModel.CustomerUpdateHanler(((AddSalesReceiptModel)parent).OnCustomerUpdated);
                _customer.CustomerUpdated += del;
                // Each delegate is recorded so that RemoveAllEventDelegateUpdated can detach it
                // the next time this tab is reused.
                _customer.delegateUpdateds.Add(del);
            }
            else
            {
                // actionHanler may be null. Adding a null delegate to the event does nothing, but
                // the null is still added to the list.
                _customer.CustomerUpdated += actionHanler;
                _customer.delegateUpdateds.Add(actionHanler);
            }
            // Activation comes last so the tab appears only once it is fully reset, loaded and
            // subscribed.
            ActivateItem(_customer);
        }
        #endregion -  Edit Customer -

        public void DisplaySalesReceipt(saleReceiptVO p_saleReceiptObj, bool p_bolGetDataFromRemote)
        {
            // A missing receipt or a blank receipt number opens nothing at all.
            if (p_saleReceiptObj != null && String.IsNullOrWhiteSpace(p_saleReceiptObj.receiptNumber) == false)
            {
                var viewSaleReceipt = DisplayMDIView<DisplaySalesReceiptModel>("DisplaySalesReceipt");
                // Both the remote flag and the receipt go in one object, so the screen receives
                // them together in a single assignment.
                if (viewSaleReceipt != null)
                    viewSaleReceipt.ReceiptNumberInfo = new ReceiptNumberInfo
                    {
                        IsGetDataFromRemote = p_bolGetDataFromRemote,
                        SaleReceiptVO = p_saleReceiptObj
                    };
            }
        }

        public void Open_ImportPriceCode()
        {
            DisplayMDIView<ImportPriceCodeViewModel>("ImportPrice");
        }
        public void Open_PriceCodeList()
        {
            DisplayMDIView<DisplayPriceCodeListViewModel>(LanguageKeys.PriceList);
        }
        public void Open_PriceDetail()
        {
            DisplayMDIView<PriceDetailModel>(LanguageKeys.PriceDetail);
        }
        public void Open_DisplayPriceCode()
        {
            DisplayMDIView<DisplayPriceCodeViewModel>(LanguageKeys.PriceCode);
        }

        public void Open_AddVendor()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_DisplayVendor()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_EditVendor()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_AddGoodsReceipt()
        {
            // Only channel "P" gets the pharmacy goods receipt. Every other channel gets the
            // retail one.
            if (Config.GetInstance.Terminal.Channel.Equals("P"))
            {
                DisplayMDIView<BriviRen.Pharmacy.StockTransfer.AddGoodsReceiptModel>(LanguageKeys.PharmacyAddGR_Title);
            }
            else
            {
                DisplayMDIView<AddGoodsReceiptModel>(LanguageKeys.AddGoodsReceipt_Title);
            }
        }

        public void Open_PharmacyAddGoodsReceipt()
        {
            DisplayMDIView<BriviRen.Pharmacy.StockTransfer.AddGoodsReceiptModel>(LanguageKeys.PharmacyAddGR_Title);
        }

        public void Open_DisplayGoodsReceipt()
        {
            DisplayMDIView<DisplayGoodsReceiptModel>(LanguageKeys.DisplayGoodsReceipt_Title);
        }

        public void Open_AddPurchaseOrder()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_HeldReceipt()
        {
            DisplayMDIView<HeldReceiptsModel>(LanguageKeys.HeldReceipt_Title);
        }

        public void Open_PurchaseOrderList()
        {
            OpenGenericItem<IPurchasingOrderList>(LanguageKeys.PurchasingOrder_L);
        }

        public void Open_ReceiptHistory()
        {
            DisplayMDIView<ReceiptsHistoryModel>(LanguageKeys.ReceiptsHistory_Title);
        }

        public void Open_PharmacyReceiptHistory()
        {
            DisplayMDIView<BriviRen.Pharmacy.StockTransfer.GoodsReceiptHistoryModel>(LanguageKeys.PharmacyGRHistory_Title);
        }

        public void Open_AddUserRole()
        {
            DisplayMDIView<Views.MasterData.User.AddUserRole_ViewModel>(LanguageKeys.AddUserRole_Title);
        }

        public void Open_EditUserRole()
        {
            DisplayMDIView<Views.MasterData.User.EditUserRole_ViewModel>(LanguageKeys.EditUserRole_Title);
        }

        public void Open_DisplayUserRole()
        {
            DisplayMDIView<Views.MasterData.User.DisplayUserRole_ViewModel>(LanguageKeys.DisplayUserRole_Title);
        }

        /// <summary>
        /// Function add new membership
        /// </summary>
        public void Open_AddMembership()
        {
            // Clear runs on the screen that DisplayMDIView returns, so a tab that was already open
            // starts blank again.
            DisplayMDIView<AddMembership_ViewModel>(LanguageKeys.AddLoyaltyProgramTitle).Clear();
        }

        /// <summary>
        /// Function display the member ship list
        /// </summary>
        public void Open_DisplayMembership()
        {
            DisplayMDIView<DisplayMembership_ViewModel>(LanguageKeys.LoyaltyProgramListTitle);
        }


        /// <summary>
        /// Function add new membership level
        /// </summary>
        public void Open_AddMembershipLevel()
        {
            // As with add membership, the returned screen is cleared so a reused tab does not show
            // the previous entry.
            DisplayMDIView<Views.MasterData.Membership.AddMembershipLevel_ViewModel>(LanguageKeys.AddLoyaltyLevelTitle).Clear();
        }

        public void Open_EditMembershipLevel()
        {
            DisplayMDIView<Views.MasterData.Membership.EditMembershipLevel_ViewModel>(LanguageKeys.EditLoyaltyLevelTitle);
        }

        /// <summary>
        /// Function display the membership level list
        /// </summary>
        public void Open_DisplayMembershipLevel()
        {
            DisplayMDIView<Views.MasterData.Membership.DisplayMembershipLevel_ViewModel>(LanguageKeys.LoyaltyLevelListTitle);
        }

        public void Open_AddCountry()
        {
            DisplayMDIView<Views.Location.CountryCreateViewModel>(LanguageKeys.AddCountry);
        }
        public void Open_CountriesList()
        {
            DisplayMDIView<Views.Location.CountryDisplayViewModel>(LanguageKeys.CountriesList);
        }

        public void Open_AddProvince()
        {
            DisplayMDIView<Views.Location.ProvinceCreateViewModel>(LanguageKeys.AddProvince);
        }

        public void Open_ProvincesList()
        {
            DisplayMDIView<Views.Location.ProvinceDisplayViewModel>(LanguageKeys.ProvincesList);
        }

        public void Open_AddDistrict()
        {
            DisplayMDIView<Views.Location.DistrictCreateViewModel>(LanguageKeys.AddDistrict);
        }

        public void Open_DistrictsList()
        {
            DisplayMDIView<Views.Location.DistrictDisplayViewModel>(LanguageKeys.DistrictsList);
        }

        public void Open_AddWard()
        {
            DisplayMDIView<Views.Location.WardCreateViewModel>(LanguageKeys.AddWard);
        }

        public void Open_WardsList()
        {
            DisplayMDIView<Views.Location.WardDisplayViewModel>(LanguageKeys.WardsList);
        }

        public void Open_AddStreet()
        {
            DisplayMDIView<Views.Location.StreetCreateViewModel>(LanguageKeys.AddStreet);
        }

        public void Open_StreetsList()
        {
            DisplayMDIView<Views.Location.StreetDisplayViewModel>(LanguageKeys.StreetsList);
        }


        public void Open_AddStaff()
        {
            OpenGenericItem(Constants.STAFF_VIEW_SCREEN, LanguageKeys.AddStaff);
        }

        public void Open_GoalMetric()
        {
            DisplayMDIView<GoalMetric_ViewModel>(LanguageKeys.GoalMetric_Title);
        }

        public void Open_Goal()
        {
            DisplayMDIView<SalesTarget_ViewModel>(LanguageKeys.SalesTarget_Title);
        }

        public void Open_SalesTargetList()
        {
            // Here the test is the reverse of goods receipt: only channel "R" gets the retail
            // list, and any other channel, not just "P", gets the pharmacy list.
            if (Config.GetInstance.Terminal.Channel == "R")
            {
                DisplayMDIView<SalesTargetList_ViewModel>(LanguageKeys.SalesTargetList_Title);
            }
            else
            {
                DisplayMDIView<BriviRen.Pharmacy.SalesTarget.SalesTargetListViewModel>(LanguageKeys.SalesTargetList_Title);
            }
        }

        public void Open_EditSalesTarget()
        {
            DisplayMDIView<EditSalesTarget_ViewModel>(LanguageKeys.SalesTargetEdit_Title);
        }

        public void Open_AddCustomerPayment()
        {
            DisplayMDIView<CustomerPayment_ViewModel>(LanguageKeys.AddCustomerPayment);
        }

        public void Open_CustomerPaymentList()
        {
            DisplayMDIView<CustomerPaymentList_ViewModel>(LanguageKeys.CustomerPaymentList);
        }

        public void Open_AddCustomerComplaint()
        {
            DisplayMDIView<AddComplaintViewModel>("AddCustomerComplaint");
        }

        public void Open_CustomerComplaintList()
        {
            DisplayMDIView<ListComplaintViewModel>("CustomerComplaintList");
        }

        public void Open_AddCustomerCareRule()
        {
            DisplayMDIView<AddCustomerCareRuleViewModel>("AddCustomerCareRule");
        }

        public void Open_EditCustomerCareRule()
        {
            DisplayMDIView<EditCustomerCareRuleViewModel>("EditCustomerCareRule");
        }

        public void Open_CustomerCareRuleList()
        {
            DisplayMDIView<ListCustomerCareRuleViewModel>("CustomerCareRuleList");
        }

        public void Open_DisplayStaff()
        {
            DisplayMDIView<DisplayStaff_ViewModel>(LanguageKeys.DisplayStaff_Title);
        }

        public void Open_AddCommon()
        {
            DisplayMDIView<AddCommonDataViewModel>("AddCommonData");
        }

        public void Open_UploadImage(BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest, bool readOnly, ref bool refreshReturnRequest)

        {
            // The dialog gets the return request and the read-only switch when it is constructed.
            var uploadImageModel = new UploadImageModel(returnRequest, readOnly);
            // ShowDialog blocks until the dialog closes, so the refresh flag read below reflects
            // what the user did.
            m_wndManager.ShowDialog(uploadImageModel);

            // The result goes back through the ref parameter. The caller checks it to decide
            // whether to reload the return request.
            refreshReturnRequest = uploadImageModel.RefreshReturnRequest;
        }

        public void Open_DisplayCommon()
        {
            DisplayMDIView<CommonDataListViewModel>("CommonDataList");
        }
        public void Open_Configuration()
        {
            ConfigurationModel model = new ConfigurationModel();
            // The user can change the UI language in this dialog.
            m_wndManager.ShowDialog(model);

            // Raised after the dialog closes so that bindings on UILanguage pick up a new
            // language.
            NotifyOfPropertyChange("UILanguage");
        }
        public void Open_StockScheduler()
        {
            StockSchedulerViewModel model = new StockSchedulerViewModel();
            m_wndManager.ShowDialog(model);
        }
        public void Open_GetBackCustomerScheduler()
        {
            CustomerSchedulerViewModel model = new CustomerSchedulerViewModel();
            m_wndManager.ShowDialog(model);
        }
        public void Open_PurchaseRequestTester()
        {
            SchedulerReplenishmentTesterViewModel model = new SchedulerReplenishmentTesterViewModel();
            m_wndManager.ShowDialog(model);
        }
        public void Open_PurchaseRequestService()
        {
            SchedulerReplenishmentServiceViewModel model = new SchedulerReplenishmentServiceViewModel();
            m_wndManager.ShowDialog(model);
        }

        public void Open_TerminalList()
        {
            // Same channel rule as the sales target list: retail terminals only for "R", the
            // mobile device list for every other channel.
            if (Config.GetInstance.Terminal.Channel == "R")
            {
                DisplayMDIView<DisplayTerminalListViewModel>(LanguageKeys.TerminalList);
            }
            else
            {
                DisplayMDIView<BriviRen.Pharmacy.MobileDevice.MobileDeviceListViewModel>("MobileList/Title");
            }
        }

        public void Open_DataSynchronization()
        {
            // The synchronize screen is resolved by its export name from the IoC container, not
            // created here.
            var systemSynchronizeScreen = IoC.Get<IScreen>("SYSTEM_SYNCHRONIZE");

            m_wndManager.ShowDialog(systemSynchronizeScreen);
        }

        public void Open_CheckUpdate()
        {
            CheckUpdateModel wndCheckUpdate = new CheckUpdateModel();
            m_wndManager.ShowDialog(wndCheckUpdate);
        }
        public void Open_PrinterSetup()
        {
            PrinterSetupModel model = new PrinterSetupModel();
            m_wndManager.ShowDialog(model);
        }

        public void Open_BoostConfig()
        {
            MivoLix.Views.Boost.BoostConfigViewModel model = new MivoLix.Views.Boost.BoostConfigViewModel();
            m_wndManager.ShowDialog(model);
        }

        public void Open_DailyReportConfig()
        {
            Master_Data.DailyReportConfigViewModel model = new Master_Data.DailyReportConfigViewModel();
            m_wndManager.ShowDialog(model);
        }

        public void Open_CheckDuplicationFields()
        {
            DisplayMDIView<CheckDuplicationFieldsViewModel>(LanguageKeys.CheckDuplicationFields);
        }
        /// <summary>
        /// Open dialog select item for product
        /// </summary>
        public void Open_SelectItemToReceiveDialog()
        {
            SelectItemToReceive_DlgModel model = new SelectItemToReceive_DlgModel();
            m_wndManager.ShowDialog(model);
            
        }

       public void Open_OnHoldBillListDialog(object p_Subcriber)
        {
        }

        /// <summary>
        /// Runs the external barcode tool from the path in store config and waits for it to finish.
        /// </summary>
        public void Call_PrintBarCode_Exe()
        {
            Process extenalProcess = new Process();
            try
            {
                extenalProcess.StartInfo.FileName = Config.GetInstance.Store.BarcodeAppPath;
                extenalProcess.StartInfo.CreateNoWindow = true;
                extenalProcess.Start();
                // WaitForExit blocks the calling thread, and so the shell, until the barcode tool
                // exits.
                extenalProcess.WaitForExit();

            }
            catch (Exception ex)
            {
                // The process handle is released here only on failure. On the normal path it is
                // not closed.
                extenalProcess.Close();
                m_logWriter.Write(string.Format("Exception when call file print bar code exe: {0}", ex.ToString()), "General", 1);

                // The "UI Policy" exception policy decides whether the error propagates. A bare
                // throw keeps the original stack trace.
                bool isRethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (isRethrow)
                {
                    throw;
                }
            }
        }
        public void Open_UserGuide()
        {
            try
            {
                // The guide is located next to the executing assembly, not in the current
                // directory. Process.Start with a document path opens it in the program the shell
                // associates with that file type.
                var p = Process.Start(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FormatFiles\EVNETIX-User Guide.xls");
            }
            catch (Exception ex)
            {
                // This logs and then applies the same UI policy as the barcode tool.
                m_logWriter.Write(string.Format("Exception when open user guide: {0}", ex.ToString()), "General", 1);

                bool isRethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (isRethrow)
                {
                    throw;
                }
            }
        }
        public void Open_VoucherList()
        {
            DisplayMDIView<DisplayVoucherViewModel>(LanguageKeys.ListVoucher);
        }
        public void Open_MasterVoucherList()
        {
            DisplayMDIView<DisplayMasterVoucherViewModel>(LanguageKeys.ListMasterVoucher);
        }
        public void Open_GenerateVoucher()
        {
            DisplayMDIView<GenerateVoucherViewModel>(LanguageKeys.GenerateVoucher);
        }
        public void OpenMembershipLevel()
        {

        }
        
        public void Open_ImportVoucher()
        {
            DisplayMDIView<NewVoucherViewModel>(LanguageKeys.NewVoucherList);
        }
        public void Open_ProductHierarchyMappingFile()
        {
            DisplayMDIView<Views.Master_Data.ProductHierarchyMappingFile.ProductHierarchyMappingFileViewModel>(LanguageKeys.ProductHierarchyMappingFileTitle);
        }
        public void Open_ApprovalList()
        {
            DisplayMDIView<Views.Master_Data.ApprovalList.ApprovalListViewModel>(LanguageKeys.ApprovalList);
        }
        public void Open_ElredexCodeConversion()
        {
            DisplayMDIView<Views.Master_Data.ElredexCodeConversion.ElredexCodeConversionViewModel>(LanguageKeys.ElredexCodeConversionTitle);
        }
        public void Open_CounterMapping()
        {
            DisplayMDIView<Views.Master_Data.CounterMapping.CounterMappingViewModel>(LanguageKeys.CounterMappingTitle);
        }
        public void Open_CounterBrand()
        {
            DisplayMDIView<Views.Master_Data.CounterBrand.CounterBrandViewModel>(LanguageKeys.CounterBrandTitle);
        }
        #region Metric creation

        public void Open_AddMetric()
        {
            DisplayMDIView<GoalMetric_ViewModel>(LanguageKeys.AddMetric);
        }
        public void Open_MetricList()
        {
            DisplayMDIView<GoalMetricList_ViewModel>(LanguageKeys.MetricList);
        }


        #endregion
        public void Open_AddSubList()
        {
            DisplayMDIView<AddSubscriberListViewModel>("TitleAddSubList");
        }
        public void Open_SubList()
        {
            DisplayMDIView<SubscriberListViewModel>("TitleSubList");
        }

        /// <summary>
        /// Opens the campaign page in the default handler for the configured address.
        /// </summary>
        public void Open_AddMarketing()
        {
            try
            {
                string strUrlSms = Config.GetInstance.Terminal.EmailSmsCampaign;
                // An empty or missing address shows an error instead of starting a process.
                if (!string.IsNullOrEmpty(strUrlSms)) 
                { 
                    Process.Start(strUrlSms);
                }
                else
                { 
                     DialogHelper.ShowErrorMessage(Views.Common.LanguageResource.GetLanguage(Constants.ERROR_URL_SMS_CAMPAIGN_NOT_FOUND)); 
                }
            }
            catch (Exception ex) 
            { 
                // Unlike the barcode and guide handlers, failures here are only logged. No
                // exception policy is applied and nothing is rethrown.
                Logger.Write(string.Format("An Exception in Open_AddMarketing {0}\n{1}", ex.Message, ex.StackTrace), "General"); 
            }
        }

        public void Open_MarketingList()
        {
            DisplayMDIView<MarketingCampaignListModel>("TitleMarketingList");
        }

        public void Open_EmailTemplateList()
        {
        }

        public void Open_AddEmailTemplate()
        {
        }
        public void Open_EditReturnRequest()
        {
            DisplayMDIView<ReturnRequestEditViewModel>("TitleAddEmail");
        }

        public void Open_ASNList()
        {
            DisplayMDIView<ASNListViewModel>("TitleASNList");

        }

        /// <summary>
        /// Open dialog confirm return with order
        /// </summary>
        /// <param name="p_Subcriber"></param>
        public void Open_ReturnConfirm(object p_Subcriber)
        {
            // The caller builds the dialog model. The shell only shows it modally and blocks until
            // it closes.
            m_wndManager.ShowDialog(p_Subcriber);
        }
        public void Open_SellGiftCard(object p_Subcriber)
        {
            m_wndManager.ShowDialog(p_Subcriber);
        }
        public void Open_ConfirmSellGiftCard(object p_Subcriber)
        {
            m_wndManager.ShowDialog(p_Subcriber);
        }
        public void OpenCompetitorList()
        {
            DisplayMDIView<BriviRen.Pharmacy.Competitor.CompetitorListViewModel>(LanguageKeys.PharmacyCompetitorList_Title);
        }
        
        public void OpenEditCompetitor()
        {
            DisplayMDIView<BriviRen.Pharmacy.Competitor.EditCompetitorViewModel>(LanguageKeys.PharmacyEditCompetitor_Title);
        }

        public void OpenPODList()
        {
            DisplayMDIView<BriviRen.Pharmacy.POD.PODListViewModel>(LanguageKeys.PharmacyPODList_Title);
        }

        public void OpenAddPOD()
        {
            DisplayMDIView<BriviRen.Pharmacy.POD.AddPODModel>(LanguageKeys.PharmacyAddPOD_Title);
        }

        public void OpenAddReminder()
        {
            DisplayMDIView<BriviRen.Pharmacy.Reminder.AddReminderViewModel>(LanguageKeys.PharmacyAddReminder_Title);
        }

        public void OpenReminderList()
        {
            DisplayMDIView<BriviRen.Pharmacy.Reminder.ReminderListViewModel>(LanguageKeys.PharmacyReminderList_Title);
        }

        public void Open_PendingTaskList()
        {
            DisplayMDIView<Views.PendingTask.PendingTaskViewModel>("PendingTaskList");
        }

        /// <summary>
        /// Caliburn.Micro binds each Can-prefixed property as the guard of the action with the same
        /// suffix. Raising the change notification makes bound menu items re-check their enabled
        /// state, so every setter must notify.
        /// </summary>
        public bool CanSynchronize
        {
            get { return _canSynchronize; }
            set
            {
                _canSynchronize = value;
                NotifyOfPropertyChange(() => CanSynchronize);
            }
        }

        public bool CanSynchronizeSaleReceipt
        {
            get { return _canSynchronizeSaleReceipt; }
            set
            {
                _canSynchronizeSaleReceipt = value;
                NotifyOfPropertyChange(() => CanSynchronizeSaleReceipt);
            }
        }

        public bool CanViewRequest
        {
            get { return _canViewRequest; }
            set
            {
                _canViewRequest = value;
                NotifyOfPropertyChange(() => CanViewRequest);
            }
        }

        /// <summary>
        /// The setters always raise a notification, even when the value is unchanged, so repeated
        /// permission loads still refresh the menu.
        /// </summary>
        public bool CanCleanUpLocalDatabase
        {
            get { return _CanCleanUpLocalDatabase; }
            set
            {
                _CanCleanUpLocalDatabase = value;
                NotifyOfPropertyChange(() => CanCleanUpLocalDatabase);
            }
        }

        public bool CanResetLocalInventory
        {
            get { return canResetLocalInventory; }
            set
            {
                canResetLocalInventory = value;
                NotifyOfPropertyChange(() => CanResetLocalInventory);
            }
        }

        public bool CanImportSalesList
        {
            get { return _CanImportSalesList; }
            set
            {
                _CanImportSalesList = value;
                NotifyOfPropertyChange(() => CanImportSalesList);
            }
        }

        public bool CanChangePassWord
        {
            get { return _canChangePassWord; }
            set
            {
                _canChangePassWord = value;
                NotifyOfPropertyChange(() => CanChangePassWord);
            }
        }

        public bool CanClosing
        {
            get { return _canClosing; }
            set
            {
                _canClosing = value;
                NotifyOfPropertyChange(() => CanClosing);
            }
        }
        //Admin features
        //Role
        public bool CanAddCommonData
        {
            // These admin permissions follow the same pattern: store the value, then notify so the
            // matching menu entry is enabled or disabled.
            get { return _canAddCommonData; }
            set
            {
                _canAddCommonData = value;
                NotifyOfPropertyChange(() => CanAddCommonData);
            }
        }

        public bool CanViewCommonDataList
        {
            get { return _canViewCommonDataList; }
            set
            {
                _canViewCommonDataList = value;
                NotifyOfPropertyChange(() => CanViewCommonDataList);
            }
        }

        public bool CanAddUserRole
        {
            get { return _canAddUserRole; }
            set
            {
                _canAddUserRole = value;
                NotifyOfPropertyChange(() => CanAddUserRole);
            }
        }

        public bool CanViewUserRoleList
        {
            get { return _canViewUserRoleList; }
            set
            {
                _canViewUserRoleList = value;
                NotifyOfPropertyChange(() => CanViewUserRoleList);
            }
        }
        //Counter
        public bool CanAddCounter
        {
            get { return _canAddCounter; }
            set
            {
                _canAddCounter = value;
                NotifyOfPropertyChange(() => CanAddCounter);
            }
        }

        public bool CanViewCounterList
        {
            get { return _canViewCounterList; }
            set
            {
                _canViewCounterList = value;
                NotifyOfPropertyChange(() => CanViewCounterList);
            }
        }
        //Country
        public bool CanAddCountry
        {
            get { return _canAddCountry; }
            set
            {
                _canAddCountry = value;
                NotifyOfPropertyChange(() => CanAddCountry);
            }
        }

        public bool CanViewCountryList
        {
            get { return _canViewCountryList; }
            set
            {
                _canViewCountryList = value;
                NotifyOfPropertyChange(() => CanViewCountryList);
            }
        }
        //Province
        public bool CanAddProvince
        {
            get { return _canAddProvince; }
            set
            {
                _canAddProvince = value;
                NotifyOfPropertyChange(() => CanAddProvince);
            }
        }

        public bool CanViewProvinceList
        {
            get { return _canViewProvinceList; }
            set
            {
                _canViewProvinceList = value;
                NotifyOfPropertyChange(() => CanViewProvinceList);
            }
        }

        //Cities
        public bool CanAddCity
        {
            get { return _canAddCity; }
            set
            {
                _canAddCity = value;
                NotifyOfPropertyChange(() => CanAddCity);
            }
        }

        public bool CanViewCityList
        {
            get { return _canViewCityList; }
            set
            {
                _canViewCityList = value;
                NotifyOfPropertyChange(() => CanViewCityList);
            }
        }
        //District
        public bool CanAddDistrict
        {
            get { return _canAddDistrict; }
            set
            {
                _canAddDistrict = value;
                NotifyOfPropertyChange(() => CanAddDistrict);
            }
        }

        public bool CanViewDistrictList
        {
            get { return _canViewDistrictList; }
            set
            {
                _canViewDistrictList = value;
                NotifyOfPropertyChange(() => CanViewDistrictList);
            }
        }

        //Ward
        public bool CanAddWard
        {
            get { return _canAddWard; }
            set
            {
                _canAddWard = value;
                NotifyOfPropertyChange(() => CanAddWard);
            }
        }

        public bool CanViewWardList
        {
            get { return _canViewWardList; }
            set
            {
                _canViewWardList = value;
                NotifyOfPropertyChange(() => CanViewWardList);
            }
        }

        //Street
        public bool CanAddStreet
        {
            get { return _canAddStreet; }
            set
            {
                _canAddStreet = value;
                NotifyOfPropertyChange(() => CanAddStreet);
            }
        }

        public bool CanViewStreetList
        {
            get { return _canViewStreetList; }
            set
            {
                _canViewStreetList = value;
                NotifyOfPropertyChange(() => CanViewStreetList);
            }
        }



        //CardType
        public bool CanAddCardType
        {
            get { return _canAddCardType; }
            set
            {
                _canAddCardType = value;
                NotifyOfPropertyChange(() => CanAddCardType);
            }
        }

        public bool CanViewCardTypeList
        {
            get { return _canViewCardTypeList; }
            set
            {
                _canViewCardTypeList = value;
                NotifyOfPropertyChange(() => CanViewCardTypeList);
            }
        }


        //Voucher

        public bool CanAddVoucher
        {
            get { return _canAddVoucher; }
            set
            {
                _canAddVoucher = value;
                NotifyOfPropertyChange(() => CanAddVoucher);
            }
        }

        public bool CanViewVoucherList
        {
            get { return _canViewVoucherList; }
            set
            {
                _canViewVoucherList = value;
                NotifyOfPropertyChange(() => CanViewVoucherList);
            }
        }
    }
}
