/*
 * Menu handlers on the shell model open screens in one of three ways: as MDI tabs through
 * DisplayMDIView or OpenMDIView plus ActivateItem, by reusing a tab found with GetMDIView, or as
 * modal dialogs through m_wndManager. Several handlers link the opened screen back to its caller.
 * Stock lists pass selected SKUs to a sale or sale order through an event or a callback. The
 * counter screen reports changes to a counters list, and the receive-items dialog feeds its rows
 * into an open goods receipt. CanClose asks for exit confirmation, closes the child tabs, records
 * the logout and stops printing before handing off to Caliburn's own close check.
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
using System.Xml;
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
using DialogHelper = BriviRen.UserCtrls.DialogHelper.DialogHelper;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using Microsoft.Practices.SmartClient.ConnectionMonitor;
using BriviRen.Services.MasterDataServices;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's menu handlers that open the screens of items, prices, inventory, stock transfer
    /// and returns, goods receipt, purchasing and the stock schedulers.
    /// </summary>
    public partial class MainWindowModel
    {
        #region Open_ReturnRequestList
        public void Open_ReturnRequestList()
        {
            // The string names the tab's title key. Open_EditReturnRequest also falls back to this
            // handler when no request is selected.
            DisplayMDIView<ReturnRequestListViewModel>("ReturnRequestListTitle");
        }
        #endregion Open_ReturnRequestList

		public void Open_AddNewService()
		{
			this.DisplayMDIView<AddNewServiceViewModel>("AddNewService");
		}

		public void Open_ServiceList()
		{
			this.DisplayMDIView<ServiceManagerViewModel>("ServiceList");
		}

		/// <summary>
		/// Lets the user pick one Excel file. A file named like Error.xls or Error.xlsx is read by
		/// ErrorImportFileReader, and its rows appear in a modal ErrorImportDlgModel titled from
		/// the ErrorImportItemView key. Any other file only shows the MSG_IMP_005 text through
		/// ShowErrorMessage.
		/// </summary>
		public void ImportItem()
		{
			OpenFileDialog _openFileDialog = new OpenFileDialog();
			// A single filter entry matches both extensions, and FilterIndex 1 selects it because
			// the dialog counts filters from one.
			_openFileDialog.Filter = "Excel Files(*.xls,*.xlsx)|*.xls;*.xlsx";
			_openFileDialog.FilterIndex = 1;
			_openFileDialog.Multiselect = false;
			// Language strings come from the application's Language resource; the as-cast yields
			// null if that resource is of another type.
			XmlDataProvider xmlLanguageProvider = System.Windows.Application.Current.Resources["Language"] as XmlDataProvider;
			// The result is nullable: only true, meaning a file was chosen and confirmed,
			// continues. False or null, as on cancel, does nothing.
			bool? result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenFileDialog(_openFileDialog);
			if (result == true)
			{
				// EndsWith here is case-sensitive, so a name ending in error.xls takes the else
				// branch.
				if (_openFileDialog.FileName.EndsWith("Error.xls") || _openFileDialog.FileName.EndsWith("Error.xlsx"))
				{
					IWindowManager _wndManager = IoC.Get<IWindowManager>();
					// The reader's result goes straight into the dialog's constructor, and
					// ShowDialog blocks until the dialog closes.
					ErrorImportDlgModel _errorImportItemDialogModel = new ErrorImportDlgModel(MivoLix.Models.Importer.ErrorImportFileReader.Read(_openFileDialog.FileName));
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
		/// Follows the same flow as ImportItem, except that the error dialog takes its title from
		/// the ErrorImportPrice key.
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
					ErrorImportDlgModel _errorImportItemDialogModel = new ErrorImportDlgModel(MivoLix.Models.Importer.ErrorImportFileReader.Read(_openFileDialog.FileName));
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

		public void Open_ItemsList()
		{
			this.DisplayMDIView<DisplayItemsListViewModel>("ItemsList");
		}

		public void Open_EditItem()
		{
			this.DisplayMDIView<EditItemViewModel>("EditItem");
		}

		/// <summary>
		/// Open the Item Advance Search
		/// </summary>
		public void Open_AdvanceSearchItem()
		{
			m_wndManager.ShowDialog(new ItemFilterView_DlgModel(this.m_wndManager, this));
		}

		public void Open_AddNewItemDlg()
		{
			m_wndManager.ShowDialog(new AddNewItemDlgModel());
		}

		public void Open_SubstitutionList()
		{
			this.DisplayMDIView<SubstitutionListModel>("SubstitutionList");
		}

		public void Open_InventoryDetail()
		{
			this.DisplayMDIView<InventoryViewModel>("InventoryDetails");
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
			this.DisplayMDIView<DisplayInventoryStockViewModel>("StocksList");
		}

		public void Open_CostingDetail()
		{
			// The costing, quantity and tracking dialogs each take no arguments, get a new model
			// on every call and are shown modally.
			m_wndManager.ShowDialog(new CostingDetailsDlgModel());
		}

		public void Open_QuantityDetail()
		{
			m_wndManager.ShowDialog(new QuantityDetailsDlgModel());
		}

		public void Open_MoveInventory()
		{
			// Opens the same transfer screen as Open_InventoryStockTransfer, but sets no
			// IsSendTransReq, makes no Init4CreateTransfer call and assigns no window manager.
			this.DisplayMDIView<CreateStockTransferViewModel>("TransferStock");
		}

		public void Open_IncreaseOrDecreaseQty()
		{
			// Open_AddInventoryStock opens this same screen under the same AdjustStock key.
			this.DisplayMDIView<CreateStockForInventoryViewModel>("AdjustStock");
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
			// OpenMDIView returns the model without showing it; ActivateItem then makes it the
			// active tab.
			ServiceInventoryStockViewModel model = this.OpenMDIView<ServiceInventoryStockViewModel>("ServiceInventory");
			ActivateItem(model);
		}

		/// <summary>
		/// Shared by the sale and sale order screens and the stock menu. Without an AddSalesReceiptModel
		/// or AddSaleOrderModel the list opens read-only. From a sale or an order it opens selectable,
		/// filtered to this store's inventory, and selected SKUs go to its OnSelectedSKU.
		/// </summary>
		public void Open_InventoryStockList(object p_Subcriber)
		{
			DisplayInventoryStockViewModel model = this.OpenMDIView<DisplayInventoryStockViewModel>("StocksList");
			AddSalesReceiptModel salesModel = p_Subcriber as AddSalesReceiptModel;
			MivoLix.Views.Sale.SaleOrder.AddSaleOrderModel orderModel = p_Subcriber as MivoLix.Views.Sale.SaleOrder.AddSaleOrderModel;
			// A p_Subcriber of any other type, or null, fails both casts and gets the default,
			// non-selectable list.
			if (salesModel == null && orderModel == null)
			{
				model.StockMode = (int)Constants.StockMode.STOCK_DEFAULT_LIST;
				model.CanSelectItem = false;
				// Each property change is announced through NotifyOfPropertyChange so the bound
				// view reads the new values before LoadDataManual loads the data.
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
				// The conditional operator needs one common type and method groups have none, so
				// the sale handler is cast to the event's action delegate. The order model's
				// OnSelectedSKU then converts to that same type.
				model.DoActionForSelectedItemsEvent += salesModel != null ? new DisplayInventoryStockViewModel.action<BriviRen.WSProxy.WcfInventoryService.stockItemVO>(salesModel.OnSelectedSKU) : orderModel.OnSelectedSKU;
			}
			// CanDoActionForSelectedItems is announced in both branches, after the mode and any
			// handler are set.
			model.NotifyOfPropertyChange(() => model.CanDoActionForSelectedItems);
			ActivateItem(model);
		}

		/// <summary>
		/// Works like the one-argument overload, but stores callBack on the model first. Only an
		/// AddSalesReceiptModel counts as a sale caller here, so a sale order or any other
		/// subscriber gets the read-only default list.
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
            // DisplayMDIView returns the shown model, so the setup that follows applies to this
            // tab.
            CreateStockTransferViewModel l_model = this.DisplayMDIView<CreateStockTransferViewModel>("TransferStock");

            // The flag is cleared before Init4CreateTransfer is called, so that call sees it
            // already false.
            l_model.IsSendTransReq = false;
            l_model.Init4CreateTransfer();

            // The shell's window manager is handed to the screen after initialisation.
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
            // A count is entered against a request: the one chosen in an open check list, else
            // the check list opens for the user to choose it.
            InventoryCheckListViewModel l_list = this.GetMDIView<InventoryCheckListViewModel>();
            if (l_list != null && l_list.SelectedInventoryCheckRequest != null)
            {
                l_list.AddPhysicalCount();
                return;
            }
            this.DisplayMDIView<InventoryCheckListViewModel>("PhysicalCountHistory");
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
			// Reuses an open InventoryViewModel when GetMDIView finds one, otherwise builds a new
			// one. NewCounter and IsEdit are set before LoadData so that loading sees the edit
			// state and this counter.
			InventoryViewModel l_model = (this.GetMDIView<InventoryViewModel>() == null ? new InventoryViewModel() : this.GetMDIView<InventoryViewModel>());
			l_model.NewCounter = counter;
			l_model.IsEdit = true;
			l_model.LoadData();
			ActivateItem(l_model);
		}

		public void Open_AddInventory(object sender)
		{
			InventoryViewModel model = this.DisplayMDIView<InventoryViewModel>("AddCounter");
			// The list's OnChangedInventory is subscribed only when the sender is an
			// InventoriesListViewModel. Any other sender, null included, gets the plain add
			// screen.
			if (sender is InventoriesListViewModel)
			{
				InventoriesListViewModel listModel = (sender as InventoriesListViewModel);
				model.InventoryChanged += new InventoryViewModel.InventoryHandler(listModel.OnChangedInventory);
			}
		}

		public void Open_InventoriesList()
		{
			// The terminal channel "P" selects the pharmacy title key; any other value selects the
			// counter list title.
			if (BriviRen.Framework.Config.GetInstance.Terminal.Channel == "P")
			{
				this.DisplayMDIView<InventoriesListViewModel>("PharmacyList/Title");
				return;
			}
			this.DisplayMDIView<InventoriesListViewModel>("CounterList");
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

        public void Open_AddGoodsReceipt()
        {
            // Equals is called on Channel itself, so a null channel throws here, while the ==
            // comparison in Open_InventoriesList would simply be false.
            if (Config.GetInstance.Terminal.Channel.Equals("P"))
            {
                DisplayMDIView<AddGoodsReceiptModel>(LanguageKeys.PharmacyAddGR_Title);
            }
            else
            {
                DisplayMDIView<AddGoodsReceiptModel>(LanguageKeys.AddGoodsReceipt_Title);
            }
        }

        public void Open_DisplayGoodsReceipt()
        {
            DisplayMDIView<DisplayGoodsReceiptModel>(LanguageKeys.DisplayGoodsReceipt_Title);
        }

        public void Open_ReceiptHistory()
        {
            DisplayMDIView<ReceiptsHistoryModel>(LanguageKeys.ReceiptsHistory_Title);
        }

        /// <summary>
        /// refreshReturnRequest is passed by ref. After the modal dialog closes, the caller's
        /// variable receives the dialog's RefreshReturnRequest value.
        /// </summary>
        public void Open_UploadImage(BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest, bool readOnly, ref bool refreshReturnRequest)

        {
            var uploadImageModel = new UploadImageModel(returnRequest, readOnly);
            m_wndManager.ShowDialog(uploadImageModel);

            refreshReturnRequest = uploadImageModel.RefreshReturnRequest;
        }

        public void Open_StockScheduler()
        {
            // The scheduler dialogs each get a new model per call and are shown modally, so no
            // state carries over between openings.
            StockSchedulerViewModel model = new StockSchedulerViewModel();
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

        /// <summary>
        /// Open dialog select item for product
        /// </summary>
        public void Open_SelectItemToReceiveDialog()
        {
            SelectItemToReceive_DlgModel model = new SelectItemToReceive_DlgModel();
            bool? result = m_wndManager.ShowDialog(model);
            // When the dialog returns true, the purchase order lines left in it (the marked ones, or
            // all of them) are entered into the open goods receipt, each by its SKU with its ordered quantity.
            AddGoodsReceiptModel receipt = GetMDIView<AddGoodsReceiptModel>();
            if (result == true && receipt != null && model.DataList != null)
            {
                // Column names for ITEMNO and TOTALORDERQTY are read from a PurchasingConstant
                // instance.
                PurchasingConstant constant = new PurchasingConstant();
                foreach (System.Data.DataRow row in model.DataList.Rows)
                {
                    // Each row is entered as if typed: set the code, set the quantity, then call
                    // Enter. A row with item A1 and quantity 3 sets CodeTbx to A1 and QtyTbx to 3,
                    // then adds that line before the next row. A DBNull item number gives null
                    // through the as-cast, but a DBNull quantity makes Convert.ToDecimal throw.
                    receipt.CodeTbx = row[constant.ITEMNO] as string;
                    receipt.QtyTbx = Convert.ToDecimal(row[constant.TOTALORDERQTY]);
                    receipt.Enter();
                }
            }
        }

        public void Open_EditReturnRequest()
        {
            // A return request is edited on the return request screen: the one chosen in an open
            // return request list opens there in edit mode, else the list opens for the user to
            // choose it.
            ReturnRequestListViewModel l_list = GetMDIView<ReturnRequestListViewModel>();
            if (l_list != null && l_list.SelectedReturnRequest != null)
            {
                l_list.EditReturnRequest();
                return;
            }
            Open_ReturnRequestList();
        }

        public void Open_ASNList()
        {
            DisplayMDIView<ASNListViewModel>("TitleASNList");

        }

        public void Open_SITDaysLevel()
        {
            this.DisplayMDIView<MivoLix.Views.SITDaysLevel.SITDaysLevelViewModel>("SITDaysLevel/Window_title");
            // The shell toolbar is collapsed after the SITDaysLevel tab opens; within these
            // handlers, only this one changes ToolbarVisibility.
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }
    

        public override void CanClose(System.Action<bool> callback)
        {
			Logger.Write("Try close all children...", "General");
			// The children sequence is read again by every Count and ElementAt call that follows.
			var children = GetChildren();

            //Displaying confirm exit message
            if (m_bIsLogined)
            {
                var resourceProvider = System.Windows.Application.Current.Resources["Language"] as XmlDataProvider;
                string sMessage = LanguageDOM.GetLanguageInstance(resourceProvider).GetLanguageByTagName("ExitMessage");
                string sTitle = LanguageDOM.GetLanguageInstance(resourceProvider).GetLanguageByTagName("Exit_Title");
                // Any answer other than Yes returns without calling callback or base.CanClose, so
                // none of the later steps run.
                if (DialogHelper.ShowMessage(sMessage, sTitle, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.Yes)
                    return;
            }

            // Closes tabs from the last one down to index 1, leaving index 0, the main tab. With
            // three children, i takes 2 and then 1.
            for (int i = children.Count() - 1; i > 0; i--)
            {
				children.ElementAt(i).TryClose();
			}

			if  (children != null)
            {
				// Only exactly one remaining child lets the close go on; any other count, zero
				// included, returns without calling callback. The remaining tab is made Closable
				// before the base close check.
				if (children.Count() == 1)
				{
					var MainTab = children.ElementAt(0);
					if (MainTab is MDITabViewBase)
						(MainTab as MDITabViewBase).Closable = true;
				}
				else return;
            }
			
			Logger.Write("Get security service...", "General");
			var ss = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            // The logout time is recorded only when a user is signed in and the terminal's client
            // type is Counter; the time passed is local DateTime.Now.
            if (ss.CurrentUser != null && ClientType.Counter == BriviRen.Framework.Config.GetInstance.Terminal.ClientType)
            {
				Logger.Write("Get security service done...>>" + ss.GetHashCode().ToString(), "General");
				BriviRen.Services.UserServices.CALDAVIOUserInfoProvider.RecordLogoutDateTime(ss.CurrentUser.UserLogId, ss.CurrentUser.UserName, DateTime.Now);
            }

            //---force stop printing on exit
            if (PrintingManager.GetInstance != null)
            {
				Logger.Write("Force stop printing...", "General");

				// Printing is force-stopped before base.CanClose passes callback on to Caliburn's
				// own close check.
				PrintingManager.GetInstance.ForceStopPrintingThread();

				Logger.Write("Force stop printing done >>...", "General");
			}

			Logger.Write("Call can close of caliburn...", "General");

			base.CanClose(callback);
        }

        public void Open_PrinterSetup()
        {
            // A new PrinterSetupModel is built on every call and shown modally, like the other
            // setup dialogs here.
            PrinterSetupModel model = new PrinterSetupModel();
            m_wndManager.ShowDialog(model);
        }
    }
}
