/*
 * Runs a tab for building a goods receipt. The user picks a receiving location, then
 * delivery-order and ASN numbers whose lines come from the purchase service; lines can also be
 * added by typing a code, editing grid rows or importing an Excel sheet. Every path fills
 * GoodsReceipt.ItemList with GoodsReceiptItemDTO lines that carry OnValidateGoodsReceiptItem, and
 * hand-added lines also carry ItemPropertyChanged, so editing a SKU or UPC runs a catalog lookup.
 * The two mode flags gate each other: loading ASN lines turns manual mode off, and typing or
 * importing turns auto mode off, which stops the DO and ASN lists from loading. Save checks the
 * ASN selection and validation, then queues SendData on m_JobDispatcher; a successful save may
 * export a discrepancy workbook before the tab closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.ServicesInterface.MDITab;
using System.ComponentModel.Composition;
using BriviRen.Framework;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.WSProxy.WcfInventoryService;
using MivoLix.Views.Purchasing;
using DevExpress.Xpf.Grid;
using BriviRen.WSProxy.WcfPurchaseService;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Collections;
using MivoLix.Views.Common;
using Newtonsoft.Json;
using DevExpress.XtraPrinting;
using System.IO;
using DevExpress.Spreadsheet;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Windows.Controls;


using BriviRen.WSProxy.WcfUserService;
using BriviRen.WSProxy;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Media;
using System.Data.OleDb;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PurchaseServices;
using BriviRen.Services.UserServices;
using Caliburn.Micro;
using MivoLix.ViewModels;
using MivoLix.Utilities;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using Newtonsoft.Json;
using SpreadsheetGear;
using BriviRen.Language;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using DevExpress.Xpf.Grid;
using SpreadsheetGear;
using Microsoft.Win32;
using System.Collections;
using System.Drawing;
using DevExpress.Spreadsheet;
using System.Windows.Documents;
using System.ComponentModel;
using BriviRen.Transformer.Procurement;

namespace MivoLix.Views
{
    /// <summary>
    /// Service calls go through base.dataService and through services taken from
    /// CALDAVIOUnityContainer. The IDataErrorInfo members always return null, so all field and line
    /// errors come from the DTOs' OnGetError handlers.
    /// </summary>
    public class AddGoodsReceiptModel : MDITabViewBase<IPurchaseService>, IDataErrorInfo
    {
        /// <summary>
        /// Snapshot of the DO selection taken when ASN lines were last loaded by
        /// ASN_SelectionChanged. Save puts GoodsReceipt.DONumber back to it when the user declines
        /// to reload.
        /// </summary>
        IList currDOSelecteds;
        /// <summary>
        /// Snapshot of the ASN selection from the last ASN_SelectionChanged. Save compares it, as
        /// strings, with the current GoodsReceipt.ASNNumber to catch a selection that changed
        /// without the lines being reloaded, and restores it when the answer is No.
        /// </summary>
        IList currASNSelecteds;
        /// <summary>
        /// True only when at least one DO number is selected, because LoadASNList searches ASNs by
        /// the selected DO numbers and returns early without them. OnReceiving4DOChanged and
        /// OnReceivingLocationChanged re-raise it.
        /// </summary>
        public bool CanEnableLoadASNList
        {
            get
            {
                if (GoodsReceipt.DONumber != null && GoodsReceipt.DONumber.Count > 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// True once a receiving location is set, because LoadDOList needs that location's Code to
        /// query DO numbers.
        /// </summary>
        public bool CanEnableLoadDOList
        {
            get
            {
                if (GoodsReceipt.Inventory != null)
                    return true;
                return false;
            }
        }
        bool _addGRWithManualMode;
        /// <summary>
        /// Whether lines may be added by hand. It starts as the A_Good_Receipt_MN permission and
        /// LoadItemsByASN switches it off; ImportExcel refuses to run while it is false. In this
        /// mode Save stamps every line's StoreCode with the location's Code.
        /// </summary>
        public bool AddGRWithManualMode
        {
            get { return _addGRWithManualMode; }
            set
            {
                _addGRWithManualMode = value;
                NotifyOfPropertyChange(() => AddGRWithManualMode);
            }
        }
        bool _addGRWithAutoMode;
        /// <summary>
        /// Whether DO and ASN numbers may be loaded. LoadDOList and LoadASNList return early when
        /// it is false, and Enter and ImportFinished switch it off, so once lines are typed or
        /// imported the DO/ASN path stays closed.
        /// </summary>
        public bool AddGRWithAutoMode
        {
            get { return _addGRWithAutoMode; }
            set
            {
                _addGRWithAutoMode = value;
                NotifyOfPropertyChange(() => AddGRWithAutoMode);
            }
        }
        private DateTime _actualReceivingDate;

        /// <summary>
        /// Kept apart from the DTO while the user edits it. Save copies it into
        /// GoodsReceipt.ActualReceivingDate only after the receipt-level validation passes.
        /// </summary>
        public DateTime ActualReceivingDate
        {
            get
            {
                return _actualReceivingDate;
            }
            set
            {
                _actualReceivingDate = value;
                NotifyOfPropertyChange(() => ActualReceivingDate);
            }
        }

        private GoodsReceiptItemDTO _selectedItem;

        /// <summary>
        /// Current grid row. The setter also re-raises CanDelete, because whether a row may be
        /// deleted depends on its DeliveriedQty.
        /// </summary>
        public GoodsReceiptItemDTO SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
                NotifyOfPropertyChange(() => CanDelete);
            }
        }

        private GoodsReceiptDTO _goodsReceipt;

        /// <summary>
        /// Root of the receipt being built. Save assigns it to itself only to raise this change
        /// notification after attaching the validator.
        /// </summary>
        public GoodsReceiptDTO GoodsReceipt
        {
            get
            {
                return _goodsReceipt;
            }
            set
            {
                _goodsReceipt = value;
                NotifyOfPropertyChange(() => GoodsReceipt);
            }
        }



        /// <summary>
        /// DO numbers offered for the chosen location, filled by LoadDOList.
        /// </summary>
        private BindableCollection<string> _receivingForDoNoList;

        public BindableCollection<string> ReceivingForDoNoList
        {
            get { return _receivingForDoNoList; }
            set
            {
                _receivingForDoNoList = value;
                NotifyOfPropertyChange(() => ReceivingForDoNoList);
            }
        }


        private BindableCollection<string> _receiving4ASNNoList;

        /// <summary>
        /// ASN numbers found for the selected DOs, filled by LoadASNList.
        /// </summary>
        public BindableCollection<string> Receiving4ASNNoList
        {
            get { return _receiving4ASNNoList; }
            set
            {
                _receiving4ASNNoList = value;
                NotifyOfPropertyChange(() => Receiving4ASNNoList);
            }
        }

        private BindableCollection<staffVO> _receivedByList;

        /// <summary>
        /// Staff who can be chosen as the receiver; LoadStaffs replaces this list.
        /// </summary>
        public BindableCollection<staffVO> ReceivedByList
        {
            get { return _receivedByList; }
            set
            {
                _receivedByList = value;
                NotifyOfPropertyChange(() => ReceivedByList);
            }
        }

        /// <summary>
        /// Queue for the LoadReceivingLocations/LoadStaffs job and the save jobs. Initialize
        /// creates it and Save reuses it.
        /// </summary>
        CALDAVIODispatcher m_JobDispatcher = null;

        private BindableCollection<inventoryVO> _receivingLocationList;

        /// <summary>
        /// Locations from LoadReceivingLocations. LoadItemsByASN also looks up each ASN line's
        /// store code here, so lines loaded before this list is filled get no GR_InventoryCodeName.
        /// </summary>
        public BindableCollection<inventoryVO> ReceivingLocationList
        {
            get { return _receivingLocationList; }
            set
            {
                _receivingLocationList = value;
                NotifyOfPropertyChange(() => ReceivingLocationList);
            }
        }

        private string _code;
        private decimal _qty;

        /// <summary>
        /// Code typed into the entry box; Enter matches it first as a UPC and then as a SKU.
        /// </summary>
        public string CodeTbx
        {
            get { return _code; }
            set
            {
                _code = value;
                NotifyOfPropertyChange(() => CodeTbx);
                NotifyOfPropertyChange(() => CanEnter);
            }
        }

        /// <summary>
        /// Quantity added per Enter. It starts at 1, and ResetTbx sets it back to 1 after each
        /// entry.
        /// </summary>
        public decimal QtyTbx
        {
            get { return _qty; }
            set
            {
                _qty = value;
                NotifyOfPropertyChange(() => QtyTbx);
                NotifyOfPropertyChange(() => CanEnter);
            }
        }


        /// <summary>
        /// Save needs at least one line, which also guarantees that Save's read of the last line
        /// has a valid index. The methods that add lines re-raise it.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return GoodsReceipt.ItemList != null && GoodsReceipt.ItemList.Count() > 0;
            }
        }

        /// <summary>
        /// Applies the same two rules Enter checks, without the messages: a non-empty code and a
        /// quantity above 0.
        /// </summary>
        public bool CanEnter
        {
            get
            {
                if (string.IsNullOrEmpty(CodeTbx) || QtyTbx <= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Only lines whose DeliveriedQty is 0 may be deleted. ASN lines carry their DO quantity in
        /// that field, while the SKU and UPC lookups reset it to 0.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return SelectedItem != null && SelectedItem.DeliveriedQty == 0;
            }
        }

        /// <summary>
        /// Uses the same rule as CanDelete.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return SelectedItem != null && SelectedItem.DeliveriedQty == 0;
            }
        }

        /// <summary>
        /// True when any line's delivered and received quantities differ, e.g. delivered 10 and
        /// received 8. A list where every line matches gives false. ItemPropertyChanged re-raises
        /// it when a DeliveriedQty changes.
        /// </summary>
        public bool CanViewReport
        {
            get
            {
                foreach (var item in GoodsReceipt.ItemList)
                {
                    if (item.DeliveriedQty != item.ReceivedQty)
                        return true;
                }
                return false;
            }
        }

        private ICommand _searchItemCmd;

        /// <summary>
        /// Bound to Enter by Initialize.
        /// </summary>
        public ICommand SearchItemCmd
        {
            get { return _searchItemCmd; }
            set { _searchItemCmd = value; }
        }
        /// <summary>
        /// Enter calls UpdateTotalSummary and sets SelectedItem on this grid, and focuses
        /// CodeTextEdit, so both fields must be non-null when Enter runs.
        /// </summary>
        public GridControl GridView;
        public TextEdit CodeTextEdit;

        /// <summary>
        /// Set once in the constructor from permissions. Each is notified by hand because these
        /// auto-properties raise no change notifications themselves.
        /// </summary>
        public bool CanViewList { get; set; }
        public bool CanAddManual { get; set; }

        public AddGoodsReceiptModel()
        {
            _addGRWithManualMode = true;
            _addGRWithAutoMode = true;
            // Default quantity for the entry box; it matches what ResetTbx restores.
            _qty = 1;

            CheckPermission(ListOperationName_New.A_Good_Receipt);
            CanViewList = base.HavePermission(ListOperationName_New.V_Good_Receipt_His);
            NotifyOfPropertyChange(() => CanViewList);

            CanAddManual = HavePermission(ListOperationName_New.A_Good_Receipt_MN);
            AddGRWithManualMode = CanAddManual;
            NotifyOfPropertyChange(() => CanAddManual);


            IconLogo = @"../../../images/NavigatorIcon/NewIcon/goods_receipt.png";
            this.DisplayName = LanguageResource.GetLanguage("AddGoodsReceipt_Title");
            // Initialize builds GoodsReceipt, the bound lists and the first background loads.
            Initialize();
        }

        private void CreateDataTestforGRItems()
        {
            BindableCollection<GoodsReceiptItemDTO> ListItem = new BindableCollection<GoodsReceiptItemDTO>();
            for (int i = 0; i < 2; i++)
            {
                GoodsReceiptItemDTO item = new GoodsReceiptItemDTO();
                item.ASNNos = "ASNNos_" + i.ToString();
                item.SKU = "SKU_" + i.ToString();
                ListItem.Add(item);
            }
            GoodsReceipt.ItemList.AddRange(ListItem);
        }

        /// <summary>
        /// Backing fields are set directly, with no change notifications, before anything is bound;
        /// ActualReceivingDate goes through its property. Locations and then staff are loaded as
        /// one job on m_JobDispatcher.
        /// </summary>
        private void Initialize()
        {
            _receivingForDoNoList = new BindableCollection<string>();
            _receiving4ASNNoList = new BindableCollection<string>();
            _receivedByList = new BindableCollection<staffVO>();
            _receivingLocationList = new BindableCollection<inventoryVO>();
            _goodsReceipt = new GoodsReceiptDTO();
            // CreateDate is stored as a dd/MM/yyyy string, not as a DateTime.
            _goodsReceipt.CreateDate = DateTime.Now.ToString("dd/MM/yyyy");
            _goodsReceipt.ItemList = new BindableCollection<GoodsReceiptItemDTO>();
            ActualReceivingDate = DateTime.Now;
            SearchItemCmd = new DelegateCommand(Enter);

            if (m_JobDispatcher == null)
            {
                m_JobDispatcher = new CALDAVIODispatcher(true);
            }
            m_JobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                LoadReceivingLocations();
                LoadStaffs();
            }));

        }

        /// <summary>
        /// Error provider that Save attaches to GoodsReceipt.OnGetError. It returns the localized
        /// required-field message for the named property, or null when the property is valid or not
        /// listed. ItemList has a case but no rule; Save checks each line's FistError separately.
        /// </summary>
        private string OnValidateGoodsReceipt(GoodsReceiptDTO sender, string propertyName)
        {
            if (sender == null || string.IsNullOrEmpty(propertyName)) return null;
            string rt = null;
            switch (propertyName)
            {
                case "ReceiptName":
                    if (string.IsNullOrEmpty(sender.ReceiptName))
                    {
                        rt = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Receipt Name");
                    }
                    break;

                case "Receiver":
                    if (sender.Receiver == null)
                    {
                        rt = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Received By");
                    }
                    break;
                case "Inventory":
                    if (sender.Inventory == null)
                    {
                        rt = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Receiving Location");
                    }
                    break;

                case "ItemList":

                    break;
            }
            return rt;
        }

        /// <summary>
        /// Error provider for one line, attached through OnGetError. SKU and UPC are required and,
        /// once filled, must have resolved to an ItemVO. ReceivedQty must be 0 or more, but only
        /// after the item is resolved. Note is required only on ASN lines with a non-zero GapQty,
        /// e.g. an ASN line with GapQty 2 and an empty note fails.
        /// </summary>
        private string OnValidateGoodsReceiptItem(GoodsReceiptItemDTO sender, string propertyName)
        {

            if (sender == null || string.IsNullOrEmpty(propertyName)) return null;
            string rt = null;
            switch (propertyName)
            {

                case "SKU":
                    if (string.IsNullOrEmpty(sender.SKU))
                    {
                        rt = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
                    }
                    else
                    {
                        if (sender.ItemVO == null)
                        {
                            rt = string.Format(LanguageResource.GetLanguage("MSG_LOG_011"));
                        }
                    }
                    break;

                case "UPC":
                    if (string.IsNullOrEmpty(sender.UPC))
                    {
                        rt = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "EAN/UPC");
                    }
                    else
                    {
                        if (sender.ItemVO == null)
                        {
                            rt = string.Format(LanguageResource.GetLanguage("MSG_LOG_011"));
                        }
                    }
                    break;

                case "ReceivedQty":
                    if (sender.ItemVO != null)
                    {
                        if (sender.ReceivedQty < 0)
                        {
                            rt = string.Format(LanguageResource.GetLanguage("MSG_INP_006"), "Received Qty", " >= 0 ");
                        }
                    }
                    break;
                case "Note":
                    if (!string.IsNullOrEmpty(sender.ASNNos) && sender.GapQty != 0 && string.IsNullOrEmpty(sender.Note))
                        rt = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Note");
                    break;

            }
            return rt;
        }


        /// <summary>
        /// Opens the shell's dialog of purchase order lines to receive; the lines chosen there are
        /// entered into this receipt.
        /// </summary>
        public void SelectItemsToReceive()
        {
            MainView.Open_SelectItemToReceiveDialog();
        }

        public void ViewReport()
        {
            // The discrepancy report of the lines entered so far, as Save shows it for the saved receipt.
            if (GoodsReceipt != null && GoodsReceipt.ItemList != null)
            {
                // Each line is converted with PutGoodsReceiptItemVO. The location name is passed
                // as null when no location is chosen.
                Utilities.DiscrepancyReportUtilities.ExportDiscrepancyExcel(GoodsReceipt.ItemList.Select(x => x.PutGoodsReceiptItemVO()).ToArray(), GoodsReceipt.Inventory != null ? GoodsReceipt.Inventory.inventoryCodeName : null);
            }
        }

        /// <summary>
        /// Rebuilds the lines for the current ASN selection. Lines whose DeliveriedQty is 0, which
        /// includes those added by hand, are kept and merged into the newly loaded ASN lines; lines
        /// from an earlier ASN load are dropped. The selections are then recorded so Save can tell
        /// whether they change later.
        /// </summary>
        public void ASN_SelectionChanged()
        {
            GoodsReceipt.ItemList = new BindableCollection<GoodsReceiptItemDTO>(
                GoodsReceipt.ItemList.Where(x => x.DeliveriedQty == 0));
            // Any list type is passed on, including ArrayList and typed lists like List<string>.
            LoadItemsByASN(GoodsReceipt.ASNNumber.Cast<object>().ToList(), true);
            currASNSelecteds = GoodsReceipt.ASNNumber;
            currDOSelecteds = GoodsReceipt.DONumber;
        }

        /// <summary>
        /// Removes the selected line after a Yes/No confirmation; by Caliburn naming, CanDelete is
        /// its guard. Exceptions go to the UI Policy and are rethrown when the policy asks for
        /// that.
        /// </summary>
        public void Delete()
        {

            logWriter.Write("Begin delete item", "General", 2);
            try
            {
                string message = LanguageResource.GetLanguage("DeleteCommonMessage");
                string title = LanguageResource.GetLanguage("ConfirmMessage");

                if (DialogHelper.ShowMessage(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    GoodsReceipt.ItemList.Remove(SelectedItem);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }



        }

        /// <summary>
        /// On Return in the last grid row, validates that row. If the row has no error, appends a
        /// blank line and moves to its first column, so rows can be typed one after another. A row
        /// with no item, SKU or UPC is ignored, which stops a second blank row from being added
        /// under a blank one.
        /// </summary>
        public void GridKeyUp(object sender, System.Windows.Input.KeyEventArgs key)
        {
            if (key.Key == System.Windows.Input.Key.Return)
            {

                if (SelectedItem == null) return;
                if (SelectedItem.ItemVO == null && string.IsNullOrEmpty(SelectedItem.SKU) && string.IsNullOrEmpty(SelectedItem.UPC)) return;
                int idx = GoodsReceipt.ItemList.IndexOf(SelectedItem);
                if (idx == GoodsReceipt.ItemList.Count() - 1)
                {
                    // The validator is attached on the first Return. Reassigning SelectedItem
                    // raises its change notification so the grid shows the new errors.
                    if (SelectedItem.OnGetError == null)
                    {
                        SelectedItem.OnGetError += OnValidateGoodsReceiptItem;
                        SelectedItem = SelectedItem;
                    }

                    if (SelectedItem.FistError == null)
                    {
                        // The blank line gets ItemPropertyChanged, so typing a SKU or UPC into it
                        // runs the catalog lookup.
                        GoodsReceiptItemDTO item = new GoodsReceiptItemDTO();

                        item.PropertyChanged += ItemPropertyChanged;
                        GoodsReceipt.ItemList.Add(item);
                        SelectedItem = GoodsReceipt.ItemList[idx + 1];

                        GridControl gcr = sender as GridControl;
                        if (gcr != null)
                            gcr.CurrentColumn = gcr.Columns[0];
                    }
                }

            }
        }

        /// <summary>
        /// Checks, in order, that the list is non-empty, that no save is running, that the ASN
        /// selection is unchanged, that the receipt fields are valid and that no line has an error.
        /// The send is queued on m_JobDispatcher, followed by a job that clears IsInProgress.
        /// IsInProgress is set as soon as validation passes and blocks a second Save.
        /// </summary>
        public void Save()
        {
            var aa = ActualReceivingDate;

            if (!CanSave) return;

            if (IsInProgress) return;


            //Luu truoc khi bỏ dữ liệu
            List<string> selectedAsnNos = new List<string>();
            if (currASNSelecteds != null && currASNSelecteds.Count > 0)
            {
                foreach (var z in currASNSelecteds)
                {
                    selectedAsnNos.Add(z.ToString());
                }
            }

            List<string> receiptAsnNos = new List<string>();
            if (GoodsReceipt.ASNNumber != null && GoodsReceipt.ASNNumber.Count > 0)
            {
                foreach (var x in GoodsReceipt.ASNNumber)
                {
                    receiptAsnNos.Add(x.ToString());
                }
            }

            // CompareList ignores order and repeats, so reordering the ASN selection does not
            // count as a change.
            if (!CompareList(selectedAsnNos, receiptAsnNos))
            {
                // Yes reloads the lines for the new selection and stops, so the user saves again
                // after seeing them. No puts the DO and ASN selections back to the ones the lines
                // came from. Any other answer cancels the save.
                var msg = DialogHelper.ShowConfirmMessage(LanguageResource.GetLanguage("MSG_LOG_021"));
                if (msg == MessageBoxResult.Yes)
                {
                    ASN_SelectionChanged();
                    NotifyOfPropertyChange(() => CanSave);
                    return;
                }
                else if (msg == MessageBoxResult.No)
                {
                    GoodsReceipt.DONumber = currDOSelecteds;
                    GoodsReceipt.ASNNumber = currASNSelecteds;
                }
                else return;
            }


            // A trailing row with neither SKU nor UPC is the blank row GridKeyUp appends. It is
            // dropped so that it does not fail validation; the CanSave check above ensures the
            // index exists.
            GoodsReceiptItemDTO last = GoodsReceipt.ItemList[GoodsReceipt.ItemList.Count - 1];
            if (string.IsNullOrEmpty(last.SKU) && string.IsNullOrEmpty(last.UPC))
            {
                GoodsReceipt.ItemList.Remove(last);
            }

            // Attached only once, so later saves reuse the same handler.
            if (GoodsReceipt.OnGetError == null)
            {
                GoodsReceipt.OnGetError += OnValidateGoodsReceipt;

            }

            GoodsReceipt = GoodsReceipt;

            // FistError comes from the OnGetError handler. A receipt-level error, or any line's
            // error below, ends Save before anything is sent.
            if (GoodsReceipt.FistError != null) return;
            GoodsReceipt.ActualReceivingDate = ActualReceivingDate;
            foreach (var item in GoodsReceipt.ItemList)
            {
                if (!string.IsNullOrEmpty(item.FistError))
                    return;
            }
            IsInProgress = true;
            if (AddGRWithManualMode)
            {
                // Hand-added lines take the location's Code as their store code. This overwrites
                // the value that Enter and GenerateData took from inventoryCode.
                foreach (var item in GoodsReceipt.ItemList)
                {
                    item.StoreCode = GoodsReceipt.Inventory.Code;
                }
            }

            if (m_JobDispatcher == null)
            {
                m_JobDispatcher = new CALDAVIODispatcher(true);
            }
            // IsInProgress is cleared by a separate job added after SendData, so none of
            // SendData's return paths can skip the reset.
            m_JobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                SendData();
            }));
            m_JobDispatcher.AddJob(new JobWithoutParam(() =>
            {
                IsInProgress = false;
            }));

        }


        /// <summary>
        /// Sets thin borders in pColor on the chosen sides of a range given as A1 text. Ranges
        /// shorter than five characters after trimming are skipped: "A2:A2" (five characters) is
        /// formatted, while "A2" is not. Formatting is batched between BeginUpdateFormatting and
        /// EndUpdateFormatting.
        /// </summary>
        private void FormatBorderForCells(ref Worksheet pSheet, string pRange,
            System.Drawing.Color pColor, bool top = false, bool left = false, bool right = false, bool bottom = false)
        {
            if (pSheet == null)
                return;
            pRange = pRange.Trim();
            if (pRange.Length < 5)
                return;
            DevExpress.Spreadsheet.Range dataRange = pSheet.Range[pRange];
            DevExpress.Spreadsheet.Formatting fm = dataRange.BeginUpdateFormatting();
            if (top)
            {
                fm.Borders.TopBorder.Color = pColor;
                fm.Borders.TopBorder.LineStyle = BorderLineStyle.Thin;
            }
            if (left)
            {
                fm.Borders.LeftBorder.Color = pColor;
                fm.Borders.LeftBorder.LineStyle = BorderLineStyle.Thin;
            }
            if (right)
            {
                fm.Borders.RightBorder.Color = pColor; ;
                fm.Borders.RightBorder.LineStyle = BorderLineStyle.Thin;
            }
            if (bottom)
            {
                fm.Borders.BottomBorder.Color = pColor;
                fm.Borders.BottomBorder.LineStyle = BorderLineStyle.Thin;
            }
            dataRange.EndUpdateFormatting(fm);
        }

        /// <summary>
        /// Builds a discrepancy workbook for a saved receipt from "ReportTemplate\Discrepancy
        /// Report.xlsx", resolved against the working directory. It writes one row per report line,
        /// lets the user pick a file name, then saves and opens the file. A missing template shows
        /// an error. A null service result loads the template but saves nothing. Failures after the
        /// service call are only logged.
        /// </summary>
        public void DisplayDiscrepancyExcel(long goodsReceiptId)
        {
            goodsReceiptDiscrepancyReportVO[] lstGRItems = null;
            IPurchaseService erpPurchaseService = CALDAVIOUnityContainer.Current.GetInstance<IPurchaseService>();
            lstGRItems = erpPurchaseService.getGoodsReceiptInfoForDiscrepancyReport(goodsReceiptId);
            string strTemplateFilePath = @"ReportTemplate\" + "Discrepancy Report.xlsx";
            Workbook workbook = null;
            try
            {
                if (!File.Exists(strTemplateFilePath))
                {
                    DialogHelper.ShowErrorMessage("Cannot Find template ReceptionReport");
                    logWriter.Write("Cannot Find template ReceptionReport");
                    return;
                }
                workbook = new Workbook();
                workbook.LoadDocument(strTemplateFilePath);
                Worksheet pSheet = workbook.Worksheets[0];
                // Row 1 keeps whatever the template holds; data rows start at 2.
                int i = 2;
                if (lstGRItems != null)
                {

                    foreach (goodsReceiptDiscrepancyReportVO item in lstGRItems)
                    {
                        // Each of the fifteen columns A to O gets a full black border on this row.
                        FormatBorderForCells(ref pSheet, "A" + i.ToString() + ":A" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "B" + i.ToString() + ":B" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "C" + i.ToString() + ":C" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "D" + i.ToString() + ":D" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "E" + i.ToString() + ":E" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "F" + i.ToString() + ":F" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "G" + i.ToString() + ":G" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "H" + i.ToString() + ":H" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "I" + i.ToString() + ":I" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "J" + i.ToString() + ":J" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "K" + i.ToString() + ":K" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "L" + i.ToString() + ":L" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "M" + i.ToString() + ":M" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "N" + i.ToString() + ":N" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);
                        FormatBorderForCells(ref pSheet, "O" + i.ToString() + ":O" + i.ToString(), System.Drawing.Color.Black, true, true, true, true);

                        pSheet.Cells["A" + i.ToString()].Value = item.sku;

                        pSheet.Cells["A" + i.ToString()].Value = item.sku;
                        pSheet.Cells["B" + i.ToString()].Value = item.upc;
                        pSheet.Cells["C" + i.ToString()].Value = item.itemNameVn;
                        pSheet.Cells["D" + i.ToString()].Value = item.itemNameEn;
                        // Quantities and values are written as text: the number's string form with
                        // ".00" removed, e.g. a value printing as 1500.00 becomes "1500".
                        pSheet.Cells["E" + i.ToString()].Value = String.Format("{0:#,##0}", item.orderedQty.ToString().Replace(".00", ""));
                        pSheet.Cells["F" + i.ToString()].Value = String.Format("{0:#,##0}", item.orderedValue.ToString().Replace(".00", ""));
                        pSheet.Cells["G" + i.ToString()].Value = String.Format("{0:#,##0}", item.deliveredQty.ToString().Replace(".00", ""));
                        pSheet.Cells["H" + i.ToString()].Value = String.Format("{0:#,##0}", item.deliveredValue.ToString().Replace(".00", ""));
                        pSheet.Cells["I" + i.ToString()].Value = String.Format("{0:#,##0}", item.confirmedQty.ToString().Replace(".00", ""));
                        pSheet.Cells["J" + i.ToString()].Value = String.Format("{0:#,##0}", item.confirmedValue.ToString().Replace(".00", ""));
                        // K and L hold absolute order-versus-delivery gaps, e.g. ordered 10 and
                        // delivered 7 give 3; each stays empty when a term in its condition is 0.
                        // M and N copy the service's delivered-versus-confirmed figures when
                        // something was delivered.
                        if (item.orderedQty != 0 && item.deliveredQty != 0)
                            pSheet.Cells["K" + i.ToString()].Value = Math.Abs(item.orderedQty - item.deliveredQty).ToString();
                        if (item.orderedQty != 0 && item.deliveredValue != 0)
                            pSheet.Cells["L" + i.ToString()].Value = Math.Abs(item.orderedValue - item.deliveredValue).ToString();
                        if (item.deliveredQty != 0)
                            pSheet.Cells["M" + i.ToString()].Value = item.deliveredVsConfirmedQtyDiff.ToString();
                        if (item.deliveredValue != 0)
                            pSheet.Cells["N" + i.ToString()].Value = item.deliveredVsConfirmedValue.ToString();
                        pSheet.Cells["O" + i.ToString()].Value = item.note;

                        i++;
                    }
                    // Column widths, row heights and font are applied to the used range after all
                    // rows are written, so the new rows are included.
                    pSheet.GetUsedRange().AutoFitColumns();
                    pSheet.Rows.AutoFit(2, i);
                    pSheet.GetUsedRange().Font.Size = 11;
                    pSheet.GetUsedRange().Font.Bold = false;

                    // Save errors get their own message, and the workbook is opened only after it
                    // was saved.
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    try
                    {
                        saveFileDialog.Filter = "Excel|*.xlsx;*.xls";
                        if (DialogHelper.ShowSaveFileDialog(saveFileDialog) == true)
                        {
                            workbook.SaveDocument(saveFileDialog.FileName);
                            OpenExcelFile(saveFileDialog.FileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        DialogHelper.ShowErrorMessage("Can not save Discrepancy Excel Report");
                        logWriter.Write(string.Format("Exceiption on save file goodsReceiptDiscrepancyReport to excel \n{0} \n{1}", ex.Message, ex.StackTrace));
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception on  DisplayDiscrepancyExcel goodsreceipt list to excel, exception{0}", ex.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// Passes the saved path to Process.Start, which opens the file with the program registered
        /// for its type. A failure is shown and logged but not rethrown.
        /// </summary>
        private void OpenExcelFile(string _fileName)
        {
            try
            {
                System.Diagnostics.Process.Start(_fileName);
            }
            catch (Exception ex)
            {
                DialogHelper.ShowErrorMessage("Can not open file!");
                logWriter.Write(string.Format("Can not on open file: {0} \n{1} \n{2}", _fileName, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Adds the typed code and quantity to the receipt. If the code is already on a line, as an
        /// exact UPC or as a SKU after upper-casing and trimming, that line's ReceivedQty goes up,
        /// e.g. 3 plus 2 typed gives 5. Otherwise a new line is looked up by UPC, then by SKU, and
        /// inserted at the top. Any entry that passes the checks switches auto mode off.
        /// </summary>
        public void Enter()
        {
            if (string.IsNullOrEmpty(CodeTbx))
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_LOG_012"));
                return;
            }
            if (QtyTbx <= 0)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_LOG_013"));
                return;
            }

            if (CanEnter)
            {
                AddGRWithAutoMode = false;

                int idx = IsContains(CodeTbx);
                if (idx != -1)
                {
                    GoodsReceipt.ItemList[idx].ReceivedQty = GoodsReceipt.ItemList[idx].ReceivedQty + QtyTbx;
                    GridView.UpdateTotalSummary();
                    GridView.SelectedItem = GoodsReceipt.ItemList[idx];
                }
                else
                {
                    // The line is filled before ItemPropertyChanged is attached, so setting UPC,
                    // SKU and ReceivedQty here starts no extra lookups.
                    GoodsReceiptItemDTO item = new GoodsReceiptItemDTO();
                    item.UPC = CodeTbx;
                    item.ReceivedQty = QtyTbx;
                    // SearchItemByUPC leaves ItemVO null only when the catalog returns null or a
                    // save is running. Any other result, including an empty array or a cancelled
                    // choice, leaves an ItemVO object and skips the SKU search.
                    SearchItemByUPC(item, false);

                    if (item.ItemVO == null)
                    {
                        // SearchItemByUPC cleared SKU, so the code is set again as the SKU before
                        // the second search.
                        item.SKU = CodeTbx;
                        SearchItemBySKU(item, false);

                        if (item.ItemVO == null)
                        {
                            DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_LOG_011"));
                            return;
                        }
                    }

                    // Without a location, the line has no store code yet. In manual mode Save sets
                    // it from the location, which validation requires.
                    if (GoodsReceipt.Inventory != null)
                    {
                        item.GR_InventoryCodeName = new inventoryVO();
                        item.GR_InventoryCodeName = GoodsReceipt.Inventory;
                        item.StoreCode = GoodsReceipt.Inventory.inventoryCode;
                    }
                    item.PropertyChanged += ItemPropertyChanged;
                    item.OnGetError += OnValidateGoodsReceiptItem;
                    // New lines go on top, so the latest entry is first in the grid.
                    GoodsReceipt.ItemList.Insert(0, item);
                    NotifyOfPropertyChange(() => CanSave);
                    GridView.UpdateTotalSummary();

                    GridView.SelectedItem = item;
                }
                // Clears the code, restores quantity 1 and returns focus to the code box for the
                // next entry.
                ResetTbx();
                CodeTextEdit.Focus();
            }
        }

        /// <summary>
        /// While an import or save is running, closing needs a Yes to cancel. Otherwise, if lines
        /// exist, closing needs a Yes to discard them, and the list is then cleared. A No returns
        /// without calling the callback.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (IsImport || IsInProgress)
            {
                MessageBoxResult msgResult = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (msgResult == MessageBoxResult.No)
                {
                    return;
                }
            }
            else if (GoodsReceipt.ItemList.Count > 0)
            {
                string message = LanguageResource.DoYouWantToDiscardAnyChange;
                string title = LanguageResource.Confirmation;
                if (MessageBoxResult.No == DialogHelper.ShowMessage(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    return;
                }
                GoodsReceipt.ItemList.Clear();
            }

            base.CanClose(callback);
        }

        /// <summary>
        /// Ignored while a save is in progress. TryClose goes through CanClose.
        /// </summary>
        public void Close()
        {
            if (IsInProgress)
            {
                return;
            }
            TryClose();
        }

        /// <summary>
        /// Set by SearchItemBySKU and SearchItemByUPC while they write SKU, UPC and ItemVO back
        /// into a line. ItemPropertyChanged checks it and ignores those writes instead of starting
        /// another lookup.
        /// </summary>
        protected bool isPropertyChanged = false;
        /// <summary>
        /// Reacts to edits on lines that carry this handler. A line without an item looks up the
        /// edited SKU or UPC. A resolved line is looked up again only when the edited code differs
        /// from its ItemVO's code. Each lookup resets ReceivedQty to 1. A DeliveriedQty change on a
        /// resolved line re-raises CanViewReport.
        /// </summary>
        public void ItemPropertyChanged(object sender, PropertyChangedEventArgs Arg)
        {
            if (isPropertyChanged) return;
            GoodsReceiptItemDTO item = sender as GoodsReceiptItemDTO;


            if (item != null && item.ItemVO == null)
            {
                if (Arg.PropertyName.Equals("SKU"))
                {
                    SearchItemBySKU(item, true);
                    item.ReceivedQty = 1;
                }
                else if (Arg.PropertyName.Equals("UPC"))
                {
                    SearchItemByUPC(item, true);
                    item.ReceivedQty = 1;
                }


            }
            else
            {
                if (item != null && Arg.PropertyName.Equals("SKU") && !string.Equals(item.ItemVO.sku, item.SKU))
                {
                    SearchItemBySKU(item, true);
                    item.ReceivedQty = 1;
                }
                else if (item != null && Arg.PropertyName.Equals("UPC") && !string.Equals(item.ItemVO.upc, item.UPC))
                {
                    SearchItemByUPC(item, true);
                    item.ReceivedQty = 1;
                }

                else if (Arg.PropertyName.Equals("DeliveriedQty"))
                {
                    NotifyOfPropertyChange(() => CanViewReport);
                }

            }


        }

        /// <summary>
        /// Returns a new list with items1's lines plus the items2 lines whose SKU is not in items1.
        /// A matching items2 line adds its ReceivedQty to the first items1 line with that SKU, on
        /// the shared object. E.g. items1 holds A received 10, and items2 holds A 3 and B 4: the
        /// result is A 13 and B 4. Lines in items2 are not merged with each other, and SKUs are
        /// compared exactly, case included.
        /// </summary>
        private Caliburn.Micro.BindableCollection<GoodsReceiptItemDTO> MergeItems(BindableCollection<GoodsReceiptItemDTO> items1, BindableCollection<GoodsReceiptItemDTO> items2)
        {
            BindableCollection<GoodsReceiptItemDTO> result = new BindableCollection<GoodsReceiptItemDTO>(items1);
            foreach (GoodsReceiptItemDTO item in items2)
            {
                bool isNewSku = true;
                for (int i = 0; i < items1.Count; i++)
                {
                    if (items1[i].SKU == item.SKU)
                    {
                        result[i].ReceivedQty += item.ReceivedQty;
                        isNewSku = false;
                        break;
                    }
                }
                if (isNewSku)
                {
                    result.Add(item);
                }
            }
            return result;
        }



        /// <summary>
        /// Returns the index of the first line whose UPC equals code as given; failing that, the
        /// first whose SKU equals code upper-cased and trimmed; otherwise -1. E.g. " a1 " finds a
        /// line with SKU "A1", but only a UPC of exactly " a1 ". The flags let a caller skip either
        /// pass.
        /// </summary>
        private int IsContains(string code, bool isUPC = true, bool isSKU = true)
        {
            if (isUPC)
            {
                for (int i = 0; i < GoodsReceipt.ItemList.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(GoodsReceipt.ItemList[i].UPC) && GoodsReceipt.ItemList[i].UPC.Equals(code))
                        return i;
                }
            }
            if (isSKU)
            {
                for (int i = 0; i < GoodsReceipt.ItemList.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(GoodsReceipt.ItemList[i].SKU) && GoodsReceipt.ItemList[i].SKU.Equals(code.ToUpper().Trim()))
                        return i;
                }
            }
            return -1;
        }

        private void ResetTbx()
        {
            QtyTbx = 1;
            CodeTbx = null;

        }

        /// <summary>
        /// Opening the dropdown clears and reloads the list; LoadDOList also empties the DO
        /// selection.
        /// </summary>
        public void ComboboxLoadDOClicked()
        {
            if (ReceivingForDoNoList != null)
                ReceivingForDoNoList.Clear();
            LoadDOList();
        }

        /// <summary>
        /// Works the same way for ASNs; LoadASNList then selects every ASN it finds.
        /// </summary>
        public void ComboboxLoadASNClicked()
        {
            if (Receiving4ASNNoList != null)
                Receiving4ASNNoList.Clear();
            LoadASNList();
        }

        /// <summary>
        /// Choosing a location reloads its DO numbers and clears the DO selection. Clearing the
        /// location only refreshes the two enable flags and leaves the old lists in place.
        /// </summary>
        public void OnReceivingLocationChanged()
        {
            if (GoodsReceipt != null && GoodsReceipt.Inventory != null)
            {
                LoadDOList();
                NotifyOfPropertyChange(() => CanEnableLoadDOList);
            }
            else
            {
                NotifyOfPropertyChange(() => CanEnableLoadASNList);
                NotifyOfPropertyChange(() => CanEnableLoadDOList);
            }
        }

        /// <summary>
        /// A DO selection change reloads the ASNs for the selected DOs, which also resets the ASN
        /// selection to all ASNs found.
        /// </summary>
        public void OnReceiving4DOChanged()
        {
            LoadASNList();
            NotifyOfPropertyChange(() => CanEnableLoadASNList);
        }

        /// <summary>
        /// Asks generateGRFromAsn for the lines of the given ASN numbers. Each becomes a DTO with
        /// the SKU, the item's UPC, DO dates and numbers, ASN numbers and store code, with
        /// ReceivedQty starting at the DO quantity. An empty list returns 0 and changes nothing;
        /// otherwise manual mode is switched off. With mergeItem, the current lines are merged in
        /// by SKU; without it, they are replaced. Returns the count of ASN lines only.
        /// </summary>
        private int LoadItemsByASN(IList<object> asnNos, bool mergeItem = false, string inventory = "")
        {
            BindableCollection<GoodsReceiptItemDTO> ListItem = new BindableCollection<GoodsReceiptItemDTO>();
            ISSMInventoryService erpInventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
            string[] arrayASN = asnNos.Select(x => x.ToString()).ToArray();
            if (!arrayASN.Any()) return 0;
            AddGRWithManualMode = false;
            goodsReceiptItemVO[] lstGoodReceiptItem = base.dataService.generateGRFromAsn(arrayASN);
            if (lstGoodReceiptItem != null)
            {
                for (int i = 0; i < lstGoodReceiptItem.Length; i++)
                {
                    GoodsReceiptItemDTO receiptItem = new GoodsReceiptItemDTO();
                    receiptItem.OnGetError += OnValidateGoodsReceiptItem;
                    receiptItem.SKU = lstGoodReceiptItem[i].sku;
                    receiptItem.UPC = lstGoodReceiptItem[i].itemVO.upc;
                  
                    receiptItem.DOCreationDates = lstGoodReceiptItem[i].doCreatedDates;
                    receiptItem.DeliveriedQty = lstGoodReceiptItem[i].doQuantity;
                    receiptItem.ReceivedQty = lstGoodReceiptItem[i].doQuantity;
                    if (receiptItem.ReceivedQty <= 0)
                    {
                        receiptItem.ReceivedQty = receiptItem.DeliveriedQty;
                    }

                    receiptItem.ItemVO = lstGoodReceiptItem[i].itemVO;
                    receiptItem.ASNNos = lstGoodReceiptItem[i].asnNumbers;
                    receiptItem.DONos = lstGoodReceiptItem[i].doNumbers;
                    // FirstOrDefault gives null when the store code is not among the loaded
                    // locations.
                    receiptItem.GR_InventoryCodeName = ReceivingLocationList.FirstOrDefault(x => x.Code.Equals(lstGoodReceiptItem[i].storeCode));
                    receiptItem.StoreCode =lstGoodReceiptItem[i].storeCode;
                    ListItem.Add(receiptItem);
                }
            }
            if (mergeItem)
            {
                // ListItem goes first, so ASN lines keep their order and current lines with the
                // same SKU add their quantity onto them. These lines get the validator but not
                // ItemPropertyChanged, so editing their codes starts no lookup.
                BindableCollection<GoodsReceiptItemDTO> mergedItems = MergeItems(ListItem, GoodsReceipt.ItemList);
                GoodsReceipt.ItemList = new BindableCollection<GoodsReceiptItemDTO>(mergedItems);
            }
            else
            {
                GoodsReceipt.ItemList.Clear();
                GoodsReceipt.ItemList.AddRange(ListItem);
            }

            NotifyOfPropertyChange(() => CanSave);
            return ListItem.Count();
        }

        private asnVO LoadASNDetailsFromASNnumber(string pASNnumber)
        {
            try
            {
                asnSCO _asnSco = new asnSCO();
                _asnSco.deleteFlag = false;
                _asnSco.deleteFlagSpecified = true;
                _asnSco.counterCode = new BriviRen.WSProxy.WcfPurchaseService.searchTextVO() { eq = Config.GetInstance.Store.ID };
                _asnSco.asnNumber = new BriviRen.WSProxy.WcfPurchaseService.searchTextVO() { eq = pASNnumber };
                asnVO[] listASN = dataService.searchAsn(_asnSco);
                if (listASN != null) return listASN[0];
            }
            catch (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("Exception in LoadASNDetailsFromASNnumber {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return null;
        }

        private GoodsReceiptDTO CreateGoodReceipt(List<GoodsReceiptItemDTO> pListItems, List<string> pAsnnumber)
        {
            GoodsReceiptDTO vo = new GoodsReceiptDTO();
            vo.ASNNumber = new List<string>();
            foreach (string s in pAsnnumber)
            {
                vo.ASNNumber.Add(s);
            }
            vo.CreateDate = DateTime.Now.ToString("dd/MM/yyyy");
            vo.ItemList = new BindableCollection<GoodsReceiptItemDTO>();
            vo.ItemList.AddRange(pListItems);
            return vo;
        }

        /// <summary>
        /// Loads non-deleted locations of channel "R" for this terminal. A counter terminal is
        /// limited to its own store ID, and an office terminal passes an empty code list; other
        /// client types leave belongCounterCodes as it was. A null result keeps the current list,
        /// and errors are logged and passed to the Data Access Policy.
        /// </summary>
        private void LoadReceivingLocations()
        {
            try
            {
                ISSMInventoryService inventoryCtrl = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();

                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    belongCounterCodes = new string[] { Config.GetInstance.Store.ID };
                }
                else if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    belongCounterCodes = new string[] { };
                }

                inventoryVO[] invVOs = inventoryCtrl.searchInventory(new inventorySCO() { belongCounterCodes = belongCounterCodes, deleteFlagSpecified = true, deleteFlag = false, channel = "R" });

                if (invVOs != null)
                {
                    ReceivingLocationList = new BindableCollection<inventoryVO>(invVOs);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("LoadReceivingLocations() have error"), "General");
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }

        /// <summary>
        /// Holds the counter codes for the location search; only LoadReceivingLocations sets it.
        /// </summary>
        private string[] belongCounterCodes;

        /// <summary>
        /// Converts the receipt with PutGoodsReceipVO, tags it with channel "R" and submits it
        /// through addGoodsReceipt. The save counts as done only when the returned receipt has a
        /// receipt number and an id above 0. On success, the message, any discrepancy export,
        /// clearing the lines and closing are posted through UIDispatcher.BeginInvoke. Failures
        /// show MSG_DAT_003.
        /// </summary>
        private void SendData()
        {
            if (GoodsReceipt == null)
            {
                return;
            }
            try
            {

                goodsReceiptVO goodsReceiptVO = GoodsReceipt.PutGoodsReceipVO();
                if (goodsReceiptVO != null)
                {
                    goodsReceiptVO.channel = "R";
                    goodsReceiptVO _goodsReceiptVO = base.dataService.addGoodsReceipt(goodsReceiptVO);

                    if (string.IsNullOrEmpty(_goodsReceiptVO.receiptNumber) || _goodsReceiptVO.goodsReceiptId <= 0)
                    {
                        CurrentTaskStatus = LanguageResource.Failed;
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                    }
                    else
                    {
                        CurrentTaskStatus = LanguageResource.Success;
                        String success = LanguageResource.Success;
                        UIDispatcher.BeginInvoke((Action)(() =>
                        {
                            DialogHelper.ShowInformationMessage(success);
                            // A report is exported only when the returned DO and received totals
                            // differ, e.g. 100 delivered against 95 received.
                            if (_goodsReceiptVO.totalDoQty != _goodsReceiptVO.totalQty && _goodsReceiptVO.goodsReceiptItems != null)
                            {
                                Utilities.DiscrepancyReportUtilities.ExportDiscrepancyExcel(goodsReceiptVO.goodsReceiptItems, _goodsReceiptVO.inventoryCodeName);
                            }
                            // With the lines cleared first, CanClose has no lines to ask about
                            // discarding.
                            GoodsReceipt.ItemList.Clear();
                            this.Close();
                        }));

                    }
                }
                else
                {
                    CurrentTaskStatus = LanguageResource.Failed;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Server Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
            }
        }



        /// <summary>
        /// Clears the DO list and the DO selection. Then, when a location with a Code is chosen and
        /// auto mode is on, fills the list from GetDONumberList for that code. The selection is
        /// cleared even when a later check stops the load.
        /// </summary>
        private void LoadDOList()
        {
            try
            {
                if (ReceivingForDoNoList == null)
                {
                    ReceivingForDoNoList = new BindableCollection<string>();
                }
                else
                {
                    ReceivingForDoNoList.Clear();
                }

                if (GoodsReceipt == null) return;
                // An empty array serves as an empty selection list.
                GoodsReceipt.DONumber = new System.Collections.ArrayList[] { };
                if (GoodsReceipt.Inventory == null) return;
                string invetoryCode = GoodsReceipt.Inventory.Code;
                if (string.IsNullOrEmpty(invetoryCode)) return;
                if (!AddGRWithAutoMode) return;

                // The value 1 is passed unchanged to GetDONumberList.
                int typeTracking = 1;
                string[] doNumberArray = dataService.GetDONumberList(invetoryCode, typeTracking);
                if (doNumberArray != null)
                {
                    ReceivingForDoNoList.AddRange(doNumberArray);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("LoadPOList() have error"), "General");
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }

        /// <summary>
        /// Clears the ASN list and selection. With a location, auto mode and at least one selected
        /// DO, searches non-deleted ASNs for that location whose DO number is among those selected
        /// and whose status equals 1. Every ASN found is listed and also selected as a whole.
        /// </summary>
        private void LoadASNList()
        {
            try
            {
                if (Receiving4ASNNoList == null)
                {
                    Receiving4ASNNoList = new BindableCollection<string>();
                }
                else
                {
                    Receiving4ASNNoList.Clear();
                }

                if (GoodsReceipt == null) return;
                GoodsReceipt.ASNNumber = new System.Collections.ArrayList[] { };
                if (GoodsReceipt.Inventory == null) return;
                string invetoryCode = GoodsReceipt.Inventory.Code;
                if (string.IsNullOrEmpty(invetoryCode)) return;
                if (!AddGRWithAutoMode) return;
                if (GoodsReceipt.DONumber == null || GoodsReceipt.DONumber.Count == 0) return;
                asnSCO _asnSco = new asnSCO();
                _asnSco.deleteFlag = false;
                _asnSco.deleteFlagSpecified = true;
                _asnSco.counterCode = new BriviRen.WSProxy.WcfPurchaseService.searchTextVO() { eq = GoodsReceipt.Inventory.Code };
                // The selection may hold any object type, so each entry is turned into its string
                // form.
                _asnSco.doNumber = new BriviRen.WSProxy.WcfPurchaseService.searchTextVO()
                {
                    @in = GoodsReceipt.DONumber.Cast<object>().Select(x => x.ToString()).ToArray()
                };
                _asnSco.status = new BriviRen.WSProxy.WcfPurchaseService.searchNumberVO() { eq = 1, eqSpecified = true };
                asnVO[] listASN = dataService.searchAsn(_asnSco);
                if (listASN != null)
                {
                    Receiving4ASNNoList.AddRange(listASN.Select(x => x.asnNumber));
                    List<object> temp = new List<object>();
                    listASN.Apply(x =>
                    {
                        temp.Add(x.asnNumber);
                    });
                    GoodsReceipt.ASNNumber = temp;
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("LoadASNList() have error"), "General");
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }

        /// <summary>
        /// Lists non-deleted staff whose title codes are the ones configured under
        /// "staff_title_group_request_gr"; counter terminals are limited to their own store. The
        /// result replaces ReceivedByList, and errors go to the Data Access Policy.
        /// </summary>
        private void LoadStaffs()
        {
            try
            {
                IUserService _userServ = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
                ISSMMasterDataService _masterDataServ = new CALDAVIOMasterDataService();

                staffSCO _staffSco = new staffSCO()
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    titleCodes = new BriviRen.WSProxy.WcfUserService.searchTextVO()
                    {
                        @in = _masterDataServ.GetStaffTiltesFromConfig("staff_title_group_request_gr")
                    },

                };

                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    _staffSco.counterCodes = new string[] { Config.GetInstance.Store.ID };
                }

                staffVO[] staffVOList = _userServ.searchStaff(_staffSco);
                ReceivedByList = new BindableCollection<staffVO>(staffVOList);
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("LoadStaff() have error"), "General");
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
        }

        /// <summary>
        /// Resolves a line by its SKU, upper-cased and trimmed, through the catalog's searchItem
        /// with item type 0. ItemVO, DeliveriedQty and UPC are cleared first, which also makes the
        /// line deletable. A null result shows MSG_LOG_011 when showMsg is set. Otherwise the first
        /// match's SKU, UPC, English name and price are copied into a new purchase-service
        /// itemDetailVO and back onto the line. Does nothing while a save runs.
        /// </summary>
        public void SearchItemBySKU(GoodsReceiptItemDTO _item, bool showMsg)
        {
            if (IsInProgress) return;
            if (_item == null) return;
            if (string.IsNullOrEmpty(_item.SKU)) return;
            string sku = _item.SKU.ToUpper().Trim();
            // Set before any write to the line, so ItemPropertyChanged ignores the writes below.
            isPropertyChanged = true;
            _item.ItemVO = null;
            _item.DeliveriedQty = 0;
            _item.UPC = null;
            try
            {
                ICatalogService catalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                BriviRen.WSProxy.WcfCatalogService.itemDetailVO[] itemDetailVOArray = catalogService.searchItem(new BriviRen.WSProxy.WcfCatalogService.itemSCO() { sku = new BriviRen.WSProxy.WcfCatalogService.searchTextVO() { eq = sku }, itemType = 0, itemTypeSpecified = true });
                if (itemDetailVOArray == null)
                {
                    if (showMsg)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_LOG_011"));
                    }
                    isPropertyChanged = false;
                    return;
                }

                CurrentTaskStatus = LanguageResource.Found;
                BriviRen.WSProxy.WcfCatalogService.itemDetailVO item = itemDetailVOArray.FirstOrDefault();

                // ItemVO was set to null above, so a fresh object is built here; with an empty
                // array it stays blank.
                if (_item.ItemVO == null)
                {
                    _item.ItemVO = new BriviRen.WSProxy.WcfPurchaseService.itemDetailVO();
                }

                if (item != null)
                {
                    _item.ItemVO.sku = item.sku;
                    _item.ItemVO.upc = item.upc;
                    _item.ItemVO.itemNameEn = item.itemNameEn;

                    if (_item.ItemVO.currentPrice == null)
                    {
                        _item.ItemVO.currentPrice = new BriviRen.WSProxy.WcfPurchaseService.priceVO();
                    }
                    if (item.currentPrice != null)
                    {
                        _item.ItemVO.currentPrice.price = item.currentPrice.price;
                    }
                    _item.UPC = item.upc;
                    _item.SKU = item.sku;
                }
                isPropertyChanged = false;
            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.Error;
                // Exceptions go to the Server Policy and are rethrown when the policy asks for
                // that.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
                isPropertyChanged = false;
            }
        }

        /// <summary>
        /// Follows the same steps as SearchItemBySKU, but keyed on the UPC and clearing SKU
        /// instead. When more than one catalog item shares the UPC, the user picks one in
        /// AddGoodsReceiptChooseSKUDialogViewModel, shown modally through the main window's
        /// WindowManager. With no choice, or no MainWindowModel, the line keeps a blank ItemVO.
        /// </summary>
        public void SearchItemByUPC(GoodsReceiptItemDTO _item, bool showMsg)
        {
            if (IsInProgress) return;
            if (_item == null) return;
            if (string.IsNullOrEmpty(_item.UPC)) return;
            string upc = _item.UPC.ToUpper().Trim();
            isPropertyChanged = true;
            _item.ItemVO = null;
            _item.DeliveriedQty = 0;
            _item.SKU = null;
            try
            {
                ICatalogService catalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                BriviRen.WSProxy.WcfCatalogService.itemDetailVO[] itemDetailVOArray = catalogService.searchItem(new BriviRen.WSProxy.WcfCatalogService.itemSCO() { upc = new BriviRen.WSProxy.WcfCatalogService.searchTextVO() { eq = upc }, itemType = 0, itemTypeSpecified = true });
                CurrentTaskStatus = LanguageResource.Found;
                if (itemDetailVOArray == null)
                {
                    if (showMsg)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_LOG_011"));
                    }
                    isPropertyChanged = false;
                    return;
                }
                BriviRen.WSProxy.WcfCatalogService.itemDetailVO itemVO = null;
                // E.g. two items with the same UPC open the chooser, while a single item is taken
                // directly.
                if (itemDetailVOArray.Count() > 1)
                {
                    MainWindowModel parent = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
                    if (parent != null)
                    {
                        var vm = new AddGoodsReceiptChooseSKUDialogViewModel(itemDetailVOArray);
                        parent.WindowManager.ShowDialog(vm, null);
                        if (vm.ItemSelected != null)
                        {
                            itemVO = vm.ItemSelected.Item;
                        }
                    }
                }
                else
                {
                    itemVO = itemDetailVOArray.FirstOrDefault();
                }

                if (_item.ItemVO == null)
                {
                    _item.ItemVO = new BriviRen.WSProxy.WcfPurchaseService.itemDetailVO();
                }

                if (itemVO != null)
                {
                    _item.ItemVO.sku = itemVO.sku;
                    _item.ItemVO.upc = itemVO.upc;
                    _item.ItemVO.itemNameEn = itemVO.itemNameEn;

                    if (_item.ItemVO.currentPrice == null)
                    {
                        _item.ItemVO.currentPrice = new BriviRen.WSProxy.WcfPurchaseService.priceVO();
                    }
                    if (itemVO.currentPrice != null)
                    {
                        _item.ItemVO.currentPrice.price = itemVO.currentPrice.price;
                    }
                    _item.UPC = itemVO.upc;
                    _item.SKU = itemVO.sku;
                }
                isPropertyChanged = false;
            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.Error;
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
                isPropertyChanged = false;
            }
        }
        /// <summary>
        /// True when every string in either list appears in the other, so order and repeats do not
        /// matter. ["A","B"] and ["B","A","A"] compare equal; ["A"] and ["A","C"] do not. Two empty
        /// lists are equal.
        /// </summary>
        public bool CompareList(List<string> listA, List<string> listB)
        {
            bool result = false;

            int countA = listA.Count(x => !listB.Contains(x));
            int countB = listB.Count(x => !listA.Contains(x));
            if (countA == 0 && countB == 0)
                result = true;
            return result;
        }
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        private bool _isImport;

        /// <summary>
        /// True from reading the file until ImportFinished; CanClose asks for confirmation while it
        /// is set.
        /// </summary>
        public bool IsImport
        {
            get { return _isImport; }
            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }

        private string percentProgress;

        public string PercentProgress
        {
            get { return percentProgress; }
            set
            {
                percentProgress = value;
                NotifyOfPropertyChange(() => PercentProgress);
            }
        }

        /// <summary>
        /// Filled by ImportExcel and passed to DoImport through this field.
        /// </summary>
        DataTable dataTable;
        /// <summary>
        /// Reads the first worksheet of a chosen Excel file into dataTable as formatted text,
        /// treating the first row as data rather than headers. DoImport is then queued on a new
        /// dispatcher. Runs only in manual mode. The busy overlay and IsImport stay on until
        /// ImportFinished. Failures here end the import, are logged and go to the UI Policy.
        /// </summary>
        public void ImportExcel()
        {
            try
            {
                if (!AddGRWithManualMode)
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ERROR_ADD_GR_MANUAL"));
                    return;
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".xlsx;.xls";
                openFileDialog.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = DialogHelper.ShowOpenFileDialog(openFileDialog);

                App._fpreset();
                if (result.HasValue && result.Value)
                {

                    dataTable = new System.Data.DataTable();


                    if (!File.Exists(openFileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    base.IsBusy = System.Windows.Visibility.Visible;
                    IsImport = true;
                    SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(openFileDialog.FileName);
                    int rows = workbook.Worksheets[0].UsedRange.RowCount;
                    int columns = workbook.Worksheets[0].UsedRange.ColumnCount;
                    // SpreadsheetGear's Range[row, column, lastRow, lastColumn] uses zero-based
                    // indexes starting at A1, so rows - 1 and columns - 1 are the last ones read.
                    SpreadsheetGear.IRange range = workbook.Worksheets[0].Range[0, 0, rows - 1, columns - 1];
                    dataTable = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText | SpreadsheetGear.Data.GetDataFlags.NoColumnHeaders);

                    CALDAVIODispatcher caldavioDispatcher = new CALDAVIODispatcher(true);
                    caldavioDispatcher.AddJob(new JobWithoutParam(DoImport));

                }
            }
            catch (Exception ex)
            {
                ImportFinished();
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Ends any import attempt. Clears the busy state and switches auto mode off, even when
        /// nothing was imported.
        /// </summary>
        private void ImportFinished()
        {
            AddGRWithAutoMode = false;
            base.IsBusy = System.Windows.Visibility.Collapsed;
            IsImport = false;
        }

        /// <summary>
        /// Cuts the table to two columns without empty rows, and rejects it when no rows are left
        /// or fewer than two columns remain. The rows are then turned into lines. Every path ends
        /// with ImportFinished, and unexpected errors are logged and reported through UIDispatcher.
        /// </summary>
        private void DoImport()
        {
            try
            {
                //Filter column and row
                dataTable = FormatDataTable(dataTable);

                //Check Columns and Rows count
                if (dataTable.Rows.Count == 0)
                {
                    ImportFinished();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }
                if (!CheckFormat(dataTable))
                {
                    ImportFinished();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }
                GenerateData(dataTable);
                ImportFinished();


            }
            catch (Exception ex)
            {
                ImportFinished();
                String error = LanguageResource.GetLanguage("ExcelException");
                UIDispatcher.BeginInvoke((Action)(() =>
                {
                    DialogHelper.ShowErrorMessage(error);
                }));
                logWriter.Write(string.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// FormatDataTable has already cut the table to at most two columns, so passing here means
        /// exactly two: code and quantity.
        /// </summary>
        private bool CheckFormat(DataTable dt)
        {
            if (dt.Columns.Count < 2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Column 0 becomes the SKU and column 1 the quantity; a quantity decimal.TryParse rejects,
        /// e.g. "ten", is sent with qtySpecified false. generateGRFromFile returns the lines, each
        /// loaded into a DTO with the validator, chosen location and ItemPropertyChanged. Inserting
        /// each at index 0 reverses the returned order: A, B, C show as C, B, A, above any existing
        /// lines. An empty table sends nothing.
        /// </summary>
        private void GenerateData(DataTable dt)
        {
            List<grImportItemVO> lstItems = new List<grImportItemVO>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                grImportItemVO item = new grImportItemVO();

                item.sku = dt.Rows[i][0].ToString().Trim();
                decimal qty;
                if (decimal.TryParse(dt.Rows[i][1].ToString().Trim(), out qty))
                {
                    item.qty = qty;
                    item.qtySpecified = true;
                }
                lstItems.Add(item);
            }

            if (lstItems.Count > 0)
            {
                goodsReceiptItemVO[] lstGRVO = base.dataService.generateGRFromFile(lstItems.ToArray());
                if (lstGRVO != null && lstGRVO.Count() > 0)
                {
                    foreach (goodsReceiptItemVO gr in lstGRVO)
                    {
                        GoodsReceiptItemDTO item = new GoodsReceiptItemDTO();
                        item.OnGetError += OnValidateGoodsReceiptItem;
                        item.LoadGoodsReceiptItemDTO(gr);
                        if (GoodsReceipt.Inventory != null)
                        {
                            item.GR_InventoryCodeName = new inventoryVO();
                            item.GR_InventoryCodeName = GoodsReceipt.Inventory;
                            item.StoreCode = GoodsReceipt.Inventory.inventoryCode;
                        }

                        item.PropertyChanged += ItemPropertyChanged;
                        GoodsReceipt.ItemList.Insert(0, item);
                    }
                    NotifyOfPropertyChange(() => CanSave);
                }

            }
        }

        private void LoadDataFromImport(DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                GoodsReceiptItemDTO item = new GoodsReceiptItemDTO();
                item.OnGetError += OnValidateGoodsReceiptItem;
                item.PropertyChanged += ItemPropertyChanged;
                item.SKU = dt.Rows[i][0].ToString().Trim();
                decimal qty;
                if (decimal.TryParse(dt.Rows[i][1].ToString().Trim(), out qty))
                {
                    item.ReceivedQty = qty;
                }

                GoodsReceipt.ItemList.Insert(0, item);
            }
        }

        /// <summary>
        /// Removes every column after the second, and every row that ExcelUtility.IsEmtyRow
        /// reports. It works from the end, so the indexes still to be visited do not shift; e.g. a
        /// five-column sheet keeps columns 0 and 1. Errors are logged and the table is returned as
        /// far as it got.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                if (dt.Columns.Count > 2)
                {
                    for (int i = dt.Columns.Count - 1; i >= 2; i--)
                    {
                        dt.Columns.RemoveAt(i);
                    }
                }

                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex), "General", 1);
            }
            return dt;
        }

    }
}
