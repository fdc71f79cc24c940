/*
 * Edits the approval list, which holds one approval code for point redemption per counter, with
 * optional validity dates, stored as a single JSON config value under the key "approval_list".
 * ViewLoad queues LoadApprovalList on a background dispatcher, which reads that value and
 * deserializes it into ApprovalsList. Apply serializes the list back, saves it and closes the tab.
 * Export writes the list into a copy of an Excel template. Import reads the first sheet of a
 * chosen workbook, trims and validates its rows, then either merges them into the list or shows an
 * error dialog. The isUpdate flag links import to CanClose, which asks before unsaved imported
 * changes are discarded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Windows.Threading;
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Common.Model;
using BriviRen.Common.PoS;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BriviRen.Services.InventoryServices;

using BriviRen.Services.MasterDataServices;
using SpreadsheetGear;
using XmlDataProvider = System.Windows.Data.XmlDataProvider;
using ToolTip = System.Windows.Controls.ToolTip;
using MessageBox = System.Windows.MessageBox;
using IWorkbook = SpreadsheetGear.IWorkbook;

namespace MivoLix.Views.Master_Data.ApprovalList
{
    /// <summary>
    /// Tab view model whose loading, exporting and import processing run as jobs on a lazily
    /// created CALDAVIODispatcher. Export and LoadDataFromImport post their UI work through
    /// UIDispatcher or Execute.OnUIThread.
    /// </summary>
    public class ApprovalListViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// True once an import has been merged but not yet saved; ApplyApprovalList clears it, and
        /// CanClose asks for confirmation while it is set.
        /// </summary>
        public bool isUpdate;
        /// <summary>
        /// Column labels written into ErrorImportDTO.ColError so the import error dialog can name
        /// the failing column.
        /// </summary>
        private String CounterCode = "Counter Code";
        private String CounterName = "Counter Name";
        private String ApprovalCodeForPointRedemption = "Approval Code For Point Redemption";
        private String ValidFrom = "Valid From";
        private String ValidTo = "Valid To";
        private XmlDocument XmlImportProductHierarchy;
        /// <summary>
        /// Name of the imported workbook's first sheet, copied into each import error.
        /// </summary>
        private String SheetName;
        /// <summary>
        /// One entry per row of the imported table before blank rows were dropped, where true marks
        /// a dropped row; GetLineRow uses it to map a remaining row back to its original position.
        /// </summary>
        private bool[] removeLines;
        private BindableCollection<ItemApprovalWrapper> approvalsList;
        /// <summary>
        /// The collection is replaced as a whole rather than edited in place, so each load or
        /// import raises a single change notification.
        /// </summary>
        public BindableCollection<ItemApprovalWrapper> ApprovalsList
        {
            get
            {
                return approvalsList;
            }
            set
            {
                approvalsList = value;
                NotifyOfPropertyChange(() => ApprovalsList);
            }
        }

        /// <summary>
        /// Created on first use by ViewLoad or ExportToExcel; Import queues DoImport on it without
        /// creating it, so it relies on one of those having run first.
        /// </summary>
        private CALDAVIODispatcher dispatcher;
        /// <summary>
        /// Holds the sheet data read by Import until DoImport trims, validates and merges it.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Queues the load as a dispatcher job instead of running it inline.
        /// </summary>
        public void ViewLoad(object obj)
        {
            if (dispatcher == null)
                dispatcher = new CALDAVIODispatcher(true);
            dispatcher.AddJob(new JobWithoutParam(LoadApprovalList));
        }
        private void LoadApprovalList()
        {
            IsBusy = Visibility.Visible;
            // Starts from an empty collection, so a missing config value still leaves a non-null
            // list for Export and the import merge.
            ApprovalsList = new BindableCollection<ItemApprovalWrapper>();
            string cc = String.Empty;
            // A null or empty value means no list has been saved yet.
            cc = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigValueByKey("approval_list");
            if (!String.IsNullOrEmpty(cc))
            {
                var isoDateTimeConverter = new IsoDateTimeConverter();
                // This format must match the one ApplyApprovalList serializes with, or saved dates
                // would not read back.
                isoDateTimeConverter.DateTimeFormat = "yyyyMMddHHmmss";
                var lstApproval = (List<ItemApprovalWrapper>)(JsonConvert.DeserializeObject(cc, typeof(List<ItemApprovalWrapper>), isoDateTimeConverter));
                ApprovalsList = new BindableCollection<ItemApprovalWrapper>(lstApproval);
            }
            // Covers both an absent config value and a stored JSON array with no entries.
            if (ApprovalsList.Count == 0)
            {
                DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
            }
            IsBusy = Visibility.Collapsed;
        }

        public void ExportToExcel()
        {
            LogUtil.WriteLog("BEGIN ExportToExcel", LogCategory.General, TraceEventType.Information);
            try
            {
                // The file dialog runs on the calling thread; only the workbook writing is queued,
                // with the chosen path captured in the closure.
                var url = DialogHelper.ShowSaveExcelFileDialog("ApprovalList");
                if (!String.IsNullOrEmpty(url))
                {
                    if (dispatcher == null)
                        dispatcher = new CALDAVIODispatcher(true);

                    dispatcher.AddJob(new JobWithoutParam(() => { this.Export(url); }));
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("Exception when export size group to excel, exception{0}", ex.ToString()), "General", 1);
                // Rethrows only when the UI Policy asks for it; otherwise the error is only
                // logged.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            LogUtil.WriteLog("END ExportToExcel", LogCategory.General, TraceEventType.Information);
        }

        public void Export(string fileName)
        {
            this.IsBusy = Visibility.Visible;
            DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
            // The template is looked up in the executable's folder, not the current directory.
            String namePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormatFiles/TemplateIExportApprovalList.xlsx");
            workbook.LoadDocument(namePath);
            // The template is loaded and its first sheet copied, and rows are filled into the
            // copy. The original sheet is removed at index 0 before saving, so the saved file
            // holds the filled copy in place of the template sheet.
            DevExpress.Spreadsheet.Worksheet foodScore = workbook.Worksheets[0];
            Worksheet sheet = workbook.Worksheets.Add();
            sheet.CopyFrom(foodScore);

            // With no rows nothing is saved; the message is posted to the UI thread because Export
            // runs as a dispatcher job.
            if (ApprovalsList == null || ApprovalsList.Count() == 0)
            {
                this.IsBusy = Visibility.Hidden;
                var des = new Action(() =>
                {
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_001"));
                });
                UIDispatcher.BeginInvoke(DispatcherPriority.Normal, des);
                return;
            }
            // Row 1 keeps whatever the template holds; data starts at row 2, and count ends one
            // past the last row written.
            int count = 2;
            // Caliburn's Apply extension runs the lambda once for each item, in list order.
            ApprovalsList.Apply(dto =>
            {
                sheet.Cells["A" + count].Value = dto.CounterCode;
                sheet.Cells["B" + count].Value = dto.CounterName;
                sheet.Cells["C" + count].Value = dto.ApprovalCode;
                // Dates use dd/MM/yyyy, the same format LoadDataFromImport parses, so an exported
                // file can be imported back; a null date becomes an empty cell.
                sheet.Cells["D" + count].Value = dto.ValidFrom != null ? ((DateTime)dto.ValidFrom).ToString("dd/MM/yyyy") : String.Empty;
                sheet.Cells["E" + count].Value = dto.ValidTo != null ? ((DateTime)dto.ValidTo).ToString("dd/MM/yyyy") : String.Empty;
                count++;
            });
            // For three items count ends at 5, giving the range A2:E4.
            DecoratorRange(sheet, new String[] { "A2:E" + (count - 1) }, System.Drawing.Color.WhiteSmoke);

            sheet.Columns["A"].AutoFitColumns();
            sheet.Columns["B"].AutoFitColumns();
            sheet.Columns["C"].AutoFitColumns();
            sheet.Columns["D"].AutoFitColumns();
            sheet.Columns["E"].AutoFitColumns();
            // Removing index 0 drops the template sheet and leaves only the filled copy.
            workbook.Worksheets.RemoveAt(0);
            workbook.SaveDocument(fileName);
            this.IsBusy = Visibility.Collapsed;
            Execute.OnUIThread(() =>
            {
                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
            });
        }

        /// <summary>
        /// Gives each listed range black borders on all sides, in the given style (thin by
        /// default), and fills it with the background colour; ranges are addresses such as A2:E4.
        /// </summary>
        public static void DecoratorRange(Worksheet worksheet, String[] ranges, System.Drawing.Color backgroundColor,
            BorderLineStyle style = BorderLineStyle.Thin)
        {
            foreach (var range in ranges)
            {
                var currentRange = worksheet[range];
                currentRange.Borders.SetAllBorders(System.Drawing.Color.Black, style);
                currentRange.Fill.BackgroundColor = backgroundColor;
            }
        }

        public void Apply()
        {
            // Saving runs on a newly started thread rather than on the dispatcher.
            Thread thrApply = new Thread(ApplyApprovalList);
            thrApply.Start();
        }

        public void ApplyApprovalList()
        {
            try
            {
                this.IsBusy = Visibility.Visible;
                IsoDateTimeConverter isoDateTimeConverter = new IsoDateTimeConverter();
                isoDateTimeConverter.DateTimeFormat = "yyyyMMddHHmmss";
                // The whole list is serialized with the same yyyyMMddHHmmss date format that
                // LoadApprovalList reads, then saved as a single config entry.
                string value = (JsonConvert.SerializeObject(ApprovalsList, isoDateTimeConverter));
                var config = new configVO()
                {
                    configKey = "approval_list",
                    configValue = value,
                    syncConfigFlag = true,
                    allowChangeSyncConfigFlag = true,
                    updateDate = DateTime.Now
                };
                CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SaveConfigs(new configVO[] { config });
                DialogHelper.ShowInformationMessage(LanguageResource.SAVE_SUCCESS);
                this.IsBusy = Visibility.Collapsed;
                // isUpdate is cleared before Close so that CanClose does not ask about discarding
                // changes that were just saved.
                isUpdate = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the tab stays open and isUpdate keeps its value, so a later close
                // still asks for confirmation.
                this.IsBusy = Visibility.Collapsed;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ERR_0011"));
                Logger.Write(ex, "General");
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }
        }

        /// <summary>
        /// Asks only when imported changes are unsaved; any answer other than Yes returns without
        /// passing the callback to the base implementation, so the close is not confirmed.
        /// </summary>
        public override void CanClose(Action<Boolean> callback)
        {
            if (isUpdate)
            {
                XmlDataProvider xmlDp = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                String message = LanguageDOM.GetLanguageInstance(xmlDp).GetLanguageByTagName("Message_Confirm_Close_Approval_List");
                String caption = LanguageDOM.GetLanguageInstance(xmlDp).GetLanguageByTagName("Message_ConfirmCaption");
                if (DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo
                    , MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            base.CanClose(callback);
        }

        public void Close()
        {
            TryClose();
        }

        #region import data
        /// <summary>
        /// Set while an import is being read or processed; Import returns at once while it is set,
        /// so a second import cannot start over the shared _dataTable.
        /// </summary>
        private bool _isImport;
        public bool IsImport
        {
            get
            {
                return _isImport;
            }
            set
            {
                _isImport = value;
                NotifyOfPropertyChange(() => IsImport);
            }
        }

        public void Import()
        {
            if (IsImport)
            {
                return;
            }

            try
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = @".xlsx;.xls";
                openFileDialog.Filter = @"Excel files (*.xls; *.xlsx)|*.xls;*xlsx";

                var result = DialogHelper.ShowOpenFileDialog(openFileDialog);

                App._fpreset();

                if (result != null && result == true)
                {
                    _dataTable = new DataTable();
                    // The file checks run before IsImport is set, so these early returns need no
                    // reset.
                    if (!File.Exists(openFileDialog.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }

                    var fExtension = Path.GetExtension(openFileDialog.FileName);
                    if (!fExtension.Equals(".xls") && !fExtension.Equals(".xlsx"))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_003"));
                        return;
                    }
                    IsBusy = Visibility.Visible;
                    IsImport = true;
                    // Only the first worksheet is read; the range starts at A1 and covers as many
                    // rows and columns as the used range counts.
                    IWorkbook workbook = Factory.GetWorkbook(openFileDialog.FileName);
                    this.SheetName = workbook.Worksheets[0].Name;

                    var rowNum = workbook.Worksheets[0].UsedRange.RowCount;
                    var colNum = workbook.Worksheets[0].UsedRange.ColumnCount;

                    IRange searchRange = workbook.Worksheets[0].Range[0, 0, rowNum - 1, colNum - 1];

                    // FormattedText returns cells as displayed text, so date cells arrive as
                    // strings that must match dd/MM/yyyy to pass validation.
                    _dataTable = searchRange.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                    // Reading ends here; validation and merging continue in DoImport on the
                    // dispatcher, which clears IsBusy and IsImport when done.
                    dispatcher.AddJob(new JobWithoutParam(DoImport));
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                logWriter.Write(String.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Runs after FormatDataTable has cut the table to at most five columns, so in practice it
        /// accepts exactly five.
        /// </summary>
        private bool CheckFormat(DataTable dt)
        {
            if (dt.Columns.Count < 5)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// FormatDataTable must run first: it drops extra columns and blank rows and fills
        /// removeLines, which the row numbers in LoadDataFromImport depend on. Every exit path
        /// resets IsBusy and IsImport so that a new import can start.
        /// </summary>
        private void DoImport()
        {
            try
            {
                _dataTable = FormatDataTable(_dataTable);
                if (_dataTable.Rows.Count == 0)
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }
                if (!CheckFormat(_dataTable))
                {
                    IsBusy = Visibility.Collapsed;
                    IsImport = false;
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));
                    return;
                }

                LoadDataFromImport(_dataTable);
                IsBusy = Visibility.Collapsed;
                IsImport = false;
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                IsImport = false;
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ExcelException"));
                logWriter.Write(String.Format("Exception when import purchase order form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Maps inventory code to name for inventories that are not deleted, have inventory type 1
        /// and channel R; an import accepts only these counter codes. If the service call fails,
        /// the map is returned as built so far, possibly empty.
        /// </summary>
        private Dictionary<String, String> GetCounterMapping()
        {
            Dictionary<String, String> counterMapping = new Dictionary<string, string>();
            try
            {
                ISSMInventoryService service = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
                BriviRen.WSProxy.WcfInventoryService.inventorySCO inventorySCO = new BriviRen.WSProxy.WcfInventoryService.inventorySCO
                {
                    deleteFlag = false,
                    deleteFlagSpecified = true,
                    inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO()
                    {
                        eq = 1d,
                        eqSpecified = true
                    },
                    channel = "R"
                };

                var inventories = service.searchInventory(inventorySCO);
                if (inventories != null && inventories.Length > 0)
                {
                    inventories.Apply(x =>
                    {
                        // Dictionary.Add throws on a repeated inventoryCode; the catch below then
                        // ends the mapping with the entries added so far.
                        counterMapping.Add(x.inventoryCode, x.inventoryName);
                    });
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("LoadReceivingLocations() have error"), "General");
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }

            return counterMapping;
        }

        /// <summary>
        /// Validates every row before changing anything. Edits to existing entries are deferred as
        /// closures in pendingUpdates, and new entries go into a copy of approvalsList. If any row
        /// has an error, the displayed list is left untouched and the dialog lists every problem
        /// found.
        /// </summary>
        private void LoadDataFromImport(DataTable dt)
        {
            string counterCode = string.Empty;
            bool append = true;
            List<ItemApprovalWrapper> lstTempApprovals = new List<ItemApprovalWrapper>(this.approvalsList);
            List<ErrorImportDTO> errorImportList = new List<ErrorImportDTO>();
            List<System.Action> pendingUpdates = new List<System.Action>();
            ErrorImportDTO error;
            // DateTime.MinValue marks an absent date; both dates are reset for each row and stored
            // as null when absent.
            DateTime validFrom = DateTime.MinValue, validTo = DateTime.MinValue;

            int legth = dt.Rows.Count;
            var counterMapping = GetCounterMapping();
            // Set by any failed check and not cleared per row; since any error discards the whole
            // import, later rows are still validated but not merged.
            bool emptyRow = false;

            // Columns are read by position: 0 counter code, 2 approval code, 3 valid from, 4 valid
            // to; column 1 is ignored, and the name is taken from counterMapping instead.
            for (int k = 0; k < legth; k++)
            {
                append = true;
                validFrom = DateTime.MinValue;
                validTo = DateTime.MinValue;

                // Check empty
                if (String.IsNullOrWhiteSpace(dt.Rows[k][0].ToString()))
                {
                    error = new ErrorImportDTO();
                    error.ErrorImport = true;
                    error.SheetName = this.SheetName;
                    error.Sheet = 0;
                    // RowError is GetLineRow's one-based position of the row before blank rows
                    // were dropped, plus one.
                    error.RowError = GetLineRow(k) + 1;
                    error.ColError = CounterCode;
                    error.ErrorCode = BriviRen.Common.Model.ImportErrorCode.REQUIRED;
                    errorImportList.Add(error);
                    emptyRow = true;
                }
                else
                {
                    // The code is trimmed before lookup and compared with the dictionary's default
                    // case-sensitive comparer.
                    if (!counterMapping.ContainsKey(dt.Rows[k][0].ToString().Trim()))
                    {
                        error = new ErrorImportDTO();
                        error.ErrorImport = true;
                        error.SheetName = this.SheetName;
                        error.Sheet = 0;
                        error.RowError = GetLineRow(k) + 1;
                        error.ColError = CounterCode;
                        error.ErrorCode = BriviRen.Common.Model.ImportErrorCode.INVENTORY_NOT_EXIST;
                        errorImportList.Add(error);
                        emptyRow = true;
                    }
                }

                if (String.IsNullOrWhiteSpace(dt.Rows[k][2].ToString()))
                {
                    error = new ErrorImportDTO();
                    error.ErrorImport = true;
                    error.SheetName = this.SheetName;
                    error.Sheet = 0;
                    error.RowError = GetLineRow(k) + 1;
                    error.ColError = ApprovalCodeForPointRedemption;
                    error.ErrorCode = BriviRen.Common.Model.ImportErrorCode.REQUIRED;
                    errorImportList.Add(error);
                    emptyRow = true;
                }
                // A blank date is allowed, but a non-blank one must match dd/MM/yyyy exactly, so a
                // day or month without its leading zero fails.
                if (!String.IsNullOrWhiteSpace(dt.Rows[k][3].ToString()) && !DateTime.TryParseExact(dt.Rows[k][3].ToString(), "dd/MM/yyyy",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out validFrom))
                {
                    error = new ErrorImportDTO();
                    error.ErrorImport = true;
                    error.SheetName = this.SheetName;
                    error.Sheet = 0;
                    error.RowError = GetLineRow(k) + 1;
                    error.ColError = ValidFrom;
                    error.ErrorCode = "INVALID_TYPE_DATETIME";
                    error.ExtraInfo = "dd/MM/yyyy";
                    errorImportList.Add(error);
                    emptyRow = true;
                }
                if (!String.IsNullOrWhiteSpace(dt.Rows[k][4].ToString()) && !DateTime.TryParseExact(dt.Rows[k][4].ToString(), "dd/MM/yyyy",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out validTo))
                {
                    error = new ErrorImportDTO();
                    error.ErrorImport = true;
                    error.SheetName = this.SheetName;
                    error.Sheet = 0;
                    error.RowError = GetLineRow(k) + 1;
                    error.ColError = ValidTo;
                    error.ErrorCode = "INVALID_TYPE_DATETIME";
                    error.ExtraInfo = "dd/MM/yyyy";
                    errorImportList.Add(error);
                    emptyRow = true;
                }

                // The order check applies only when both dates were given; a from date later than
                // the to date is reported against the Valid From column.
                if (((validFrom != DateTime.MinValue && validFrom != null) &&
                     ((DateTime)validTo != DateTime.MinValue && validTo != null)) &&
                    ((DateTime)validFrom).CompareTo((DateTime)validTo) > 0)
                {
                    error = new ErrorImportDTO();
                    error.ErrorImport = true;
                    error.SheetName = this.SheetName;
                    error.Sheet = 0;
                    error.RowError = GetLineRow(k) + 1;
                    error.ColError = ValidFrom;
                    error.ErrorCode = "INVALID_FROM_TO";
                    errorImportList.Add(error);
                    emptyRow = true;
                }

                if (!emptyRow)
                {
                    counterCode = dt.Rows[k][0].ToString().Trim();

                    // The trimmed code is matched against entries already in the copy, including
                    // entries appended by earlier rows of the same file. When a code appears
                    // twice, the later row's values win once pendingUpdates run.
                    foreach (ItemApprovalWrapper cc in lstTempApprovals)
                    {
                        if (cc.CounterCode.Equals(counterCode))
                        {
                            // The values are copied into locals so the closure applies this row's
                            // data and not values from later iterations.
                            ItemApprovalWrapper target = cc;
                            string newApprovalCode = dt.Rows[k][2].ToString();
                            DateTime? newValidFrom = ((DateTime)validFrom == DateTime.MinValue) ? (DateTime?)null : validFrom;
                            DateTime? newValidTo = ((DateTime)validTo == DateTime.MinValue) ? (DateTime?)null : validTo;
                            pendingUpdates.Add(() =>
                            {
                                target.ApprovalCode = newApprovalCode;
                                target.ValidFrom = newValidFrom;
                                target.ValidTo = newValidTo;
                            });
                            append = false;
                            // Only the first matching entry is updated.
                            break;
                        }
                    }
                    if (append)
                    {
                        ItemApprovalWrapper item = new ItemApprovalWrapper();
                        item.CounterCode = dt.Rows[k][0].ToString().Trim();
                        // The lookup cannot miss here, because a row whose code is absent from
                        // counterMapping has already set emptyRow.
                        item.CounterName = counterMapping[item.CounterCode];
                        item.ApprovalCode = dt.Rows[k][2].ToString();
                        item.ValidFrom = ((DateTime)validFrom == DateTime.MinValue) ? (DateTime?)null : validFrom;
                        item.ValidTo = ((DateTime)validTo == DateTime.MinValue) ? (DateTime?)null : validTo;
                        lstTempApprovals.Add(item);
                    }
                }
            }
            // Any error shows the dialog and applies nothing; the dialog opens through the main
            // view's WindowManager on the UI thread.
            if (errorImportList != null && errorImportList.Count > 0)
            {
                var des = new Action(() =>
                {
                    ((dynamic)base.MainView).WindowManager.ShowDialog(new ErrorImportDlgModel(errorImportList, null));
                });
                UIDispatcher.BeginInvoke(des);
            }
            else
            {
                foreach (System.Action update in pendingUpdates)
                {
                    update();
                }
                // Replacing the collection raises one change notification; isUpdate then makes
                // CanClose ask before the unsaved import is discarded.
                ApprovalsList = new BindableCollection<ItemApprovalWrapper>(lstTempApprovals);
                isUpdate = true;
            }
        }

        /// <summary>
        /// Maps an index in the trimmed table back to its position before blank rows were removed
        /// by counting kept rows up to the idRow-th one. It returns that position one-based, or -1
        /// when removeLines is empty or idRow is out of range. Example: with removeLines [false,
        /// true, false] and idRow 1, the removed second row is skipped and the result is 3.
        /// </summary>
        private int GetLineRow(int idRow)
        {
            if (removeLines != null && removeLines.Count() > 0)
            {
                int numrow = -1;
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    if (!removeLines[i])
                    {
                        numrow++;
                    }
                    if (numrow == idRow)
                    {
                        return i + 1;
                    }
                }
                return -1;
            }
            return -1;
        }

        private DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                // Columns past the fifth are removed from the end, so the indexes of the columns
                // that remain never shift.
                if (dt.Columns.Count > 5)
                {
                    for (var i = dt.Columns.Count - 1; i >= 5; i--)
                    {
                        dt.Columns.RemoveAt(i);
                    }
                }
                // Keeps one slot per original row; a new bool array already starts all false, so
                // the loop below only restates that.
                removeLines = new bool[dt.Rows.Count];
                for (int i = 0; i < removeLines.Count(); i++)
                {
                    removeLines[i] = false;
                }
                // Rows are removed bottom-up so that index i still refers to the original row when
                // it is marked in removeLines.
                for (var i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                        removeLines[i] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("Exception when format data, exception{0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }
            return dt;
        }
        #endregion
    }
}
