using System;
using System.Linq;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using System.Diagnostics;
using Microsoft.Win32;
using MivoLix.Views.DashBoardView;
using MivoLix.Views.Admin;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.CRM;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.Customer;
using MivoLix.Views.AdvanceSearch;
using BriviRen.ServicesInterface;
using BriviRen.Language;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using MivoLix.Views.Promotion;
using BriviRen.Promotion.Views;
using BriviRen.ServicesInterface.Procurement;
using MivoLix.Views.Catalog;
using MivoLix.Views.Catalog.ValueObject;
using System.IO.Compression;
using MivoLix.Views.Price;
using System.Windows;
using System.Windows.Data;
using MivoLix.Views.StockInventory.StockInventory;
using MivoLix.Views.Master_Data.Price;
using MivoLix.Views.Master_Data.EntirePOS;
using MivoLix.Views.Master_Data.Inventory;
using MivoLix.Views.StockInventory.TransferRequest;
using MivoLix.Views.Inventory;
using MivoLix.Views.MasterData.Payment;
using MivoLix.Views.Sale;
using BriviRen.Framework;
using MivoLix.Views.Sale.PoS.Menu;
using MivoLix.Views.Reason.Discount;
using MivoLix.RestaurantModule.RestaurantImp;
using MivoLix.Views.Reason.Void;
using MivoLix.Views.Order;
using MivoLix.Views.Master_Data.Currency;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.ServicesInterface.Main;
using MivoLix.Views.Master_Data.Ingredient;
using System.Xml.XPath;

namespace MivoLix.Views
{
	public partial class MainWindowModel
	{
		#region Procurement Function
		public void Open_AddReplenishmentProgram()
		{
			this.OpenGenericItem<IReplenishmentProgram>("ReplenishmentProgram_A");
		}

		public void Open_ReplenishmentProgramList()
		{
			this.OpenGenericItem<IReplenishmentProgramList>("ReplenishmentProgram_L");
		}

		public void Open_ReplenishmentVarianceList()
		{
			this.OpenGenericItem<IReplenishmentVarianceList>("Replenishment_L");
		}

		public void Open_AddPurchasingRequest()
		{
			this.OpenGenericItem<IPurchasingRequest>("PurchasingRequest_A");
		}

		public void Open_PurchasingRequestList()
		{
			this.OpenGenericItem<IPurchasingRequestList>("PurchasingRequest_L");
		}
		#endregion

		#region Master Data

		#region Ingredient
		/// <summary>
		/// Opens the ingredient form in edit mode. Both IsEdit and SaveNewVis are announced so the
		/// bound controls update.
		/// </summary>
		public void Open_EditIngredient()
		{
			AddIngredientViewModel addIngredient = new AddIngredientViewModel();
			addIngredient.IsEdit = true;
			addIngredient.DisplayName = Common.LanguageResource.GetLanguage("TitleEditIngredient");
			addIngredient.NotifyOfPropertyChange(() => addIngredient.IsEdit);
			addIngredient.NotifyOfPropertyChange(() => addIngredient.SaveNewVis);
			ActivateItem(addIngredient);
		}
		#endregion

		#region Price
		public void Open_AddNewService()
		{
			this.DisplayMDIView<AddNewServiceViewModel>("AddNewService");
		}

		public void Open_ServiceList()
		{
			this.DisplayMDIView<ServiceManagerViewModel>("ServiceList");
		}

		public void Open_PurchasingPlanningList()
		{
			this.OpenGenericItem<IPurchasingPlanningList>(LanguageKeys.PurchasingPlanning_L);
		}

		public void Open_AddNewPurchasingPlanning()
		{
			OpenGenericItem<IPurchasingPlanning>(LanguageKeys.PurchasingPlanning_V);
		}

		public void Open_PPProductResultList()
		{
		}

		public void Open_PPProductList()
		{
		}

		/// <summary>
		/// Only a file whose name ends in "Error.xls" or "Error.xlsx" opens the import error
		/// dialog. Any other chosen file shows message MSG_IMP_005 instead. A cancelled dialog does
		/// nothing.
		/// </summary>
		public void ImportItem()
		{
			OpenFileDialog _openFileDialog = new OpenFileDialog();
			_openFileDialog.Filter = "Excel Files(*.xls,*.xlsx)|*.xls;*.xlsx";
			_openFileDialog.FilterIndex = 1;
			_openFileDialog.Multiselect = false;
			// The language provider comes from the application resource "Language". Translated
			// titles and messages are looked up through it by tag name.
			XmlDataProvider xmlLanguageProvider = System.Windows.Application.Current.Resources["Language"] as XmlDataProvider;
			bool? result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenFileDialog(_openFileDialog);
			if (result == true)
			{
				if (_openFileDialog.FileName.EndsWith("Error.xls") || _openFileDialog.FileName.EndsWith("Error.xlsx"))
				{
					IWindowManager _wndManager = IoC.Get<IWindowManager>();
					ErrorDialogImportItemModel _errorImportItemDialogModel = new ErrorDialogImportItemModel();
					_errorImportItemDialogModel.DisplayName = LanguageDOM.GetLanguageInstance(xmlLanguageProvider).GetLanguageByTagName("ErrorImportItemView");
					_wndManager.ShowDialog(_errorImportItemDialogModel, null);
				}
				else
				{
					string message = LanguageDOM.GetLanguageInstance(xmlLanguageProvider).GetLanguageByTagName("MSG_IMP_005") + @"";
					string strMessageTitle = LanguageDOM.GetLanguageInstance(xmlLanguageProvider).GetLanguageByTagName("Message_InfoCaption");
					DialogHelper.ShowErrorMessage(message);
				};
			}
		}

		private void DisplayImportPrice()
		{

		}

		/// <summary>
		/// Same flow as ImportItem, but it opens the price import error dialog.
		/// </summary>
		public void OpenImportPrice()
		{
			OpenFileDialog _openFileDialog = new OpenFileDialog();
			_openFileDialog.Filter = "Excel Files(*.xls,*.xlsx)|*.xls;*.xlsx";
			_openFileDialog.FilterIndex = 1;
			_openFileDialog.Multiselect = false;
			XmlDataProvider xmlLanguageProvider = System.Windows.Application.Current.Resources["Language"] as XmlDataProvider;
			bool? result = DialogHelper.ShowOpenFileDialog(_openFileDialog);
			if (result == true)
			{
				if (_openFileDialog.FileName.EndsWith("Error.xls") || _openFileDialog.FileName.EndsWith("Error.xlsx"))
				{
					IWindowManager _wndManager = IoC.Get<IWindowManager>();
					ErrorImportPriceModel _errorImportItemDialogModel = new ErrorImportPriceModel();
					_errorImportItemDialogModel.DisplayName = LanguageDOM.GetLanguageInstance(xmlLanguageProvider).GetLanguageByTagName("ErrorImportPrice");
					_wndManager.ShowDialog(_errorImportItemDialogModel, null);
				}
				else
				{
					string message = LanguageDOM.GetLanguageInstance(xmlLanguageProvider).GetLanguageByTagName("MSG_IMP_005") + @"";
					string strMessageTitle = LanguageDOM.GetLanguageInstance(xmlLanguageProvider).GetLanguageByTagName("Message_InfoCaption");
					DialogHelper.ShowErrorMessage(message);
				}

			}

		}

		#endregion

		#region Item
		public void Open_ItemsList()
		{
			this.DisplayMDIView<DisplayItemsListViewModel>("ItemsList");
		}
		public void Open_EditItem()
		{
			this.DisplayMDIView<EditItemViewModel>("EditItem");
		}
		#endregion

		#region Customer
		/// <summary>
		/// Open the Customer Advance Search
		/// </summary>
		public void Open_AdvanceSearchCustomer(object p_Subcriber)
		{
			// Fills the customer search dialog from the calling screen so it opens with the search
			// fields already set. The sales screen gives the phone from its merged value plus
			// separate first and last names. The complaint screen gives one full name, which is
			// split here.
			CustomerAdvanceSearch_DlgModel obj = new CustomerAdvanceSearch_DlgModel(true);
			string full = "";
			string first = "";
			string last = "";
			obj.AllowExport = true;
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
				obj.Phone = ((AddComplaintViewModel)p_Subcriber).ComplaintVO.Telephone;
				full = ((AddComplaintViewModel)p_Subcriber).ComplaintVO.CustomerName;
				PoSHelper.SeperateFirstLastName(full, ref first, ref last);
				obj.Code = ((AddComplaintViewModel)p_Subcriber).ComplaintVO.CustomerCode;
				// For a complaint the dialog is opened with IsEnable false and IsServer taken from
				// the complaint screen.
				obj.IsEnable = false;
				obj.IsServer = ((AddComplaintViewModel)p_Subcriber).IsServer;
				obj.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(((AddComplaintViewModel)p_Subcriber).OnCustomer_SelectionChanged);
			}
			// Handled apart from the branches above, so any ICustomerViewModel gets the selection
			// callback whatever its concrete type. Other callers get a dialog with empty name
			// fields and no callback.
			if (p_Subcriber is ICustomerViewModel)
			{
				obj.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(((ICustomerViewModel)p_Subcriber).OnCustomer_SelectionChanged);
			}
			obj.FirstName = first;
			obj.LastName = last;
			obj.FullName = full;
			// Master data is loaded only after the search fields are set.
			obj.LoadMasterData();
			m_wndManager.ShowDialog(obj);
		}

		/// <summary>
		/// Looks up the "referred by" customer. The customer editor searches on the server and the
		/// retail form does not; both open the dialog with IsEnable false.
		/// </summary>
		public void Open_AdvanceSearchReferred(object p_Subcriber)
		{
			CustomerAdvanceSearch_DlgModel obj = new CustomerAdvanceSearch_DlgModel(true);
			string full = "";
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
			if (p_Subcriber is ICustomerViewModel)
			{
				obj.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(((ICustomerViewModel)p_Subcriber).OnCustomer_SelectionChanged);
			}
			obj.FullName = full;
			obj.LoadMasterData();
			m_wndManager.ShowDialog(obj);
		}
		#endregion

		#region Item
		/// <summary>
		/// Open the Item Advance Search
		/// </summary>
		public void Open_AdvanceSearchItem()
		{
			// The filter dialog is given the window manager and this window.
			m_wndManager.ShowDialog(new ItemFilterView_DlgModel(this.m_wndManager, this));
		}

		public void Open_ShowPromotionCampaign()
		{
		}

		public void Open_AddCartPromotion()
		{
			// Terminal channel "P" uses the pharmacy promotion screen instead of the generic
			// promotion view. Open_AddCRM and Open_InventoriesList branch the same way.
			if (BriviRen.Framework.Config.GetInstance.Terminal.Channel == "P")
			{
				OpenGenericItem("Pharmacy_Promotion_View", LanguageKeys.PROMOTION);
				return;
			}


			this.OpenGenericItem<IPromotionView>(Common.LanguageResource.PROMOTION, 0);
		}
		#endregion
		#region Promotion
		public void Open_PromotionList()
		{
			OpenGenericItem(LanguageKeys.DISPLAY_PROMOTION, 0, () => new DisplayPromotionModel());
		}
		#endregion

		#region Special Promotion
		public void Open_AddSpecialPromotion()
		{
			OpenGenericItem("Promotion_Special_View", "PRO_SPC_001");
		}

		public void Open_ListSpecialPromotion()
		{
			OpenGenericItem("Promotion_Special_List", "PRO_SPC_004");
		}
		#endregion

		#region CRM
		public void Open_AddCRM()
		{
			if (BriviRen.Framework.Config.GetInstance.Terminal.Channel == "P")
			{
				OpenGenericItem("CRM_Pharmacy_Promotion_View", LanguageKeys.CRM_PROMOTION);
				return;
			}
			OpenGenericItem("CRM_PROMOTION", LanguageKeys.CRM_PROMOTION);
		}
		public void Open_DisplayCRM()
		{
			OpenGenericItem("CRM_S1_004", LanguageKeys.DISPLAY_CRM_PROMOTION);
		}

		#endregion

		#region Customer-Barcode
		public void Open_CustomerBarcodeList()
		{
			this.DisplayMDIView<CustomerBarcodeListViewModel>("MemberCardList_Title");
		}
        #endregion

        #region Promotion Campaign
		/// <summary>
		/// Opens the same promotion list as Open_PromotionList.
		/// </summary>
		public void Open_DisplayPromotionCampaign()
		{
            Open_PromotionList();
		}
		#endregion

		#endregion

		#region report
		
		/// <summary>
		/// Open the report interactive tab.
		/// </summary>
		public void Open_InteractiveReport()
		{
			this.OpenGenericItem<IInteractiveReport>("INTERACTIVE");
		}

		/// <summary>
		/// Open the analyzer report tab.
		/// </summary>
		public void Open_AnalyzerReport()
		{
			this.OpenGenericItem<IAnalyzerReport>("ANALYZER");
		}

		#endregion

		#region Reminder
		public void Open_Reminder()
		{
			this.DisplayMDIView<MivoLix.Views.Sale.PoS.ReminderViewModel>("Reminder");
		}

		public void Open_POItemList()
		{
		}

		public void Open_AddNewItemDlg()
		{
			m_wndManager.ShowDialog(new AddNewItemDlgModel());
		}

		public void Open_PurchaseOrder()
		{
			DialogHelper.ShowMessage("This function comment by jdoe");
		}
		#endregion

		#region Inventory
		public void Open_InventoryDetail()
		{
			this.DisplayMDIView<DisplayInventoryDetailsViewModel>("InventoryDetails");
		}

		public void Open_AddZone()
		{
			this.DisplayMDIView<AddZoneViewModel>("AddZone");
		}

		public void Open_ZoneList()
		{
			this.DisplayMDIView<ZoneListViewModel>("ZoneList");
		}

		public void Open_AdvanceSearchRetailInven()
		{
			m_wndManager.ShowDialog(new RetailInvenFilterDlgModel());
		}

		public void Open_CostingDetail()
		{
			m_wndManager.ShowDialog(new CostingDetailsDlgModel());
		}

		public void Open_QuantityDetail()
		{
			m_wndManager.ShowDialog(new QuantityDetailsDlgModel());
		}

		public void Open_MoveInventory()
		{
			m_wndManager.ShowDialog(new MoveInventoryDlgModel());
		}

		public void Open_IncreaseOrDecreaseQty()
		{
			m_wndManager.ShowDialog(new IncreaseOrDecreaseQtyDlgModel());
		}

		public void Open_TrackingDetails()
		{
			m_wndManager.ShowDialog(new TrackingDetailsDlgModel());
		}

        public void Open_AddInventoryStock()
        {
            
            this.DisplayMDIView<CreateStockForInventoryViewModel>("AdjustStock");
        }

		public void Open_InventoryService(object p_Subcriber)
		{
			ServiceInventoryStockViewModel model = this.OpenMDIView<ServiceInventoryStockViewModel>("ServiceInventory");
			ActivateItem(model);
		}

		/// <summary>
		/// Shared by the sale screen and the stock menu. Without an AddSalesReceiptModel the list
		/// opens read-only. From a sale it opens selectable, filtered to this store's inventory,
		/// and selected SKUs go to the sale's OnSelectedSKU.
		/// </summary>
		public void Open_InventoryStockList(object p_Subcriber)
		{
			DisplayInventoryStockViewModel model = this.OpenMDIView<DisplayInventoryStockViewModel>("StocksList");
			AddSalesReceiptModel salesModel = p_Subcriber as AddSalesReceiptModel;
			if (salesModel == null)
			{
				model.StockMode = (int)Constants.StockMode.STOCK_DEFAULT_LIST;
				model.CanSelectItem = false;
				model.NotifyOfPropertyChange(() => model.CanSelectItem);
				model.LoadDataManual();
			}
			else
			{
				model.StockMode = (int)Constants.StockMode.STOCK_SALE_VIEW_LIST;
				model.CanSelectItem = true;
				// The store ID is set and announced before LoadDataManual, so the first load
				// already uses the store filter.
				model.LstInventory = BriviRen.Framework.Config.GetInstance.Store.ID;
				model.NotifyOfPropertyChange(() => model.CanSelectItem);
				model.NotifyOfPropertyChange(() => model.LstInventory);
				model.LoadDataManual();
				model.DoActionForSelectedItemsEvent += new DisplayInventoryStockViewModel.action<BriviRen.WSProxy.WcfInventoryService.stockItemVO>(salesModel.OnSelectedSKU);
			}
			// Raised in both branches because CanSelectItem and StockMode have changed.
			model.NotifyOfPropertyChange(() => model.CanDoActionForSelectedItems);
			ActivateItem(model);
		}

		/// <summary>
		/// Same as the overload above, but callBack is set before the mode so the callback is in
		/// place before the first load.
		/// </summary>
		public void Open_InventoryStockList(Action<BriviRen.WSProxy.WcfInventoryService.stockItemVO[]> callBack, object p_Subcriber)
		{
			DisplayInventoryStockViewModel model = this.OpenMDIView<DisplayInventoryStockViewModel>("StocksList");
			model.callBack = callBack;
			AddSalesReceiptModel salesModel = p_Subcriber as AddSalesReceiptModel;
			if (salesModel == null)
			{
				model.StockMode = (int)Constants.StockMode.STOCK_DEFAULT_LIST;
				model.CanSelectItem = false;
				model.NotifyOfPropertyChange(() => model.CanSelectItem);
				model.LoadDataManual();
			}
			else
			{
				model.StockMode = (int)Constants.StockMode.STOCK_SALE_VIEW_LIST;
				model.CanSelectItem = true;
				model.LstInventory = BriviRen.Framework.Config.GetInstance.Store.ID;
				model.NotifyOfPropertyChange(() => model.CanSelectItem);
				model.NotifyOfPropertyChange(() => model.LstInventory);
				model.LoadDataManual();
				model.DoActionForSelectedItemsEvent += new DisplayInventoryStockViewModel.action<BriviRen.WSProxy.WcfInventoryService.stockItemVO>(salesModel.OnSelectedSKU);
			}
			model.NotifyOfPropertyChange(() => model.CanDoActionForSelectedItems);
			ActivateItem(model);
		}

        public void Open_InventoryStockTransfer()
        {
            // IsSendTransReq is set to false before Init4CreateTransfer, which puts the screen in
            // create-transfer mode rather than send-request mode.
            CreateStockTransferViewModel l_model = this.DisplayMDIView<CreateStockTransferViewModel>("TransferStock");

            l_model.IsSendTransReq = false;
            l_model.Init4CreateTransfer();

            l_model.m_wndManager = this.m_wndManager;
        }

        public void Open_ReturnRequestView()
        {
            ReturnRequestViewModel l_model = this.DisplayMDIView<ReturnRequestViewModel>("AddReturnRequestView");
        }

        public void Open_InventoryCheckList()
        {
            this.DisplayMDIView<InventoryCheckListViewModel>("PhysicalCountHistory");
        }

        public void Open_AddInventoryCheckRequest()
        {
            this.DisplayMDIView<AddInventoryCheckRequestViewModel>("AddPhysicalCountRequest");
        }

        public void Open_AddPhysicalCount()
        {
            this.DisplayMDIView<AddPhysicalCountViewModel>("AddPhysicalCount");
        }

        public void Open_InventoryStockTransferHistory()
        {
            this.DisplayMDIView<DisplayStockTransferViewModel>("TransferHistory");
        }

		public void Open_AddInventory()
		{
			this.DisplayMDIView<InventoryViewModel>("AddCounter");
		}
		public void Open_EditInventory(BriviRen.WSProxy.WcfInventoryService.counterVO counter)
		{
			// Reuses an open counter tab if there is one. LoadData runs after NewCounter and
			// IsEdit are set, so the form loads the given counter in edit mode.
			InventoryViewModel l_model = (this.GetMDIView<InventoryViewModel>() == null ? new InventoryViewModel() : this.GetMDIView<InventoryViewModel>());
			l_model.NewCounter = counter;
			l_model.IsEdit = true;
			l_model.LoadData();
			ActivateItem(l_model);
		}

		/// <summary>
		/// When opened from the counter list, the new form reports changes back to that list.
		/// </summary>
		public void Open_AddInventory(object sender)
		{
			InventoryViewModel model = this.DisplayMDIView<InventoryViewModel>("AddCounter");
			if (sender is InventoriesListViewModel)
			{
				InventoriesListViewModel listModel = (sender as InventoriesListViewModel);
				model.InventoryChanged += new InventoryViewModel.InventoryHandler(listModel.OnChangedInventory);
			}
		}

		public void Open_InventoriesList()
		{
			if (BriviRen.Framework.Config.GetInstance.Terminal.Channel == "P")
			{
				this.DisplayMDIView<BriviRen.Pharmacy.MasterData.Pharmacy.PharmacyListViewModel>("PharmacyList/Title");
				return;
			}
			this.DisplayMDIView<InventoriesListViewModel>("CounterList");
		}

		public void Open_AddLocation()
		{
			this.DisplayMDIView<AddLocationViewModel>("AddLocationTitle");
		}

		public void Open_LocationList()
		{
			this.DisplayMDIView<LocationListViewModel>("LocationList");
		}

		public void Open_AddStoreArea()
		{
			this.DisplayMDIView<AddStoreAreaViewModel>("AddStoreAreaTitle");
		}

		public void Open_StoreAreaList()
		{
			this.DisplayMDIView<StoreAreaListViewModel>("StoreAreaList");
		}
		#endregion

		#region Admin
		/// <summary>
		/// Shows the password warning first. The change dialog opens only after the user closes
		/// that message.
		/// </summary>
		public void Change_Password()
		{
			BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(LanguageManager.GetResource(LanguageKeys.MSG_CHANGE_PASSWORD));
			m_wndManager.ShowDialog(new ChangePassword_DlgModel());
		}
		#endregion

		#region Settings

		#region PaymentTypes
		public void Open_AddPaymentType()
		{
			this.DisplayMDIView<AddPaymentTypeViewModel>("AddPaymentType");
		}

		public void Open_PaymentTypesList()
		{
			this.DisplayMDIView<PaymentTypesListViewModel>("PaymentTypeList");
		}
		#endregion

		#region CardType
		public void Open_AddCardType()
		{
			this.DisplayMDIView<AddCardTypeViewModel>("AddCardType");
		}

		public void Open_CardTypeList()
		{
			this.DisplayMDIView<CardTypeListViewModel>("CardTypeList");
		}
		#endregion

		#endregion

		#region Sale
		public void Open_ClosingDlg()
		{
			m_wndManager.ShowDialog(new ClosingDlgModel());
		}
		#endregion
		#region Window

		#region DataBinding

		public WindowStyle MainWinDowStyle
		{
			get
			{
				return _MainWinDownStyle;
			}
			set
			{
				_MainWinDownStyle = value;
				NotifyOfPropertyChange(() => MainWinDowStyle);
			}
		}
		public Visibility MainTabControl
		{
			get
			{
				return _MainTabControl;
			}
			set
			{
				_MainTabControl = value;
				NotifyOfPropertyChange(() => MainTabControl);
			}
		}
		public Visibility TopControl
		{
			get
			{
				return _TopConTrol;
			}
			set
			{
				_TopConTrol = value;
				NotifyOfPropertyChange(() => TopControl);
			}
		}
		public Visibility BottomControl
		{
			get
			{
				return _BottomControl;
			}
			set
			{
				_BottomControl = value;
				NotifyOfPropertyChange(() => BottomControl);
			}
		}
		#endregion

		/// <summary>
		/// Hides the top, bottom and tab bars and removes the window border. UnFullScreen sets the
		/// same four properties back.
		/// </summary>
		public void FullScreen()
		{
			TopControl = Visibility.Collapsed;
			BottomControl = Visibility.Collapsed;
			MainTabControl = Visibility.Collapsed;
			MainWinDowStyle = WindowStyle.None;
		}
		public void UnFullScreen()
		{
			TopControl = Visibility.Visible;
			BottomControl = Visibility.Visible;
			MainTabControl = Visibility.Visible;
			MainWinDowStyle = WindowStyle.SingleBorderWindow;
		}
		/// <summary>
		/// Switches between full screen and normal view. The _checkFullScreen flag records the
		/// current state, so each call undoes the previous one.
		/// </summary>
		public void MainFullScreen()
		{
			if (_checkFullScreen == true)
			{
				UnFullScreen();
				_checkFullScreen = false;
			}
			else
			{
				FullScreen();
				_checkFullScreen = true;
			}

		}
		/// <summary>
		/// Switches the on-screen keyboard on and off. The keyboard is shown when _MainKeyBoard is
		/// true, so the flag means the keyboard is currently hidden.
		/// </summary>
		public void ShowVirtualKeyBoard()
		{
			if (_MainKeyBoard == true)
			{
				VirtualKeyboard_Dlg.MainKeyBoard.Show();
				_MainKeyBoard = false;
			}
			else
			{
				VirtualKeyboard_Dlg.MainKeyBoard.Hide();
				_MainKeyBoard = true;
			}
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
		#region Private Function
		/// <summary>
		/// Open the Exchange Rate Dialog
		/// </summary>
		public void Open_ExchangeRate()
		{
			m_wndManager.ShowDialog(new ExchangeRate_DlgModel());
		}

		/// <summary>
		/// Open the Expire Date Dialog
		/// </summary>
		/// <param name="p_Subcriber">the subcriber</param>
		public void Open_ExpireDate(object p_Subcriber)
		{
			// The caller supplies the dialog itself. It must be a Screen; anything else is passed
			// on as null.
			m_wndManager.ShowDialog(p_Subcriber as Screen);
		}
		public void Open_GiftCertificate_Dlg()
		{
			m_wndManager.ShowDialog(new GiftCertificate_DlgModel());
		}

		/// <summary>
		/// Switches the point-of-sale tab between gift-card and product mode. The sender must be an
		/// AddSalesReceiptModel; any other sender leaves addSalesFrom null, and the next line then
		/// throws. The flags on the current tab say which mode to switch to.
		/// </summary>
		public void Open_Sale(object sender)
		{
			AddSalesReceiptModel addSalesFrom = sender as AddSalesReceiptModel;
			// Cleared before the tab is deactivated so that closing it does not ask the user to
			// confirm.
			addSalesFrom.IsConfirmClose = false;
			AddSalesReceiptModel addSale = null;
			string title = String.Empty;

			// The tab list is taken once, before any deactivation. The lookups below match an open
			// tab by its translated title.
			var screens = GetChildren();

			if (addSalesFrom.ModeSaleGiftCard)
			{
				LogUtil.WriteLog("SWITCH TO SALE GIFT SERVICE", LogCategory.BUSINESS, TraceEventType.Information);
				title = Common.LanguageResource.SALE_GIFT_SERVICE;
				// An open tab with the gift-card title is reused. Otherwise a new one is created
				// and tagged "POS_TAG", the same tag a new product tab gets.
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
				// In this branch the current tab is closed after the lookup. The product branch
				// closes it before the lookup.
				DeactivateItem(addSalesFrom, true);
				addSale.DisplayName = title;
				addSale.IconLogo = "../../../images/NavigatorIcon/NewIcon/sale_gift_card.png";
				// The target tab's flags are the opposite of the mode it shows: a gift-card tab is
				// marked ModeSaleItem. The check at 763 reads ModeSaleGiftCard, so the next call
				// on this tab switches back to product sale.
				addSale.ModeSaleGiftCard = false;
				addSale.ModeSaleItem = true;
				addSale.IsSellProduct = false;
			}
			else
			{
				LogUtil.WriteLog("SWITCH TO SALE PRODUCT", LogCategory.BUSINESS, TraceEventType.Information);
				DeactivateItem(addSalesFrom, true);
				title = Common.LanguageResource.ADD_SALE_RECEIPT;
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
				// Mirrors the gift-card branch. A product tab is marked ModeSaleGiftCard, so the
				// next call on it switches to gift-card sale.
				addSale.ModeSaleGiftCard = true;
				addSale.ModeSaleItem = false;
				addSale.IsSellProduct = true;
			}
			// Customer details go to the new tab only when CustomerType is 0.
			if (addSalesFrom.CustomerType == 0)
			{
				addSale.HoldCustomerInfo(addSalesFrom);
			}
			// The tab is activated last, after its mode flags and customer details are set.
			ActivateItem(addSale);
		}

		/// <summary>
		/// Reuses or creates the retail customer form. The delegates it registered earlier are
		/// removed first, so a reused form does not send a new customer to an old sales tab as
		/// well.
		/// </summary>
		public void Open_AddCustomerRetail(object sender)
		{
			CustomerForRetailViewModel l_model = this.OpenMDIView<CustomerForRetailViewModel>("AddCustomerForRetail");
			l_model.RemoveAllEventDelegateCreated();
			AddSalesReceiptModel addSalesContent = null;

			if (sender is AddSalesReceiptModel)
			{
				addSalesContent = sender as AddSalesReceiptModel;
				// A gift-card tab, where IsSellProduct is false, hides the customer options. A
				// product tab shows them.
				if (!addSalesContent.IsSellProduct)
				{
					l_model.CanViewCustomerOption = false;
				}
				else
				{
					l_model.CanViewCustomerOption = true;
				}
				l_model.ParentTag = addSalesContent.ScreenName;
				CustomerForRetailViewModel.CustomerHandler customerHandler = new CustomerForRetailViewModel.CustomerHandler((sender as AddSalesReceiptModel).OnCustomerCreated);
				l_model.CustomerCreated += customerHandler;
				// The handler is also kept in delegateCreateds so the next
				// RemoveAllEventDelegateCreated call can detach it.
				l_model.delegateCreateds.Add(customerHandler);
			}

			l_model.IsEdit = false;
			// Clear and InitData run after IsEdit is set to false, so a reused form always opens
			// empty in add mode.
			l_model.Clear();
			l_model.InitData();
			ActivateItem(l_model);
		}
		#endregion
	}
}
