/*
 * Shell menu handlers for sales, point of sale, customers, CRM, surveys, membership, vouchers and
 * customer payments, mostly opening a tab through DisplayMDIView or OpenMDIView or a dialog
 * through m_wndManager. Sale receipt screens are found among the open children by exact type plus
 * a ScreenName tag or display title, reused when present and otherwise created. Customer add and
 * edit screens report back to the calling sale screen through event handlers that are also kept in
 * lists, so a later call can detach them. Sync_SaleReceipt_Payin_Payout_Gift replaces today's
 * local receipts, payments and gift vouchers with the server's copies inside one committable
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Data;
using System.Dynamic;
using System.IO.Compression;
using System.Xml.XPath;
using System.IO;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Timers;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Staff;
using MivoLix.Views.Customer;
using BriviRen.Framework;
using BriviRen.Security;
using MivoLix.Views.Price;
using BriviRen.Language;
using MivoLix.Utilities;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.ServicesInterface.Procurement;
using MivoLix.Views.StockInventory;
using MivoLix.Views.StockInventory.TransferRequest;
using BriviRen.Services.UserServices;
using BriviRenMessage = BriviRen.Language.LanguageManager;
using MivoLix.Views.Master_Data;
using MivoLix.Views.Common;
using MivoLix.Views.Sale;
using MivoLix.Views.Survey;
using BriviRen.Cache;
using Microsoft.Win32;
using MivoLix.Views.CRM;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.AdvanceSearch;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Promotion.Views;
using MivoLix.Views.Catalog;
using MivoLix.Views.StockInventory.StockInventory;
using MivoLix.Views.Master_Data.Inventory;
using MivoLix.Views.Inventory;
using MivoLix.Views.MasterData.Payment;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Views.Purchasing;
using MivoLix.Views.Monitoring;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.Views.MasterData.Membership;
using BriviRen.Common;
using BriviRen.Common.Model;
using BriviRen.Common.Utils;
using BriviRen.DBEntity;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.ReminderServices;
using BriviRen.Services.SyncUploadServices;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfReminderService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Views.MainView;
using Newtonsoft.Json;
using DataTable = System.Data.DataTable;
using Microsoft.Practices.SmartClient;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's menu handlers that open the screens of sales, point of sale, customers, CRM,
    /// surveys, membership, vouchers, gift certificates and customer payments.
    /// </summary>
    public partial class MainWindowModel
    {
        #region Open_AddSaleReceipt
        public void Open_AddSaleReceipt()
        {
            // Logging comes first. Then the cache entry under the key shown is cleared, before any
            // sale screen is looked up or created.
            LogUtil.WriteLog("OPEN ADD SALES RECEIPT SCREEN", BriviRen.Framework.LogCategory.General, TraceEventType.Information);
            // clear cache form add sales receipt

            IoC.Get<BriviRen.Cache.MemCache.ICache>().Clear("__.__temp");
            // The shell toolbar is collapsed whether the sale screen is reused or new.
            ToolbarVisibility = Visibility.Collapsed;
            IScreen iSalesReceiptScreen = null;
            // Every open child is visited. A match needs the exact runtime type, so a subclass of
            // AddSalesReceiptModel is not taken. Because Apply does not stop early, the last
            // POS_TAG screen visited wins if there are several.
            IEnumerable<IScreen> iListScreen = GetChildren();
            iListScreen.Apply((x) =>
            {
                if (x.GetType() == typeof(AddSalesReceiptModel))
                {
                    if ((x as AddSalesReceiptModel).ScreenName == "POS_TAG")
                    {
                        iSalesReceiptScreen = x;
                    }
                }
                ;
            });
            // When no POS_TAG screen is open, a new one is built with constructor argument false
            // (the re-add handler below passes true) and tagged. The next call here and
            // CanShowCustomerOption then find this same instance.
            if (iSalesReceiptScreen == null)
            {
                //add new sales receipt form
                iSalesReceiptScreen = new AddSalesReceiptModel(false);
                (iSalesReceiptScreen as AddSalesReceiptModel).ScreenName = "POS_TAG";
            }
            // ActivateItem brings the reused screen forward or shows the new one.
            ActivateItem(iSalesReceiptScreen);
        }
        #endregion Open_AddSaleReceipt

        #region Open_SalesHistory
        public void Open_SalesHistory()
        {
            DisplayMDIView<SalesHistoryViewModel>("SalesHistory");
        }
        #endregion Open_SalesHistory

        #region Open_CustomersList
        public void Open_CustomersList()
        {
            DisplayMDIView<CustomersListViewModel>("CustomersList");
        }
        #endregion Open_CustomersList

        #region Open_SurveyList
        public void Open_SurveyList()
        {
            DisplayMDIView<SurveyListViewModel>("SurveyList");
        }
        #endregion Open_SurveyList

        #region Open_AddSurvey
        public void OpenAddSurvey()
        {
            DisplayMDIView<AddSurveyViewModel>("AddSurvey/Title");
        }
        #endregion Open_AddSurvey

        #region Open_AddQuestion
        public void OpenAddQuestion()
        {
            DisplayMDIView<AddQuestionViewModel>("AddQuestion");
        }
        #endregion Open_AddQuestion

        #region Open_CustomerCallingList
        public void Open_CustomerCallingList()
        {
            DisplayMDIView<CustomerCallingListViewModel>("CustomerCalling/CustomerCallingList");
            // The toolbar is collapsed only after the calling list has been displayed.
            ToolbarVisibility = Visibility.Collapsed;
        }
        #endregion Open_CustomerCallingList

		/// <summary>
		/// Open the Customer Advance Search
		/// </summary>
		public void Open_AdvanceSearchCustomer(object p_Subcriber)
		{
			// The dialog is always built with true and with export allowed. First, last and full
			// name start as empty strings, so a subscriber of any other type opens the search with
			// blank names and no code or phone.
			CustomerAdvanceSearch_DlgModel obj = new CustomerAdvanceSearch_DlgModel(true);
			string full = "";
			string first = "";
			string last = "";
			obj.AllowExport = true;
			// A sale receipt hands over its current customer as search criteria and becomes the
			// dialog's Parent. Its phone is passed through GetCodeFromMeargedValue rather than
			// used raw, and isSaleScreen marks the dialog as opened from a sale.
			if (p_Subcriber is AddSalesReceiptModel)
			{
				obj.Parent = p_Subcriber;
				obj.Phone = PoSHelper.GetCodeFromMeargedValue(((AddSalesReceiptModel)p_Subcriber).CustomerPhone);
				obj.Code = ((AddSalesReceiptModel)p_Subcriber).CustomerID;
				first = ((AddSalesReceiptModel)p_Subcriber).CustomerFirstName;
				last = ((AddSalesReceiptModel)p_Subcriber).CustomerLastName;
				full = ((AddSalesReceiptModel)p_Subcriber).CustomerName;
				obj.isSaleScreen = true;
			}
			else if (p_Subcriber is AddComplaintViewModel)
			{
				// A complaint stores only a full customer name, so SeperateFirstLastName fills
				// first and last through its ref arguments. The search fields are disabled,
				// IsServer follows the complaint screen, and the complaint's selection handler is
				// attached directly.
				obj.Phone = ((AddComplaintViewModel)p_Subcriber).ComplaintVO.Telephone;
				full = ((AddComplaintViewModel)p_Subcriber).ComplaintVO.CustomerName;
				PoSHelper.SeperateFirstLastName(full, ref first, ref last);
				obj.Code = ((AddComplaintViewModel)p_Subcriber).ComplaintVO.CustomerCode;
				obj.IsEnable = false;
				obj.IsServer = ((AddComplaintViewModel)p_Subcriber).IsServer;
				obj.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(((AddComplaintViewModel)p_Subcriber).OnCustomer_SelectionChanged);
			}
			// This check runs after the branches above, not in place of them. Any subscriber
			// implementing ICustomerViewModel gets OnCustomer_SelectionChanged attached, and for
			// subscribers other than a complaint this is the only way the chosen customer is
			// reported back.
			if (p_Subcriber is ICustomerViewModel)
			{
				obj.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(((ICustomerViewModel)p_Subcriber).OnCustomer_SelectionChanged);
			}
			obj.FirstName = first;
			obj.LastName = last;
			obj.FullName = full;
			// Master data is loaded after all criteria are set and before the dialog is shown.
			obj.LoadMasterData();
			m_wndManager.ShowDialog(obj);
		}

		/// <summary>
		/// Searches for the customer who referred another customer. Only the full name and phone
		/// are prefilled, and the search fields are always disabled for both subscriber types
		/// handled here.
		/// </summary>
		public void Open_AdvanceSearchReferred(object p_Subcriber)
		{
			CustomerAdvanceSearch_DlgModel obj = new CustomerAdvanceSearch_DlgModel(true);
			string full = "";
			// An edit screen searches with IsServer true and a retail customer screen with false.
			// Both pass ReferredByPhone through GetCodeFromMeargedValue and use ReferredByName as
			// the full name.
			if (p_Subcriber is EditCustomerViewModel)
			{
				obj.Phone = PoSHelper.GetCodeFromMeargedValue(((EditCustomerViewModel)p_Subcriber).ReferredByPhone);
				full = ((EditCustomerViewModel)p_Subcriber).ReferredByName;
				obj.IsEnable = false;
				obj.IsServer = true;
			}
			else if (p_Subcriber is CustomerForRetailViewModel)
			{
				obj.Phone = PoSHelper.GetCodeFromMeargedValue(((CustomerForRetailViewModel)p_Subcriber).ReferredByPhone);
				full = ((CustomerForRetailViewModel)p_Subcriber).ReferredByName;
				obj.IsEnable = false;
				obj.IsServer = false;
			}
			// As in the customer search, the selection comes back only through
			// ICustomerViewModel.OnCustomer_SelectionChanged; a subscriber without that interface
			// gets no result.
			if (p_Subcriber is ICustomerViewModel)
			{
				obj.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(((ICustomerViewModel)p_Subcriber).OnCustomer_SelectionChanged);
			}
			obj.FullName = full;
			obj.LoadMasterData();
			m_wndManager.ShowDialog(obj);
		}

		#region Customer-Barcode
		public void Open_CustomerBarcodeList()
		{
			this.DisplayMDIView<CustomerBarcodeListViewModel>("MemberCardList_Title");
		}
        #endregion

		/// <summary>
		/// Opens the same Reminder_DlgViewModel as Open_ReminderViewModel, but under the title key
		/// Reminder and without collapsing the toolbar.
		/// </summary>
		public void Open_Reminder()
		{
			this.DisplayMDIView<MivoLix.Views.Sale.Reminder_DlgViewModel>("Reminder");
		}

		#region Sale
		public void Open_ClosingDlg()
		{
			// The closing, pay-in, report, exchange rate and gift certificate dialogs are each
			// built fresh on every call and shown through m_wndManager.
			m_wndManager.ShowDialog(new ClosingDlgModel());
		}

		/// <summary>
		/// Pay-in or pay-out of the cash drawer; the dialog queues the payment for upload itself.
		/// </summary>
		public void Open_PayIn_Dlg()
		{
			// This is the only dialog here built with an argument, true; the others use
			// parameterless constructors.
			m_wndManager.ShowDialog(new PayIn_DlgModel(true));
		}
		#endregion

		#region Reports
		/// <summary>
		/// Open the Detailed Daily Report dialog
		/// </summary>
		public void Open_DetailedDailyReport()
		{
			m_wndManager.ShowDialog(new DetailedDailyReportModel());
		}

		#endregion

		/// <summary>
		/// Open the Exchange Rate Dialog
		/// </summary>
		public void Open_ExchangeRate()
		{
			m_wndManager.ShowDialog(new ExchangeRate_DlgModel());
		}

		public void Open_GiftCertificate_Dlg()
		{
			m_wndManager.ShowDialog(new GiftCertificate_DlgModel());
		}

		public void Open_Sale(object sender)
		{
			// Precondition: sender is the AddSalesReceiptModel being switched from. Its
			// IsConfirmClose is cleared before DeactivateItem(…, true) closes it further down.
			AddSalesReceiptModel addSalesFrom = sender as AddSalesReceiptModel;
			addSalesFrom.IsConfirmClose = false;
			AddSalesReceiptModel addSale = null;
			string title = String.Empty;

			// The open children are read once here and used for the title lookup in either branch.
			var screens = GetChildren();

			// ModeSaleGiftCard on the sender picks the direction. Trace: a product screen set up
			// in the else branch has ModeSaleGiftCard true, so a switch from it lands here and
			// yields a gift screen with ModeSaleGiftCard false. That screen's own switch then
			// takes the else branch back to product sale.
			if (addSalesFrom.ModeSaleGiftCard)
			{
				LogUtil.WriteLog("SWITCH TO SALE GIFT SERVICE", LogCategory.POS, TraceEventType.Information);
				title = Common.LanguageResource.SALE_GIFT_SERVICE;
				// The target is found by its display title, not by ScreenName. If no open screen
				// has that title, a new POS_TAG screen is made, and the title is assigned to it
				// just below so the next switch finds it.
				IScreen screen = screens.Where(x => x.DisplayName.Equals(title)).FirstOrDefault();
				if (screen == null)
				{
					addSale = new AddSalesReceiptModel(false);
					addSale.ScreenName = "POS_TAG";
				}
				else
				{
					addSale = screen as AddSalesReceiptModel;
				}
				// In this branch the sender is closed after the lookup; in the product branch it
				// is closed before the lookup.
				DeactivateItem(addSalesFrom, true);
				addSale.DisplayName = title;
				addSale.IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_gift_card.png";
				addSale.ModeSaleGiftCard = false;
				addSale.ModeSaleItem = true;
				// With IsSellProduct false, CanShowCustomerOption and Open_AddCustomerRetail hide
				// the customer option for this gift screen.
				addSale.IsSellProduct = false;
			}
			else
			{
				LogUtil.WriteLog("SWITCH TO SALE PRODUCT", LogCategory.POS, TraceEventType.Information);
				DeactivateItem(addSalesFrom, true);
				title = Common.LanguageResource.ADD_SALE_RECEIPT;
				// This branch never assigns DisplayName, so finding the product screen depends on
				// the title it already carries.
				IScreen screen = screens.Where(x => x.DisplayName.Equals(title)).FirstOrDefault();
				if (screen == null)
				{
					addSale = new AddSalesReceiptModel(false);
					addSale.ScreenName = "POS_TAG";
				}
				else
				{
					addSale = screen as AddSalesReceiptModel;
				}
				addSale.IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_create.png";
				addSale.ModeSaleGiftCard = true;
				addSale.ModeSaleItem = false;
				addSale.IsSellProduct = true;
			}
			// The customer is carried over through HoldCustomerInfo only when the sender's
			// CustomerType is 0; for any other value the target keeps its own customer data.
			if (addSalesFrom.CustomerType == 0)
			{
				addSale.HoldCustomerInfo(addSalesFrom);
			}
			ActivateItem(addSale);
		}

		public void Open_AddCustomerRetail(object sender)
		{
			// OpenMDIView returns the retail customer model. RemoveAllEventDelegateCreated then
			// detaches the CustomerCreated handlers recorded in delegateCreateds, so a model
			// returned again does not notify a sale screen from an earlier call.
			CustomerForRetailViewModel l_model = this.OpenMDIView<CustomerForRetailViewModel>("AddCustomerForRetail");
			l_model.RemoveAllEventDelegateCreated();
			AddSalesReceiptModel addSalesContent = null;

			if (sender is AddSalesReceiptModel)
			{
				addSalesContent = sender as AddSalesReceiptModel;
				// The customer option is shown only when the calling sale screen sells products,
				// so CanViewCustomerOption ends up equal to IsSellProduct.
				if (!addSalesContent.IsSellProduct)
				{
					l_model.CanViewCustomerOption = false;
				}
				else
				{
					l_model.CanViewCustomerOption = true;
				}
				// ParentTag keeps the sale screen's ScreenName, which is the value
				// CanShowCustomerOption later looks up.
				l_model.ParentTag = addSalesContent.ScreenName;
				// The handler is both subscribed and recorded in delegateCreateds; the list is
				// what lets the next call remove it.
				CustomerForRetailViewModel.CustomerHandler customerHandler = new CustomerForRetailViewModel.CustomerHandler((sender as AddSalesReceiptModel).OnCustomerCreated);
				l_model.CustomerCreated += customerHandler;
				l_model.delegateCreateds.Add(customerHandler);
			}

			// Any sender other than a sale screen gets a create form with default option
			// visibility and no handler. On every call IsEdit is reset, and Clear runs before
			// InitData.
			l_model.IsEdit = false;
			l_model.Clear();
			l_model.InitData();
			ActivateItem(l_model);
		}

        /// <summary>
        /// Returns false for a null or empty tag, and false when an open sale screen with that
        /// ScreenName has IsSellProduct false. Otherwise it returns true, including when no screen
        /// carries the tag. Example: tag POS_TAG with that screen in gift mode gives false, and tag
        /// POS_TAG with no sale screen open gives true.
        /// </summary>
        public bool CanShowCustomerOption(string parentTag)
        {
            bool bolResult = true;
            if (string.IsNullOrEmpty(parentTag) == false)
            {
                var children = GetChildren();
                if (children != null && children.Count() > 0)
                {
                    AddSalesReceiptModel addReceiptChildView = null;
                    children.Apply(x =>
                    {
                        // A match needs the exact type and an equal ScreenName; when several
                        // screens match, the last one visited decides.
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

        public void EditCustomerForRetail(string customerCode, object parent, CustomerForRetailViewModel.CustomerUpdateHanler actionHanler = null)
        {

            // A null result from OpenMDIView is replaced by a new model, which ActivateItem shows
            // at the end.
            var _customer = OpenMDIView<CustomerForRetailViewModel>("EditCustomerForRetail");

            if (_customer == null)
            {
                _customer = new CustomerForRetailViewModel();
            }
            // Handlers recorded in delegateUpdateds by earlier calls are detached first, leaving
            // only the one attached below.
            _customer.RemoveAllEventDelegateUpdated();
            _customer.IsEdit = true;           
            _customer.CanViewCustomerOption = false;
            // The form is cleared and initialised before the customer is loaded by code, and
            // ProcessBirthDay runs after that load.
            _customer.Clear();
            _customer.InitData();
            _customer.CustomerInfo_LoadCustomerByCustomerCode(customerCode);
            _customer.ProcessBirthDay();
            // The local config key pos_edit_customer_flag decides whether the customer can be
            // edited. Any value other than Constants.ENABLE_FOR_EDIT_CUSTOMER, null included,
            // leads to CheckAndDisableForPreventEdit.
            string strEditFlag = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey("pos_edit_customer_flag");
            if (!Constants.ENABLE_FOR_EDIT_CUSTOMER.Equals(strEditFlag))
            {
                _customer.CheckAndDisableForPreventEdit();
            }
            // A non-null parent must be an AddSalesReceiptModel, and its OnCustomerUpdated is
            // attached. Otherwise actionHanler is attached; with its default of null, the +=
            // leaves the event unchanged.
            if (parent != null)
            {
                CustomerForRetailViewModel.CustomerUpdateHanler del = new CustomerForRetailViewModel.CustomerUpdateHanler(((AddSalesReceiptModel)parent).OnCustomerUpdated);
                _customer.CustomerUpdated += del;
                _customer.delegateUpdateds.Add(del);
            }
            else
            {
                _customer.CustomerUpdated += actionHanler;
                _customer.delegateUpdateds.Add(actionHanler);
            }
            ActivateItem(_customer);
        }
        #endregion -  Edit Customer -

        /// <summary>
        /// Nothing opens when the receipt is null or its receipt number is blank. Otherwise the tab
        /// receives the receipt together with the flag saying whether its data is fetched from the
        /// remote side.
        /// </summary>
        public void DisplaySalesReceipt(saleReceiptVO p_saleReceiptObj, bool p_bolGetDataFromRemote)
        {
            if (p_saleReceiptObj != null && String.IsNullOrWhiteSpace(p_saleReceiptObj.receiptNumber) == false)
            {
                var viewSaleReceipt = DisplayMDIView<DisplaySalesReceiptModel>("DisplaySalesReceipt");
                if (viewSaleReceipt != null)
                    viewSaleReceipt.ReceiptNumberInfo = new ReceiptNumberInfo
                    {
                        IsGetDataFromRemote = p_bolGetDataFromRemote,
                        SaleReceiptVO = p_saleReceiptObj
                    };
            }
        }

        public void Open_HeldReceipt()
        {
            DisplayMDIView<HeldReceiptsModel>(LanguageKeys.HeldReceipt_Title);
        }

        /// <summary>
        /// Function add new membership
        /// </summary>
        public void Open_AddMembership()
        {
            // Clear is called on the returned view model, so the add form starts empty every time
            // this handler runs.
            DisplayMDIView<AddMembership_ViewModel>(LanguageKeys.AddLoyaltyProgramTitle).Clear();
        }

        /// <summary>
        /// Function display the member ship list
        /// </summary>
        public void Open_DisplayMembership()
        {
            DisplayMDIView<DisplayMembership_ViewModel>(LanguageKeys.LoyaltyProgramListTitle);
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

        /// <summary>
        /// The scheduler is shown as a dialog on a new model each call, not as a tab.
        /// </summary>
        public void Open_GetBackCustomerScheduler()
        {
            CustomerSchedulerViewModel model = new CustomerSchedulerViewModel();
            m_wndManager.ShowDialog(model);
        }

        public void Open_CheckDuplicationFields()
        {
            DisplayMDIView<CheckDuplicationFieldsViewModel>(LanguageKeys.CheckDuplicationFields);
        }

        /// <summary>
        /// The voucher and subscriber screens are plain tabs opened by type and title key, with
        /// nothing passed in.
        /// </summary>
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

        public void Open_ImportVoucher()
        {
            DisplayMDIView<NewVoucherViewModel>(LanguageKeys.NewVoucherList);
        }

        public void Open_AddSubList()
        {
            DisplayMDIView<MivoLix.Views.CRM.MarketingCampaign.AddSubscriberListViewModel>("TitleAddSubList");
        }

        public void Open_SubList()
        {
            DisplayMDIView<MivoLix.Views.CRM.MarketingCampaign.SubscriberListViewModel>("TitleSubList");
        }

        public void Open_AddMarketing()
        {
            try
            {
                // The campaign screen is not a tab. The URL from the terminal's EmailSmsCampaign
                // setting is handed to Process.Start, which opens it with the system's default
                // handler.
                string strUrlSms = Config.GetInstance.Terminal.EmailSmsCampaign;
                if (!string.IsNullOrEmpty(strUrlSms)) 
                { 
                    Process.Start(strUrlSms);
                }
                else
                { 
                     // An empty or missing setting shows an error dialog instead.
                     DialogHelper.ShowErrorMessage(Views.Common.LanguageResource.GetLanguage(Constants.ERROR_URL_SMS_CAMPAIGN_NOT_FOUND)); 
                }
            }
            catch (Exception ex) 
            { 
                // Any exception, for example one from Process.Start, is only written to the
                // General log category; the user sees nothing.
                Logger.Write(string.Format("An Exception in Open_AddMarketing {0}\n{1}", ex.Message, ex.StackTrace), "General"); 
            }
        }

        public void Open_MarketingList()
        {
            DisplayMDIView<MivoLix.Views.CRM.MarketingCampaign.MarketingCampaignListModel>("TitleMarketingList");
        }

        public void Open_ViewReturnOrder()
        {
            this.DisplayMDIView<MivoLix.Views.Sale.SaleOrder.ViewReturnOrderModel>("ViewReturnOrderTitle");
            // The return order, reminder and return order list screens each collapse the shell
            // toolbar after being displayed.
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Open_ConfirmReturnOrder()
        {
            this.DisplayMDIView<MivoLix.Views.Sale.SaleOrder.ConfirmReturnOrderModel>("ConfirmReturnOrderTitle");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Open_ReminderViewModel()
        {
            this.DisplayMDIView<MivoLix.Views.Sale.Reminder_DlgViewModel>("ReminderViewModel");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }

        public void Open_ReturnOrderList()
        {
            var venEntity = DisplayMDIView<MivoLix.Views.Sale.SaleOrder.ReturnOrderListModel>("ReturnOrderList");
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
            // The list opened from here always shows its confirm control.
            venEntity.ConfirmVisibility = System.Windows.Visibility.Visible;
        }

        public void Sync_SaleReceipt_Payin_Payout_Gift()
        {
            // Texts come from the XmlDataProvider stored under Language in the application
            // resources. Answering No to the warning leaves all local data untouched.
            System.Windows.Data.XmlDataProvider Language = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            string message = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_Warning_Sync_Receipt");
            string captionMsg = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_WarningCaption");

            if (BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowMessage(message, captionMsg, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            BriviRen.Services.SaleServices.ISSMSaleService saleServices = new BriviRen.Services.SaleServices.CALDAVIOSaleService();
            if (saleServices != null)
            {
                // Clear receipt today
                bool isDeleteSuccessful = false;
                bool isSyncSuccessful = false;
                // The entity context is disposed when this block ends, before the shared
                // connections are closed further down.
                using (BriviRen.DBEntity.RmsEntities entity = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var saleReceipt_tbl = entity.sale_receipt_tbl;
                    var payment_tbl = entity.payment_tbl;
                    var saleReceiptDetail_tbl = entity.sale_receipt_detail_tbl;
                    var voucherGift_tbl = entity.voucher_gift_tbl;

                    // Delete recieved in historyy before call sync function (to avoid duplicating with server)
                    DateTime l_Now = PoSHelper.GetCurrentDateTime();
                    System.Transactions.TransactionOptions l_TxOption = new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted };
                    // Both scopes below run in this one transaction, so the deletes are committed
                    // only together with the inserts that replace them.
                    System.Transactions.CommittableTransaction l_SyncTx = new System.Transactions.CommittableTransaction();

                    try
                    {
                        // This ambient scope runs over l_SyncTx, and its Complete only marks the
                        // delete phase as done. isDeleteSuccessful is set after that, so an
                        // exception from any SaveChanges here skips the insert phase and goes
                        // straight to the outer catch.
                        using (var scope = new System.Transactions.TransactionScope(l_SyncTx))
                        {
                            #region Remove Saoj_Payment_tbl that existing
                            // DateDiff runs in SQL Server and counts day boundaries crossed, so 0
                            // means the payment falls on the same calendar day as l_Now. Example:
                            // with l_Now at 14:00, a payment at 09:00 the same day gives 0 and is
                            // removed, while one at 23:59 the day before gives -1 and stays.
                            var deletePayment = from p in payment_tbl where System.Data.Entity.SqlServer.SqlFunctions.DateDiff("day", l_Now, p.payment_date) == 0 select p;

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
                            var deleteReceipts = from r in saleReceipt_tbl where System.Data.Entity.SqlServer.SqlFunctions.DateDiff("day", l_Now,r.create_date) ==0 select r;
                            
                            if (deleteReceipts != null)
                            {
                                foreach (var receipt in deleteReceipts)
                                {
                                    // Each receipt's detail rows are removed and saved before the
                                    // receipt row itself is removed, so the child rows go first.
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
                            // Only gift vouchers of type 1 are removed, the same type the insert
                            // phase below assigns. They are removed only if their valid_from or
                            // valid_to falls on the same day as l_Now.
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

                            scope.Complete();
                            isDeleteSuccessful = true;
                        }

                        l_TxOption.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                        // The inserts run in a second scope over the same transaction as the
                        // deletes. Nothing is committed yet at this point. If the server calls fail,
                        // the deletes roll back with the inserts and today's local rows stay.
                        using (var scope = new System.Transactions.TransactionScope(l_SyncTx))
                        {
                            bool successful = true;

                            if (isDeleteSuccessful)
                            {
                                //sync from server to client (sale_receipt, sale_receipt_detail, gift_cert, payment)
                                BriviRen.WSProxy.WcfSaleService.saleReceiptSCO sco = new BriviRen.WSProxy.WcfSaleService.saleReceiptSCO();
                                // The search sends the store's DBCode and a created-date range
                                // whose lower and upper bounds are both l_Now. The Specified flags
                                // must be set, or the proxy leaves these optional bounds out of
                                // the request.
                                sco.dbCode = BriviRen.Framework.Config.GetInstance.Store.DBCode;
                                // Only transport recent sale order --> avoid  duplicating error with history data
                                //Intitialize create date range
                                sco.createdDate = new BriviRen.WSProxy.WcfSaleService.searchDateVO();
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
                                    // completed, and those inserts and the deletes roll back when it
                                    // is disposed.
                                    result = saleServices.syncSaleReceipt(sco);
                                    p_paymentList = saleServices.syncPayment(sco);
                                    p_giftCertificatevo = saleServices.syncGiftCertificate(sco);
                                }
                                catch (Exception ex)
                                {
                                    successful = false;
                                    // A FaultException carrying BusinessException has its error
                                    // code translated into a language text; any other exception is
                                    // logged with its full ToString.
                                    System.ServiceModel.FaultException<BriviRen.WSProxy.WcfSaleService.BusinessException> ex2 = ex as System.ServiceModel.FaultException<BriviRen.WSProxy.WcfSaleService.BusinessException>;
                                    message = ex.ToString();
                                    if (ex2 != null)
                                    {
                                        message = MivoLix.Views.Common.LanguageResource.GetLanguage(BriviRen.Framework.WSErrorCode.TranslateErrorCode(ex2.Detail.errorCode));
                                    }
                                    // Sync failures are logged here. The user sees the error
                                    // message at the end.
                                    this.m_logWriter.Write(String.Format("Cannot get data from server, exception = [{0}]", message), "General", 3);
                                }
                                if (p_giftCertificatevo != null)
                                {
                                    foreach (var gift in p_giftCertificatevo)
                                    {
                                        // Each server gift certificate becomes a type 1 voucher
                                        // with no customer and no note. Validity dates are copied
                                        // only when their Specified flags are set, otherwise the
                                        // entity's defaults remain, and each voucher is saved on
                                        // its own.
                                        BriviRen.DBEntity.voucher_gift_tbl giftTbl = voucherGift_tbl.Create();
                                        giftTbl.voucher_gift_code = gift.giftCertificateNumber;
                                        giftTbl.voucher_gift_type = 1;
                                        giftTbl.customer_code = null;
                                        giftTbl.total_value = gift.amount;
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
                                    // InsertPayment only adds to the context, so the standalone
                                    // payments are written by this SaveChanges.
                                    entity.SaveChanges();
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
                                        // update_date is the local clock at insert time, not a
                                        // value from the server.
                                        receipt.update_date = DateTime.Now;

                                        saleReceipt_tbl.Add(receipt);
                                        // Saving right after each receipt is added lets
                                        // receipt.sale_receipt_id hold the key assigned on save
                                        // before the detail rows below copy it.
                                        entity.SaveChanges();

                                        //Store payment
                                        if (transaction.paymentList != null)
                                        {
                                            // Payments nested in a receipt go through the same
                                            // InsertPayment mapping and are only added to the
                                            // context here.
                                            InsertPayment(ref payment_tbl, transaction.paymentList);
                                        }
                                        if (transaction.saleReceiptItemList != null)
                                        {
                                            //Store sale receipt detail
                                            foreach (var item in transaction.saleReceiptItemList)
                                            {
                                                BriviRen.DBEntity.sale_receipt_detail_tbl item_tbl = saleReceiptDetail_tbl.Create();
                                                item_tbl.sale_receipt_id = receipt.sale_receipt_id;
                                                item_tbl.sale_receipt_detail_type = item.saleReceiptItemType;
                                                item_tbl.sku = item.sku;
                                                item_tbl.description = item.description;
                                                item_tbl.quantity = item.quantity;
                                                item_tbl.discount = item.discount;
                                                item_tbl.discount_type = item.discountType;
                                                // Detail tax is set to 0 rather than copied, while
                                                // prices and costs are copied into both the VND and
                                                // USD fields.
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
                                // The deletes and inserts are committed only when all three server
                                // calls succeeded. A partial result leaves the local tables as they
                                // were before the sync.
                                if (successful)
                                {
                                    scope.Complete();
                                    l_SyncTx.Commit();
                                    // isSyncSuccessful is set only after Commit returns, so an
                                    // exception from Commit leaves it false and the error text is
                                    // shown.
                                    isSyncSuccessful = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the delete or insert phases ends up here. It is
                        // logged, and the user receives the error message.
                        this.m_logWriter.Write(String.Format("Sync_SaleReceipt_Payin_Payout_Gift with exception [{0}]", ex.ToString()), "General", 3);
                    }
                }
                // Shared SQL connections are closed whether the sync succeeded or failed.
                BriviRen.Framework.SQLConnectionManager.CloseSharedConnections();

                // The confirmation is shown only when the sync succeeded; otherwise an error.
                message = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName(isSyncSuccessful ? "Message_Inform_Sync_Receipt" : "InvokeWebserviceError");
                captionMsg = BriviRen.Framework.LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("Message_WarningCaption");
                // By this point message holds one of two fixed language texts, so the translated
                // server error built in the catch above reaches only the log.
                if (isSyncSuccessful)
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(message);
                else
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(message);
            }
        }

        private void InsertPayment(ref System.Data.Entity.DbSet<BriviRen.DBEntity.payment_tbl> payment_tbl, BriviRen.WSProxy.WcfSaleService.paymentVO[] p_paymentList)
        {
            // One payment_tbl entity is created per paymentVO, with the local time as update_date
            // and delete_flag false; an empty array adds nothing.
            foreach (var payment in p_paymentList)
            {
                // A payment and its lines are stored as the server sent them; the caller saves.
                BriviRen.DBEntity.payment_tbl paymentTbl = payment_tbl.Create();
                paymentTbl.payment_number = payment.paymentNumber;
                paymentTbl.payment_date = payment.paymentDate;
                paymentTbl.payment_for_code = payment.paymentForCode;
                paymentTbl.amount = payment.amount;
                paymentTbl.customer_code = payment.customerCode;
                paymentTbl.note = payment.note;
                paymentTbl.terminal_code = payment.terminalCode;
                paymentTbl.cashier_code = payment.cashierCode;
                paymentTbl.store_code = payment.storeCode;
                paymentTbl.receipt_number = payment.receiptNumber;
                paymentTbl.update_date = DateTime.Now;
                paymentTbl.delete_flag = false;
                // Detail rows are built with new and attached through the payment's
                // payment_detail_tbl collection, so they are added together with their payment
                // when the caller saves. A null detail list gives a payment with no lines.
                if (payment.paymentDetailVOs != null)
                {
                    foreach (var detail in payment.paymentDetailVOs)
                    {
                        BriviRen.DBEntity.payment_detail_tbl detailTbl = new BriviRen.DBEntity.payment_detail_tbl();
                        detailTbl.payment_type_id = detail.paymentTypeId;
                        detailTbl.payment_detail = detail.paymentDetail;
                        detailTbl.voucher_gift_code = detail.voucherGiftCode;
                        detailTbl.amount = detail.amount;
                        detailTbl.ref_sku = detail.refSku;
                        paymentTbl.payment_detail_tbl.Add(detailTbl);
                    }
                }
                payment_tbl.Add(paymentTbl);
            }
        }

        /// <summary>
        /// re-add sales receipt
        /// </summary>
        public void Open_ReAddSaleReceipt(object sender)
        {
            AddSalesReceiptModel currentModel = sender as AddSalesReceiptModel;
            AddSalesReceiptModel addSaleModel = null;

            // The re-add screen is a single instance tagged READD_POS_TAG, kept apart from the
            // POS_TAG sale screen. As elsewhere, the exact type is required and the last match
            // wins.
            GetChildren().Apply(p =>
            {
                if (p.GetType() == typeof(AddSalesReceiptModel) && "READD_POS_TAG".Equals((p as AddSalesReceiptModel).ScreenName))
                {
                    addSaleModel = p as AddSalesReceiptModel;
                }
            });
            // A new re-add screen is built with constructor argument true and copies the sender's
            // mode. Trace: a sender with ModeSaleGiftCard true, which is a product screen, gives a
            // product re-add screen with IsSellProduct true. Any other sender gives a gift re-add
            // screen with IsSellProduct false, its own title and the gift icon.
            if (addSaleModel == null)
            {
                addSaleModel = new AddSalesReceiptModel(true);

                addSaleModel.ScreenName = "READD_POS_TAG";
                String strDisplayName = null;
                if (currentModel.ModeSaleGiftCard)
                {
                    strDisplayName = LanguageResource.RE_ADD_SALE_RECEIPT;
                    addSaleModel.ModeSaleGiftCard = true;
                    addSaleModel.ModeSaleItem = false;
                    addSaleModel.IsSellProduct = true;
                }
                else
                {
                    strDisplayName = LanguageResource.RE_SALE_GIFT_SERVICE;
                    addSaleModel.DisplayName = strDisplayName;
                    addSaleModel.IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_gift_card.png";
                    addSaleModel.ModeSaleGiftCard = false;
                    addSaleModel.ModeSaleItem = true;
                    addSaleModel.IsSellProduct = false;
                }
            }
            else
            {
                // An existing re-add screen is kept. ChangeMode(true) is called on it only when
                // ValidateUtils.CheckBoolean over the two IsSellProduct values returns false;
                // otherwise its mode is left as it is.
                if (!ValidateUtils.CheckBoolean(currentModel.IsSellProduct, addSaleModel.IsSellProduct))
                {
                    addSaleModel.ChangeMode(true);
                }
            }
            ActivateItem(addSaleModel);
        }
    

        public void ShowImportError(List<BriviRen.Common.Model.ErrorImportDTO> errorList)
        {
            // The null is cast to DataTable to select the ErrorImportDlgModel constructor that
            // takes a list and a DataTable. The dialog is shown through WindowManager with no
            // extra settings.
            WindowManager.ShowDialog(new ErrorImportDlgModel(errorList, (DataTable)null), null);
        }

        public void ShowImportError(errorImportVO[] errorList)
        {
            // Import errors that arrive from the service as errorImportVO[] use the
            // single-argument constructor.
            WindowManager.ShowDialog(new ErrorImportDlgModel(errorList), null);
        }
    }
}
