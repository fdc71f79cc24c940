/*
 * Builds a stock-adjustment document for one source inventory. The user picks an inventory, then
 * adds rows by code and quantity: typed in boxes, entered in the grid, or imported from the first
 * sheet of an Excel file. Each row's SKU is looked up against that inventory through dataService.
 * Slow work runs as jobs queued on CALDAVIODispatcher instances, so order within a queue matters:
 * m_JobDispatcher handles loading, re-verification and saving, and m_importDispatcher handles
 * import. Save sends the rows through addTransfer, creating a transfer or updating
 * existedTransfer, while SaveAndConfirm submits them to an approval flow chosen in a modal dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Framework;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserControls.SelectApprovalFlow;
using BriviRen.UserControls.SelectApprovalFlow.Model;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using Action = System.Action;
using LanguageResource = MivoLix.Views.Common.LanguageResource;

namespace MivoLix.Views.Inventory
{
  public class CreateStockForInventoryViewModel : MDITabViewBase<ISSMInventoryService>, IDataErrorInfo
  {
    /// <summary>
    /// Captured once in Initialize; CurrentDate formats it as day/month/year for display.
    /// </summary>
    private DateTime _CurrentDate;
    /// <summary>
    /// When true, the IDataErrorInfo indexer reports a missing SelectedInventory; the constructors
    /// clear it, only the add and lookup paths set it, and no shown code clears it again
    /// afterwards.
    /// </summary>
    private bool _EnableSelectedInventoryValidation;
    private BindableCollection<inventoryVO> _InventoriesList;
    private BindableCollection<adjustStockVO> _ItemsList;
    private inventoryVO _SelectedInventory;
    private adjustStockVO _SelectedItem;
    private InventoryTransferHeader _transferHeader;
    private string _codeTbx;
    private string _configuredImagePath;
    /// <summary>
    /// Backing value for QtyTbx; zero stands for no quantity entered, so a typed 0 is treated the
    /// same as an empty box.
    /// </summary>
    private decimal adjustQty;
    /// <summary>
    /// The transfer being edited when the view was opened with one; Save then updates it instead of
    /// creating a new one, and SendAdjustStockForApprove fills it in through ref when it is null.
    /// </summary>
    private transferVO existedTransfer;
    /// <summary>
    /// While true, OnPropertyChanged ignores row changes, so fields the code writes during a lookup
    /// don't start another lookup.
    /// </summary>
    private bool autoChanged;
    /// <summary>
    /// Queue for load, inventory re-verification and save jobs; m_importDispatcher is a separate
    /// queue used only by ImportItems.
    /// </summary>
    private CALDAVIODispatcher m_JobDispatcher;
    private CALDAVIODispatcher m_importDispatcher;
    private bool _isApproveFlagEnabled;
    private bool _isImport;
    /// <summary>
    /// Filled synchronously by ImportItems, then read and reshaped by the queued DoImport job.
    /// </summary>
    private DataTable dataTable;
    private string percentProgress;

    public bool IsApproveFlagEnabled
    {
      get
      {
        return this._isApproveFlagEnabled;
      }
      set
      {
        this._isApproveFlagEnabled = value;
      }
    }

    public string CodeTbx
    {
      get
      {
        return this._codeTbx;
      }
      set
      {
        this._codeTbx = value;
        this.NotifyOfPropertyChange((Expression<Func<string>>) (() => this.CodeTbx));
        this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanAddNewItemToList));
      }
    }

    public string QtyTbx
    {
      get
      {
        // Zero reads back as null, so CanAddNewItemToList stays false until a non-zero quantity
        // exists; for example "5" reads back as "5" but "0" reads back as null.
        if (this.adjustQty != 0M)
          return this.adjustQty.ToString();
        return null;
      }
      set
      {
        if (value != null)
        {
          decimal result;
          // Text that doesn't parse, such as "abc", leaves the previous quantity in place; only
          // null resets it to zero.
          if (decimal.TryParse(value, out result))
            this.adjustQty = result;
        }
        else
          this.adjustQty = 0M;
        this.NotifyOfPropertyChange((Expression<Func<string>>) (() => this.QtyTbx));
        this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanAddNewItemToList));
      }
    }

    public string CurrentDate
    {
      get
      {
        return string.Format("{0:dd/MM/yyyy}", this._CurrentDate);
      }
    }

    public BindableCollection<inventoryVO> InventoriesList
    {
      get
      {
        return this._InventoriesList;
      }
      set
      {
        this._InventoriesList = value;
        this.NotifyOfPropertyChange((Expression<Func<BindableCollection<inventoryVO>>>) (() => this.InventoriesList));
      }
    }

    public BindableCollection<adjustStockVO> ItemsList
    {
      get
      {
        return this._ItemsList;
      }
      set
      {
        this._ItemsList = value;
        // The new collection is subscribed here, so the Save buttons' state refreshes on every
        // later add, remove or clear.
        if (this._ItemsList != null)
          this.ItemsList.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnItemsListChanged);
        this.NotifyOfPropertyChange((Expression<Func<BindableCollection<adjustStockVO>>>) (() => this.ItemsList));
        this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanSave));
        this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanSaveAndConfirm));
        this.NotifyOfPropertyChange((Expression<Func<Visibility>>) (() => this.SaveAndConfirmVis));
      }
    }

    public inventoryVO SelectedInventory
    {
      get
      {
        return this._SelectedInventory;
      }
      set
      {
        // Reference comparison; assigning the same inventory again queues nothing but still raises
        // the notification below, which the validation paths rely on to re-query the error
        // indexer.
        bool inventoryChanged = this._SelectedInventory != value;
        this._SelectedInventory = value;
        if (inventoryChanged)
        {
          if (this.m_JobDispatcher == null)
            this.m_JobDispatcher = new CALDAVIODispatcher(true);
          // Three jobs in order on the shared queue: show the busy indicator, run VerifyItemList
          // against the new inventory, then hide the indicator.
          this.m_JobDispatcher.AddJob((JobWithoutParam) (() => this.IsBusy = Visibility.Visible));
          this.m_JobDispatcher.AddJob(new JobWithoutParam(this.VerifyItemList));
          this.m_JobDispatcher.AddJob((JobWithoutParam) (() => this.IsBusy = Visibility.Collapsed));
        }
        this.NotifyOfPropertyChange((Expression<Func<inventoryVO>>) (() => this.SelectedInventory));
      }
    }

    public adjustStockVO SelectedItem
    {
      get
      {
        return this._SelectedItem;
      }
      set
      {
        this._SelectedItem = value;
        this.NotifyOfPropertyChange((Expression<Func<adjustStockVO>>) (() => this.SelectedItem));
        this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanRemoveSelectedItems));
      }
    }

    public InventoryTransferHeader TransferHeader
    {
      get
      {
        return this._transferHeader;
      }
      protected set
      {
        this._transferHeader = value;
        this.NotifyOfPropertyChange((Expression<Func<InventoryTransferHeader>>) (() => this.TransferHeader));
      }
    }

    public CreateStockForInventoryViewModel()
    {
      this._isSaveAndConfirmVis = Visibility.Collapsed;
      this.CheckPermission(ListOperationName_New.ADJ_Stock);
      this.IconLogo = "../../../images/NavigatorIcon/NewIcon/inventory_adjust_stock.png";
      this._EnableSelectedInventoryValidation = false;
      try
      {
        this.DisplayName = MivoLix.Views.Common.LanguageResource.AdjustStock;
      }
      catch (Exception ex)
      {
        ExceptionPolicy.HandleException(ex, "UI Policy");
      }
      // Initialize queues the inventory load; the two constructors differ only in whether a
      // transfer to edit is passed on.
      this.Initialize((transferVO) null);
    }

    public CreateStockForInventoryViewModel(transferVO transfer)
    {
      this._isSaveAndConfirmVis = Visibility.Collapsed;
      this.CheckPermission(ListOperationName_New.ADJ_Stock);
      this.IconLogo = "../../../images/NavigatorIcon/NewIcon/inventory_adjust_stock.png";
      this._EnableSelectedInventoryValidation = false;
      try
      {
        this.DisplayName = MivoLix.Views.Common.LanguageResource.AdjustStock;
      }
      catch (Exception ex)
      {
        ExceptionPolicy.HandleException(ex, "UI Policy");
      }
      this.Initialize(transfer);
    }

    public bool CanSave
    {
      get
      {
        // Any row enables saving, including a blank grid row; Save drops a trailing blank row
        // before validating.
        if (this.ItemsList != null)
          return this.ItemsList.Count > 0;
        return false;
      }
    }

    public bool CanSaveAndConfirm
    {
      get
      {
        return this.CanSave;
      }
    }

    private Visibility _isSaveAndConfirmVis;

    public Visibility SaveAndConfirmVis
    {
      get
      {
        return this._isSaveAndConfirmVis;
      }
      set
      {
        this._isSaveAndConfirmVis = value;
        this.NotifyOfPropertyChange((Expression<Func<Visibility>>) (() => this.SaveAndConfirmVis));
      }
    }

    public bool CanAddNewItemToList
    {
      get
      {
        // Both boxes must be non-empty, and QtyTbx is null for zero, so code "AB1" with quantity 0
        // keeps adding disabled.
        if (!string.IsNullOrEmpty(this.CodeTbx))
          return !string.IsNullOrEmpty(this.QtyTbx);
        return false;
      }
    }

    public bool CanRemoveSelectedItems
    {
      get
      {
        if (this.SelectedItem != null)
          return true;
        return false;
      }
    }

    public void EnterKey(KeyEventArgs key)
    {
      // Only Return acts; the messages say which box is missing before anything is added.
      if (key.Key != Key.Return)
        return;
      if (string.IsNullOrEmpty(this.CodeTbx))
      {
        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_012"));
      }
      else
      {
        // adjustQty is zero both for an empty box and for a box that never held a parseable
        // number.
        if (this.adjustQty == 0M)
          DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_013"));
        else
          this.AddNewItemToList();
      }
    }

    public void GridKeyUp(object sender, KeyEventArgs key)
    {
      // Enter on a row with no item, SKU or UPC does nothing, so a blank last row never spawns
      // another blank row.
      if (key.Key != Key.Return || this.SelectedItem == null || ((this.SelectedItem.itemVO == null && string.IsNullOrEmpty(this.SelectedItem.sku)) && string.IsNullOrEmpty(this.SelectedItem.upc)))
        return;
      int index = this.ItemsList.IndexOf(this.SelectedItem);
      // Only Enter on the last row appends a row; on any other row the selection just moves down.
      if (index == this.ItemsList.Count - 1)
      {
        // Attaches the row validator once; the self-assignment, made with autoChanged set,
        // re-raises the SelectedItem and CanRemoveSelectedItems notifications.
        if (this.SelectedItem.OnGetError == null)
        {
          this.autoChanged = true;
          this.SelectedItem.OnGetError += new BriviRen.WSProxy.WcfInventoryService.adjustStockVO.GetErrorDelegate(this.OnValidateItemData);
          this.SelectedItem = this.SelectedItem;
          this.autoChanged = false;
        }
        // The new blank row gets only the PropertyChanged handler; its validator is attached when
        // Enter is pressed on it as the last row.
        adjustStockVO adjustStockVo = new adjustStockVO();
        adjustStockVo.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChanged);
        this.ItemsList.Add(adjustStockVo);
      }
      // After an append, index + 1 is the new row; otherwise it is the next existing row. Focus
      // then returns to the first grid column.
      this.SelectedItem = this.ItemsList[index + 1];
      GridControl gridControl = sender as GridControl;
      if (gridControl == null)
        return;
      gridControl.CurrentColumn = gridControl.Columns[0];
    }

    public override void CanClose(Action<bool> callback)
    {
      // Asks only while a job is in progress; answering No returns without calling callback, so
      // the tab stays open.
      if (this.IsInProgress && MessageBoxResult.No == DialogHelper.ShowMessage(MivoLix.Views.Common.LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, MivoLix.Views.Common.LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question))
        return;
      base.CanClose(callback);
    }

    public void Save()
    {
      if (!this.CanSave)
        return;
      JobWithoutParam job = new JobWithoutParam((Action) (() =>
      {
        try
        {
          // Cleared for the whole job and restored in finally, even when validation aborts early.
          this.NotProcessing = false;
          // Removes the trailing row when it is null or has no item, SKU or UPC, which is the
          // shape of the blank row GridKeyUp appends.
          if (this.ItemsList[this.ItemsList.Count - 1] == null || this.ItemsList[this.ItemsList.Count - 1].itemVO == null && (string.IsNullOrEmpty(this.ItemsList[this.ItemsList.Count - 1].sku) && string.IsNullOrEmpty(this.ItemsList[this.ItemsList.Count - 1].upc)))
            this.ItemsList.RemoveAt(this.ItemsList.Count - 1);
          this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.ValidatingItemsList;
          // Stops at the first failing row and selects it; nothing is sent then. "note" has no
          // case in OnValidateItemData, so that check returns null.
          foreach (adjustStockVO item in this.ItemsList)
          {
            string error = this.OnValidateItemData(item, "sku");
            string quantityError = this.OnValidateItemData(item, "adjustQuantity");
            string noteError = this.OnValidateItemData(item, "note");
            if (error != null || quantityError != null || noteError != null)
            {
              this.SelectedItem = item;
              return;
            }
          }
          string addTransferResult = "";
          // A null existedTransfer means a new document; otherwise the loaded transfer is resent
          // with its items replaced.
          if (this.existedTransfer == null)
            addTransferResult = this.CreateStockTransfer();
          else
            addTransferResult = this.UpdateStockTransfer(ref this.existedTransfer);
          string message = "";
          this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Completed;
          // Success is judged only by addTransfer returning a non-empty string.
          if (addTransferResult != "")
          {
            this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Success;
            message = MivoLix.Views.Common.LanguageResource.Success;
          }
          else
          {
            this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Failed;
            message = MivoLix.Views.Common.LanguageResource.Failed;
          }
          this.IsInProgress = false;
          // Dispatcher.Invoke is synchronous, so the message is shown and the list cleared on the
          // UI thread before Close runs.
          this.UIDispatcher.Invoke(DispatcherPriority.Normal, (Delegate) new Action(() =>
          {
            if (!string.IsNullOrEmpty(message))
              DialogHelper.ShowInformationMessage(message);
            this.ItemsList.Clear();
          }));
          this.Close();
        }
        catch (Exception ex)
        {
          this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Error;
          ExceptionPolicy.HandleException(ex, "Server Policy");
          // Inner exception text is preferred; for a FaultException carrying BusinessException it
          // is replaced by the translated error code. The lambda captures the variable, so
          // BeginInvoke shows that replacement even though the lambda was created first.
          string error = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
          Action action = (Action) (() => DialogHelper.ShowErrorMessage(error));
          if (ex is FaultException<BusinessException> faultException)
            error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faultException.Detail.errorCode));
          this.UIDispatcher.BeginInvoke((Delegate) action);
        }
        finally
        {
          this.NotProcessing = true;
        }
      }));
      if (this.m_JobDispatcher == null)
        this.m_JobDispatcher = new CALDAVIODispatcher(true);
      this.m_JobDispatcher.AddJob((JobWithoutParam) job);
      // Queued after the save job so the status text is cleared once the save finishes.
      this.m_JobDispatcher.AddJob((JobWithoutParam) (() => this.CurrentTaskStatus = null));
    }

    public void SaveAndConfirm(bool isToPrint)
    {
      // IsInProgress is set before queueing and cleared by the trailing job, so a second request
      // while the first submission runs is ignored.
      if (!this.CanSaveAndConfirm || this.IsInProgress)
        return;
      JobWithoutParam job = new JobWithoutParam((Action) (() =>
      {
        try
        {
          if (this.ItemsList[this.ItemsList.Count - 1] == null || this.ItemsList[this.ItemsList.Count - 1].itemVO == null && (string.IsNullOrEmpty(this.ItemsList[this.ItemsList.Count - 1].sku) && string.IsNullOrEmpty(this.ItemsList[this.ItemsList.Count - 1].upc)))
            this.ItemsList.RemoveAt(this.ItemsList.Count - 1);
          this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.ValidatingItemsList;
          foreach (adjustStockVO item in this.ItemsList)
          {
            string error = this.OnValidateItemData(item, "sku");
            string quantityError = this.OnValidateItemData(item, "adjustQuantity");
            string noteError = this.OnValidateItemData(item, "note");
            if (error != null || quantityError != null || noteError != null)
            {
              this.SelectedItem = item;
              return;
            }
          }
          // ref keeps a newly built transfer in existedTransfer, so a retry after a cancelled
          // approval dialog reuses the same object.
          bool isSent = this.SendAdjustStockForApprove(ref this.existedTransfer);
          string message = "";
          this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Completed;
          // Only a sent submission clears the list and closes the view; otherwise the status shows
          // Failed and the rows stay.
          if (isSent)
          {
            this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Success;
            message = MivoLix.Views.Common.LanguageResource.MsgDataSavedSuccess;
            this.IsInProgress = false;
            this.UIDispatcher.Invoke(DispatcherPriority.Normal, (Delegate) new Action(() =>
            {
              if (!string.IsNullOrEmpty(message))
                DialogHelper.ShowInformationMessage(message);
              this.ItemsList.Clear();
            }));
            this.Close();
          }
          else
          {
            this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Failed;
            message = MivoLix.Views.Common.LanguageResource.DataSavedFail;
          }
        }
        catch (Exception ex)
        {
          this.CurrentTaskStatus = MivoLix.Views.Common.LanguageResource.Error;
          ExceptionPolicy.HandleException(ex, "Server Policy");
          string error = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
          Action action = (Action) (() => DialogHelper.ShowErrorMessage(error));
          if (ex is FaultException<BusinessException> faultException)
            error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(faultException.Detail.errorCode));
          this.UIDispatcher.BeginInvoke((Delegate) action);
        }
      }));
      if (this.m_JobDispatcher == null)
        this.m_JobDispatcher = new CALDAVIODispatcher(true);
      this.IsInProgress = true;
      this.m_JobDispatcher.AddJob((JobWithoutParam) job);
      this.m_JobDispatcher.AddJob((JobWithoutParam) (() =>
      {
        this.IsInProgress = false;
        this.CurrentTaskStatus = null;
      }));
    }

    public void AddNewItemToList()
    {
      if (this.IsInProgress)
        return;
      // Without an inventory nothing is added; setting the flag and reassigning the same value
      // makes the indexer report the missing inventory.
      if (this.SelectedInventory == null)
      {
        this._EnableSelectedInventoryValidation = true;
        this.SelectedInventory = this.SelectedInventory;
      }
      else
      {
        // Matches an existing row by UPC first, then SKU, and adds to it without a new lookup; for
        // example an existing 3 plus an entered 2 gives 5.
        int code = this.IsContains(this.CodeTbx, true, true);
        if (code != -1)
        {
          this.ItemsList[code].adjustQuantity += this.adjustQty;
        }
        else
        {
          adjustStockVO adjustStockVo = new adjustStockVO();
          adjustStockVo.sku = this.CodeTbx;
          // Runs the lookup synchronously; when found, it fills itemVO, upc and the server's form
          // of the SKU.
          this.SearchItemBySKU(adjustStockVo);
          if (adjustStockVo.itemVO == null)
          {
            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_LOG_016"));
            // Reassigning the backing value re-raises CodeTbx so the entered code stays visible;
            // the boxes are not reset on this path.
            this.CodeTbx = this._codeTbx;
            return;
          }
          adjustStockVo.adjustQuantity = this.adjustQty;
          adjustStockVo.OnGetError += new BriviRen.WSProxy.WcfInventoryService.adjustStockVO.GetErrorDelegate(this.OnValidateItemData);
          adjustStockVo.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChanged);
          // New rows go to the top of the grid; the explicit notifications repeat what
          // OnItemsListChanged already raises for the insert.
          this.ItemsList.Insert(0, adjustStockVo);
          this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanSave));
          this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanSaveAndConfirm));
          this.NotifyOfPropertyChange((Expression<Func<Visibility>>) (() => this.SaveAndConfirmVis));
        }
        // Reached only after a merge or a successful add.
        this.ResetTbx();
      }
    }

    public void RemoveSelectedItems()
    {
      if (this.IsInProgress)
        return;
      logWriter.Write("Begin delete item", "General", 2);
      try
      {
        // Only an explicit Yes removes the row.
        if (DialogHelper.ShowMessage(LanguageResource.GetLanguage("DeleteCommonMessage"), LanguageResource.GetLanguage("ConfirmMessage"), MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
          return;
        this.ItemsList.Remove(this.SelectedItem);
      }
      catch (Exception ex)
      {
        logWriter.Write("End delete", "General", 2);
        // The policy decides: false swallows the exception after logging, true rethrows it.
        if (!ExceptionPolicy.HandleException(ex, "UI Policy"))
          return;
        throw;
      }
    }

    public void Close()
    {
      this.CurrentTaskStatus = "";
      this.TryClose(new bool?());
    }

    public void ReloadView(transferVO transfer)
    {
      this.Initialize(transfer);
    }

    public void ReloadView(params object[] args)
    {
      // args[0] must be a transferVO or null; an empty array throws.
      var transferVO = (transferVO) args[0];
      this.Initialize(transferVO);
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs Arg)
    {
      // Skips changes made while autoChanged is set and any property other than sku, so only user
      // SKU edits trigger a lookup.
      if (this.autoChanged || sender == null || Arg == null || string.IsNullOrEmpty(Arg.PropertyName))
        return;
      adjustStockVO adjustStock = sender as adjustStockVO;
      if (!Arg.PropertyName.Equals("sku"))
        return;
      this.SearchItemBySKU(adjustStock);
    }

    private void VerifyItemList()
    {
      // Reassigning each SKU goes through its setter; where that raises PropertyChanged,
      // OnPropertyChanged re-runs the lookup against the newly selected inventory, leaving rows
      // not found there without an item.
      foreach (adjustStockVO item in this.ItemsList)
        item.sku = item.sku;
    }

    private void ResetTbx()
    {
      this.QtyTbx = null;
      this.CodeTbx = null;
    }

    /// <summary>
    /// Returns the first row whose UPC equals code exactly, or failing that whose SKU equals code
    /// upper-cased and trimmed, else -1; for example " ab1 " matches SKU "AB1" but only a UPC of
    /// exactly " ab1 ".
    /// </summary>
    private int IsContains(string code, bool isUPC = true, bool isSKU = true)
    {
      if (isUPC)
      {
        for (int index = 0; index < this.ItemsList.Count; ++index)
        {
          if (!string.IsNullOrEmpty(this.ItemsList[index].upc) && this.ItemsList[index].upc.Equals(code))
            return index;
        }
      }
      if (isSKU)
      {
        for (int index = 0; index < this.ItemsList.Count; ++index)
        {
          if (!string.IsNullOrEmpty(this.ItemsList[index].sku) && this.ItemsList[index].sku.Equals(code.ToUpper().Trim()))
            return index;
        }
      }
      return -1;
    }

    protected void Initialize(transferVO transfer)
    {
      // Fresh collections are created synchronously before the load job; the ItemsList setter
      // subscribes to the new one.
      this.ItemsList = new BindableCollection<adjustStockVO>();
      this.InventoriesList = new BindableCollection<inventoryVO>();
      this._CurrentDate = DateTime.Now;
      // Reads the approval flag synchronously, so SaveAndConfirmVis and the status
      // CreateStockTransfer writes are settled before any job runs.
      this.SetControlsState();
      JobWithoutParam job = new JobWithoutParam((Action) (() =>
      {
        try
        {
          CurrentTaskStatus = LanguageResource.LoadingInventoriesList;
          InventoriesList = new BindableCollection<inventoryVO>();
          int transferStatus = 0;
          // Only non-deleted inventories of the terminal's channel are offered.
          inventoryVO[] collection = dataService.searchInventory(new inventorySCO
          {
            deleteFlag = false,
            deleteFlagSpecified = true,
            channel = Config.GetInstance.Terminal.Channel
          });
          InventoriesList = new BindableCollection<inventoryVO>(collection);
          // With a transfer, its source inventory is selected by inventoryCode and its items are
          // turned back into rows; the selection queues VerifyItemList behind jobs already on the
          // queue.
          if (transfer != null)
          {
            transferStatus = transfer.status;
            existedTransfer = transfer;
            foreach (inventoryVO inventoryVo in InventoriesList)
            {
              if (inventoryVo.inventoryCode.Equals(transfer.srcInventory.inventoryCode))
              {
                SelectedInventory = inventoryVo;
                break;
              }
            }
            foreach (transferItemVO transferItem in transfer.transferItemList)
            {
              adjustStockVO adjustStockVo = fromTransferToAdjustStockVO(transferItem);
              ItemsList.Add(adjustStockVo);
            }
          }
          // Status 0 gives the adjust title and 1 to 4 the display title; any other status throws,
          // which the catch below turns into ErrorFromServer.
          this.DisplayName = this.GetViewTitle(transferStatus);
          if (InventoriesList == null)
          {
            logWriter.Write(string.Format("CreateStockForInventoryViewModel.Initialize(): dataService.searchInventory(new inventorySCO()): Return null data"), "General");
            CurrentTaskStatus = LanguageResource.Failed;
          }
          else
          {
            CurrentTaskStatus = LanguageResource.Completed;
          }
        }
        catch (Exception ex)
        {
          this.CurrentTaskStatus = LanguageResource.ErrorFromServer;
          ExceptionPolicy.HandleException(ex, "Server Policy");
        }
      }));
      // Every Initialize, ReloadView included, replaces the queue reference with a new dispatcher.
      this.m_JobDispatcher = new CALDAVIODispatcher(true);
      this.m_JobDispatcher.AddJob((JobWithoutParam) job);
      // Runs after the load job; a failure reading the image path goes to the policy without
      // stopping the view.
      this.m_JobDispatcher.AddJob((JobWithoutParam) (() =>
      {
        try
        {
          this._configuredImagePath = Config.GetInstance.Store.ProductImagePath;
          this.logWriter.Write(string.Format("CreateStockForInventoryViewModel.Initialize(): ImagePath from Configuration = '{0}'", this._configuredImagePath), "General");
        }
        catch (Exception ex)
        {
          ExceptionPolicy.HandleException(ex, "Data Access Policy");
        }
      }));
    }

    protected void SetControlsState()
    {
      CALDAVIOMasterDataService instance = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();
      // transfer_approval_flag drives the SaveAndConfirm button and the status a plain Save
      // writes: on gives status 4 with confirmedStatus 0, off gives 1 and 1.
      this.IsApproveFlagEnabled = ((ISSMMasterDataService) instance).GetConfigBooleanByKey("transfer_approval_flag");
      this.SaveAndConfirmVis = this.IsApproveFlagEnabled ? Visibility.Visible : Visibility.Collapsed;
    }

    private string GetViewTitle(int status)
    {
      string title = "";
      switch (status)
      {
        case 0:
          title = LanguageResource.AdjustStock;
          break;
        case 1:
        case 2:
        case 3:
        case 4:
          title = LanguageResource.DisplayStockTransfer;
          break;
        default:
          throw new Exception("No titleKey for TranferStatusID has been defined");
      }
      return title;
    }

    private void SearchItemBySKU(adjustStockVO _item)
    {
      if (this.IsInProgress)
        return;
      if (this.SelectedInventory == null)
      {
        this._EnableSelectedInventoryValidation = true;
        this.SelectedInventory = this.SelectedInventory;
      }
      else if (_item != null && !string.IsNullOrEmpty(_item.sku))
      {
        // The lookup key is upper-cased and trimmed, so " ab1 " is looked up as "AB1".
        string _sku = _item.sku.ToUpper().Trim();
        // autoChanged is held while the row is cleared and refilled, so these writes, including
        // the SKU rewrite, don't re-enter OnPropertyChanged.
        this.autoChanged = true;
        _item.itemVO = (itemVO) null;
        _item.inventoryCode = null;
        _item.upc = null;
        try
        {
          stockItemVO stockItem = this.dataService.getStockItem(this.SelectedInventory.inventoryCode, _sku);
          // When nothing is found the row keeps its SKU but has no item, so OnValidateItemData
          // later reports MSG_LOG_011 for it.
          if (stockItem == null)
          {
            this.autoChanged = false;
          }
          else
          {
            this.CurrentTaskStatus = LanguageResource.Found;
            _item.itemVO = (itemVO) stockItem.itemVO;
            _item.upc = ((itemVO) stockItem.itemVO).upc;
            // The row's SKU is replaced by the server item's SKU, so a lowercase entry ends up in
            // stored form.
            _item.sku = ((itemVO) stockItem.itemVO).sku;
            _item.inventoryCode = this.SelectedInventory.inventoryCode;
          }
        }
        catch (Exception ex)
        {
          this.CurrentTaskStatus = LanguageResource.Error;
          // HandleException returning true rethrows to the caller; otherwise the error shows only
          // as the Error status.
          if (ExceptionPolicy.HandleException(ex, "Server Policy"))
            throw;
          else
            this.autoChanged = false;
        }
        this.autoChanged = false;
      }
    }

    private void SearchItemByUPC(adjustStockVO _item)
    {
      if (this.IsInProgress)
        return;
      if (this.SelectedInventory == null)
      {
        this._EnableSelectedInventoryValidation = true;
        this.SelectedInventory = this.SelectedInventory;
      }
      else if (_item != null && !string.IsNullOrEmpty(_item.upc))
      {
        // Mirrors SearchItemBySKU with the UPC as the key, clearing the SKU instead of the UPC
        // before the lookup.
        string _upc = _item.upc.ToUpper().Trim();
        this.autoChanged = true;
        _item.itemVO = (itemVO) null;
        _item.inventoryCode = null;
        _item.sku = null;
        try
        {
          stockItemVO stockItemByUpc = this.dataService.getStockItemByUPC(this.SelectedInventory.inventoryCode, _upc);
          if (stockItemByUpc == null)
          {
            this.autoChanged = false;
          }
          else
          {
            this.CurrentTaskStatus = LanguageResource.Found;
            _item.itemVO = (itemVO) stockItemByUpc.itemVO;
            _item.sku = ((itemVO) stockItemByUpc.itemVO).upc;
            _item.inventoryCode = this.SelectedInventory.inventoryCode;
          }
        }
        catch (Exception ex)
        {
          this.CurrentTaskStatus = LanguageResource.Error;
          if (ExceptionPolicy.HandleException(ex, "Server Policy"))
            throw;
          else
            this.autoChanged = false;
        }
        this.autoChanged = false;
      }
    }

    private void OnItemsListChanged(object sender, NotifyCollectionChangedEventArgs Arg)
    {
      // Keeps the Save buttons' state in step with every add, remove and clear.
      this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanSave));
      this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.CanSaveAndConfirm));
      this.NotifyOfPropertyChange((Expression<Func<Visibility>>) (() => this.SaveAndConfirmVis));
    }

    /// <summary>
    /// Returns null when valid; it serves as each row's OnGetError delegate and is also called by
    /// the save loops. Only sku, adjustQuantity and nullableAdjustQty have checks.
    /// </summary>
    private string OnValidateItemData(adjustStockVO sender, string propertyName)
    {
      if (sender == null || string.IsNullOrEmpty(propertyName))
        return null;
      string error = null;
      switch (propertyName)
      {
        case "sku":
          // An empty SKU gets the required-field message; a SKU with no resolved itemVO means the
          // lookup found nothing.
          if (string.IsNullOrEmpty(sender.sku))
          {
            error = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
            break;
          }
          if (sender.itemVO == null)
          {
            error = LanguageResource.GetLanguage("MSG_LOG_011");
            break;
          }
          break;
        case "adjustQuantity":
        case "nullableAdjustQty":
          if (!this.ValidateAdjustQuantity(sender))
          {
            error = LanguageResource.ErrorAdjustQtyNotValid;
            break;
          }
          break;
      }
      return error;
    }

    private bool ValidateAdjustQuantity(adjustStockVO item)
    {
      // Any non-null, non-zero value passes, so a negative adjustment such as -3 is valid while 0
      // or null is not.
      if (item.nullableAdjustQty != null && item.nullableAdjustQty != 0M)
        return true;
      return false;
    }

    private string CreateStockTransfer()
    {
      this.CurrentTaskStatus = LanguageResource.Preparing;
      // The document has no destination inventory, uses the current user as staff, and has
      // transfer type 0 tagged as an adjustment.
      transferVO transferVo = new transferVO()
      {
        desInventory = null,
        srcInventory = this.SelectedInventory,
        transferStaffCode = this.securityService.CurrentUser.StaffCode,
        transferStaffName = this.securityService.CurrentUser.UserName,
        createDate = DateTime.Now,
        createDateSpecified = true,
        transferItemList = new transferItemVO[this.ItemsList.Count],
        requestStaffCode = this.securityService.CurrentUser.StaffCode,
        transferType = 0,
        transferTypeName = Constants.TRANSACTION_TYPE_ADJUST,
        status = this.IsApproveFlagEnabled ? 4 : 1,
        confirmedStatus = this.IsApproveFlagEnabled ? 0 : 1
      };
      if (transferVo.note == null)
        transferVo.note = new transferNoteVO();
      // Each running total sums adjustQuantity; rows of 5 and -2 leave totalTransferredQty,
      // totalTransferredAmt, totalConfirmedAmt and totalReceivedQty all at 3 after the loop.
      for (int index = 0; index < this.ItemsList.Count; ++index)
      {
        transferVo.transferItemList[index] = this.fromAdjustStockToTransferVO(this.ItemsList[index]);
        transferVo.totalTransferredQty += this.ItemsList[index].adjustQuantity;
        transferVo.totalTransferredQtySpecified = true;
        transferVo.totalTransferredAmt += this.ItemsList[index].adjustQuantity;
        transferVo.totalTransferredAmtSpecified = true;
        transferVo.totalConfirmedAmt = transferVo.totalTransferredQty;
        transferVo.totalConfirmedAmtSpecified = true;
        transferVo.totalReceivedQty = transferVo.totalTransferredAmt;
        transferVo.totalReceivedQtySpecified = true;
      }
      this.logWriter.Write(string.Format("CreateStockForInventoryViewModel.Save({0}): ", transferVo), "General");
      this.CurrentTaskStatus = LanguageResource.SendingDataToServer;
      // Save tests this returned string for non-empty to decide success.
      return this.dataService.addTransfer(transferVo);
    }

    private string UpdateStockTransfer(ref transferVO existedTransfer)
    {
      this.CurrentTaskStatus = LanguageResource.Preparing;
      // Only the items and destination change; every other field of the loaded transfer, status
      // included, is sent as loaded.
      transferItemVO[] transferItemVoArray = new transferItemVO[this.ItemsList.Count];
      for (int index = 0; index < this.ItemsList.Count; ++index)
        transferItemVoArray[index] = this.fromAdjustStockToTransferVO(this.ItemsList[index]);
      existedTransfer.transferItemList = transferItemVoArray;
      existedTransfer.desInventory = null;
      this.CurrentTaskStatus = LanguageResource.SendingDataToServer;
      return this.dataService.addTransfer(existedTransfer);
    }

    private bool SendAdjustStockForApprove(ref transferVO existedTransfer)
    {
      this.CurrentTaskStatus = LanguageResource.Preparing;
      bool result = false;
      // Restored in finally on every exit; exceptions still propagate to SaveAndConfirm's catch.
      this.NotProcessing = false;
      try
      {
        // A new transfer is built without status fields and, through ref, stays in the caller's
        // field for later attempts.
        if (existedTransfer == null)
        {
          existedTransfer = new transferVO()
          {
            desInventory = null,
            srcInventory = this.SelectedInventory,
            transferStaffCode = this.securityService.CurrentUser.StaffCode,
            transferStaffName = this.securityService.CurrentUser.UserName,
            createDate = DateTime.Now,
            createDateSpecified = true,
            transferItemList = new transferItemVO[this.ItemsList.Count],
            requestStaffCode = this.securityService.CurrentUser.StaffCode,
            transferType = 0,
            transferTypeName = Constants.TRANSACTION_TYPE_ADJUST
          };
          if (existedTransfer.note == null)
            existedTransfer.note = new transferNoteVO();
        }
        else
          existedTransfer.transferItemList = new transferItemVO[this.ItemsList.Count];
        for (int index = 0; index < this.ItemsList.Count; ++index)
          existedTransfer.transferItemList[index] = this.fromAdjustStockToTransferVO(this.ItemsList[index]);
        ApprovalResultDTO submitTransferResult = new ApprovalResultDTO();
        // The service answers with bytes holding UTF-8 JSON; dates in it use the yyyyMMdd HH:mm:ss
        // layout set on the converter.
        byte[] file = this.dataService.submitTransfer(existedTransfer).file;
        string jsonText = Encoding.UTF8.GetString(file);
        IsoDateTimeConverter converter = new IsoDateTimeConverter()
        {
          DateTimeFormat = "yyyyMMdd HH:mm:ss"
        };
        submitTransferResult = JsonConvert.DeserializeObject<ApprovalResultDTO>(jsonText, (JsonConverter) converter);
        // Needs a true result and a document number; the number becomes the transfer number before
        // the approval dialog opens.
        if (submitTransferResult != null && submitTransferResult.result && submitTransferResult.documentNumber != null)
        {
          existedTransfer.transferNumber = submitTransferResult.documentNumber;
          string requestedCode = existedTransfer.requestStaffCode;
          // result is assigned inside the UI-thread action and read once OnUIThread returns; it
          // becomes true only when the user confirms a flow and submitApproval returns without
          // throwing.
          Execute.OnUIThread((Action) (() =>
          {
            var selectApprovalFlowModalViewModel = new SelectApprovalFlowModalViewModel(requestedCode, submitTransferResult);
            dynamic windowManager = this.MainView.WindowManager;
            windowManager.ShowDialog(selectApprovalFlowModalViewModel);
            if ((selectApprovalFlowModalViewModel == null || selectApprovalFlowModalViewModel.IsCancelled) || selectApprovalFlowModalViewModel.submitTransfers == null)
              return;
            CALDAVIOUnityContainer.Current.GetInstance<IUserService>().submitApproval(selectApprovalFlowModalViewModel.submitTransfers);
            result = true;
          }));
        }
        else
          DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("NoTitleCodeExist"));
      }
      finally
      {
        this.NotProcessing = true;
      }
      return result;
    }

    private transferItemVO fromAdjustStockToTransferVO(adjustStockVO adjustStockItem)
    {
      // Quantity is fixed at 0 and the adjustment goes into both sendQty and receivedQty, so -4
      // gives -4 for each.
      return new transferItemVO()
      {
        note = adjustStockItem.note,
        sku = adjustStockItem.sku,
        quantity = 0.0M,
        quantitySpecified = true,
        receivedQty = adjustStockItem.adjustQuantity,
        receivedQtySpecified = true,
        sendQty = adjustStockItem.adjustQuantity,
        sendQtySpecified = true,
        transferItemIdSpecified = true
      };
    }

    private adjustStockVO fromTransferToAdjustStockVO(transferItemVO transferItem)
    {
      // Reverses the mapping above, with sendQty going back into adjustQuantity; the upc line
      // dereferences itemVO, so each loaded transfer item needs one.
      return new adjustStockVO()
      {
        note = transferItem.note,
        sku = transferItem.sku,
        adjustQuantity = transferItem.sendQty,
        itemVO = (itemVO) transferItem.itemVO,
        upc = ((itemVO) transferItem.itemVO).upc
      };
    }

    [XmlIgnore]
    string IDataErrorInfo.Error
    {
      get
      {
        // There is no object-level error; all validation goes through the indexer below.
        return null;
      }
    }

    [XmlIgnore]
    string IDataErrorInfo.this[string propertyName]
    {
      // Reports only the missing-inventory error, and only after
      // _EnableSelectedInventoryValidation is set; every other property gets null.
      get
      {
        string error = null;
        BriviRen.Framework.LanguageDOM.GetLanguageInstance((XmlDataProvider) System.Windows.Application.Current.Resources["Language"]);
        if (propertyName == "SelectedInventory" && this._EnableSelectedInventoryValidation && this.SelectedInventory == null)
          error = LanguageResource.ErrorSourceInventoryMustNotNull;
        return error;
      }
    }

    public bool IsImport
    {
      get
      {
        return this._isImport;
      }
      set
      {
        this._isImport = value;
        this.NotifyOfPropertyChange((Expression<Func<bool>>) (() => this.IsImport));
      }
    }

    public string PercentProgress
    {
      get
      {
        return this.percentProgress;
      }
      set
      {
        this.percentProgress = value;
        this.NotifyOfPropertyChange((Expression<Func<string>>) (() => this.PercentProgress));
      }
    }

    public void ImportItems()
    {
      try
      {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.DefaultExt = ".xlsx;.xls";
        openFileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
        bool? nullable = DialogHelper.ShowOpenFileDialog(openFileDialog);
        App._fpreset();
        // Cancelling the dialog returns before anything is cleared.
        if (!nullable.HasValue || !nullable.Value)
          return;
        // Existing rows are cleared as soon as a file is chosen, before the file check and before
        // the import succeeds.
        this.ItemsList.Clear();
        this.dataTable = new DataTable();
        if (!File.Exists(openFileDialog.FileName))
        {
          DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
        }
        else
        {
          this.IsBusy = Visibility.Visible;
          // IsBusy and IsImport stay set until DoImport finishes on the import queue.
          this.IsImport = true;
          IWorkbook workbook = Factory.GetWorkbook(openFileDialog.FileName);
          // Reads the first worksheet from row 0, column 0 across the used range's counts;
          // NoColumnHeaders keeps the first row as data and FormattedText takes cell text as
          // displayed.
          int rowCount = workbook.Worksheets[0].UsedRange.RowCount;
          int columnCount = workbook.Worksheets[0].UsedRange.ColumnCount;
          IRange range = workbook.Worksheets[0].Range[0, 0, rowCount - 1, columnCount - 1];
          this.dataTable = range.GetDataTable(GetDataFlags.FormattedText | GetDataFlags.NoColumnHeaders);
          // Import has its own queue, so it doesn't wait behind load or save jobs on
          // m_JobDispatcher.
          if (this.m_importDispatcher == null)
            this.m_importDispatcher = new CALDAVIODispatcher(true);
          this.m_importDispatcher.AddJob(new JobWithoutParam(this.DoImport));
        }
      }
      catch (Exception ex)
      {
        this.logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
        if (!ExceptionPolicy.HandleException(ex, "UI Policy"))
          return;
        else
            throw;
         
      }
    }

    protected void DoImport()
    {
      try
      {
        // Trims to two columns and drops empty rows before the checks.
        this.dataTable = this.FormatDataTable(this.dataTable);
        // Zero rows after trimming gives MSG_IMP_001 and fewer than two columns gives MSG_IMP_004;
        // every path, the catch included, resets IsBusy and IsImport.
        if (this.dataTable.Rows.Count == 0)
        {
          this.IsBusy = Visibility.Collapsed;
          this.IsImport = false;
          DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
        }
        else if (!this.CheckFormat(this.dataTable))
        {
          this.IsBusy = Visibility.Collapsed;
          this.IsImport = false;
          DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
        }
        else
        {
          this.LoadDataFromImport(this.dataTable);
          this.IsBusy = Visibility.Collapsed;
          this.IsImport = false;
        }
      }
      catch (Exception ex)
      {
        this.IsBusy = Visibility.Collapsed;
        this.IsImport = false;
        string error = LanguageResource.GetLanguage("ExcelException");
        Action action = (Action) (() => DialogHelper.ShowErrorMessage(error));
        this.UIDispatcher.BeginInvoke((Delegate) action);
        this.logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
        if (!ExceptionPolicy.HandleException(ex, "UI Policy"))
          return;
        else
            throw;
      }
    }

    private bool CheckFormat(DataTable dt)
    {
      // Only the column count is checked; the first column is read as SKU and the second as
      // quantity.
      if (dt.Columns.Count < 2)
        return false;
      return true;
    }

    private void LoadDataFromImport(DataTable dt)
    {
      string sku = string.Empty;
      decimal quantity = 0M;
      bool isNewSku = true;
      // Rows are read bottom-up and new rows are inserted at index 0, so new SKUs end up in sheet
      // order.
      for (int index = dt.Rows.Count - 1; index >= 0; --index)
      {
        isNewSku = true;
        sku = dt.Rows[index][0].ToString().ToUpper().Trim();
        // A quantity that fails to parse becomes 0.
        decimal.TryParse(dt.Rows[index][1].ToString().Trim(), out quantity);
        foreach (adjustStockVO item in this.ItemsList)
        {
          // Duplicate SKUs merge: rows "a1" with 2 and " A1 " with 3 give one row A1 with 5. The
          // comparison uses each row's stored SKU, which a lookup may have rewritten.
          if (sku.Equals(item.sku))
          {
            item.adjustQuantity += quantity;
            isNewSku = false;
            break;
          }
        }
        if (isNewSku)
        {
          var adjustStockVo = new adjustStockVO();
          // Handlers are attached before the SKU is set, so where the setter raises
          // PropertyChanged the row is looked up against the selected inventory as it is added.
          adjustStockVo.OnGetError += new BriviRen.WSProxy.WcfInventoryService.adjustStockVO.GetErrorDelegate(this.OnValidateItemData);
          adjustStockVo.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChanged);
          adjustStockVo.sku = sku;
          adjustStockVo.adjustQuantity = quantity;
          this.ItemsList.Insert(0, adjustStockVo);
        }
      }
    }

    public DataTable FormatDataTable(DataTable dt)
    {
      try
      {
        if (dt.Columns.Count > 2)
        {
          // Removes from the right so indexes stay valid; four columns lose index 3, then index 2.
          for (int index = dt.Columns.Count - 1; index >= 2; --index)
            dt.Columns.RemoveAt(index);
        }
        // Bottom-up for the same reason; rows ExcelUtility.IsEmtyRow flags are dropped.
        for (int index = dt.Rows.Count - 1; index >= 0; --index)
        {
          if (ExcelUtility.IsEmtyRow(dt.Rows[index]))
            dt.Rows.RemoveAt(index);
        }
      }
      catch (Exception ex)
      {
        this.logWriter.Write(string.Format("Exception when format data, exception{0}", ex.ToString()), "General", 1);
        // When the policy swallows the exception, dt is returned as it stands, possibly partly
        // trimmed.
        if (!ExceptionPolicy.HandleException(ex, "UI Policy"))
          return dt;
        else
            throw;
      }
      return dt;
    }
  }
}
