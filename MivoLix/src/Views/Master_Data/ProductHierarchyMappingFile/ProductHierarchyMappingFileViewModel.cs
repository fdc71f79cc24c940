/*
 * Backs a master-data screen that lists product hierarchy mappings (class, SAP code and name, POS
 * name) and moves them to and from Excel through SpreadsheetGear. Loading runs on a background
 * thread and replaces ItemsList, filling blank SAP codes from SAP names. Export flattens ItemsList
 * into a DataTable, pastes a template's named header range into a new workbook, writes the rows
 * below it and saves as .xlsx. Import reads the first sheet from a configured start row and drops
 * empty rows while remembering where they were. It then checks the rows against an XML format file
 * and the service's ITEM_CLASS types, sends them to the service and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using Caliburn.Micro;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix;
using MivoLix.Views;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using SpreadsheetGear;
using SpreadsheetGear.Data;

#pragma warning disable 1591
namespace MivoLix.Views.Master_Data.ProductHierarchyMappingFile
{
    public class ProductHierarchyMappingFileViewModel : MDITabViewBase<BriviRen.Services.MasterDataServices.ISSMMasterDataService>
    {
        /// <summary>
        /// Import format (start row and column rules), read lazily by LoadFormatImport; it stays
        /// null until Import or CheckDataInput first needs it, then is reused for later imports.
        /// </summary>
        private XmlDocument XmlImportProductHierarchy;
        /// <summary>
        /// Name of the first worksheet of the last imported workbook, set by Import and copied into
        /// every error record by CheckDataInput.
        /// </summary>
        private string SheetName;
        /// <summary>
        /// One flag per row of the table as read from the sheet, before empty rows were dropped;
        /// true marks a removed row. FormatDataTable writes it and GetLineRow reads it to map a
        /// surviving row back to its sheet position, so it must be filled before CheckDataInput
        /// runs.
        /// </summary>
        private bool[] removeLines;
        #region --------- property --------------

        /// <summary>
        /// items binding to the main product hierarchy mapping screen
        /// </summary>
        private BindableCollection<itemClassVO> _itemsList = null;
        /// <summary>
        /// Grid source. Loading assigns a whole new collection rather than editing this one, so the
        /// setter's notification is what refreshes the view; export reads it as it stands.
        /// </summary>
        public BindableCollection<itemClassVO> ItemsList
        {
            get
            {
                return this._itemsList;
            }
            set
            {
                this._itemsList = value;
                this.NotifyOfPropertyChange(() => ItemsList);
            }
        }

        private List<BriviRen.Common.Model.ErrorImportDTO> errorImportFileList;

        /// <summary>
        /// items binding list for import error band
        /// </summary>
        public List<BriviRen.Common.Model.ErrorImportDTO> ErrorImportFileList
        {
            get { return errorImportFileList; }
            // Plain setter without change notification; Import assigns the result of
            // CheckDataInput here, which is null when no ITEM_CLASS types load.
            set { errorImportFileList = value; }
        }
        #endregion
        #region --------- Permission Propeties ------
        private bool _canViewProductHierarchyList;

        /// <summary>
        /// Set from the authorization check in initdata for the product hierarchy conversion
        /// operation; the setter notifies so bound controls follow it.
        /// </summary>
        public bool CanViewProductHierarchyList
        {
            get { return _canViewProductHierarchyList; }
            set
            {
                this._canViewProductHierarchyList = value;
                this.NotifyOfPropertyChange(() => this.CanViewProductHierarchyList);
            }
        }
        #endregion

        #region ------------ function ------------------
        /// <summary>
        /// get data for test ui of grid
        /// </summary>
        /// <returns></returns>
        private itemClassVO[] getdataTest()
        {
            // Fills five sample rows numbered 0 to 4, e.g. row 2 gets 'Class Code 2', 'Pos Name
            // 2', 'Sap Code2' and 'Sap Name 2'; className is left unset.
            itemClassVO[] ListItems = new itemClassVO[5];
            for (int i = 0; i < 5; i++)
            {
                ListItems[i] = new itemClassVO();
                ListItems[i].classCode = "Class Code " + i;
                ListItems[i].posName = "Pos Name " + i;
                ListItems[i].sapCode = "Sap Code" + i;
                ListItems[i].sapName = "Sap Name " + i;
            }
            return ListItems;
        }
        #endregion

        public ProductHierarchyMappingFileViewModel()
            : base()
        {
            // The permission lookup and the background load start as soon as the view model is
            // built.
            initdata();
        }

        /// <summary>
        /// Init data for view
        /// </summary>
        private void initdata()
        {
            this.IsBusy = Visibility.Visible;
            try
            {
                this.CanViewProductHierarchyList = this.securityService.Authorize(MivoLix.ListOperationName_New.A_Prod_Hier_Conver);

                // The load runs off the UI thread so the service call does not block the screen;
                // the thread is not joined or awaited.
                Thread thread = new Thread(() =>
                {
                    this.LoadProducthierarchyMapping();

                });
                thread.Start();

            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Exception in ProductHierarchyMappingFileViewModel::initdata(), exception{0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            // Runs right after Start, not after loading ends; LoadProducthierarchyMapping shows
            // and hides the busy indicator itself.
            this.IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Get text for group hierarchy sap dropdownlist
        /// </summary>
        /// <returns></returns>
        private Dictionary< string, string> LoadHierarchyGroup()
        {
            Dictionary< string, string> temp = new Dictionary< string, string>();
            try
            { 
                string classtypes = "ITEM_CLASS";
                // Resolves the master data service from the container instead of using
                // dataService, and asks for all types of class ITEM_CLASS.
                typeVO[] types = ((BriviRen.Services.MasterDataServices.ISSMMasterDataService)BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.CALDAVIOMasterDataService>()).GetTypeByClass(classtypes);
                if (types != null)
                {
                    foreach (typeVO type in types)
                    {
                        // WCF return itemClass with type null, not add item wiht type null to ComboBoxColumn for save wrong
                        if (type.code != null)
                        {
                            // Keyed by code with the name upper-cased, so CheckDataInput can match
                            // a cell by upper-cased name and write back the code. A repeated code
                            // or a null name throws here; the catch then returns the entries added
                            // so far, possibly none.
                            temp.Add(type.code, type.name.ToUpper());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in LoadHierarchyGroup {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return temp;
        }

        /// <summary>
        /// Load All Product Hierarchy Mapping from Database
        /// </summary>
        private void LoadProducthierarchyMapping()
        {
            // Called from the initdata worker thread and, after an import, from the UI thread.
            this.IsBusy = Visibility.Visible;
            try
            {
                itemClassVO[] list = dataService.GetAllProductHierarChyMapping();
                if( list != null )
                {
                    BindableCollection<itemClassVO> tempList = new BindableCollection<itemClassVO>();
                    for( var i = 0; i < list.Count(); i++ )
                    {
                        if( string.IsNullOrEmpty( list[i].sapCode ) )
                        {
                            // Rows without a SAP code show the SAP name in its place;
                            // CheckDataInput applies the same rule to imported rows before they
                            // are saved.
                            list[i].sapCode = list[i].sapName;
                        }
                    }
                    tempList.AddRange( list );
                    // Built in full first and assigned once, so the grid is rebound in one change;
                    // a null result from the service leaves the previous list in place.
                    ItemsList = tempList;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Exception in ProductHierarchyMappingFileViewModel::LoadProducthierarchyMapping(), exception{0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            this.IsBusy = Visibility.Collapsed;
        }

        #region Export Excel
        public void ExportToExcel()
        {           
            try
            {
                // Checked before any dialog opens.
                this.CheckPermission(MivoLix.ListOperationName_New.A_Prod_Hier_Conver);
                // config save dialog
                SaveFileDialog save_dlg = new SaveFileDialog();
                save_dlg.DefaultExt = ".xlsx";
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                // show save dialog
                bool? result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowSaveFileDialog(save_dlg);
                MivoLix.App._fpreset();
                if (result == false)
                {
                    return;
                }
                // Busy stays on until DoExport hides it from the worker thread.
                this.IsBusy = Visibility.Visible;
                // Export runs on a separate thread; DoExport sends its messages back to the user
                // through UIDispatcher.
                Thread thread = new Thread(() =>
                {
                    DoExport(save_dlg);
                });
                thread.Start();
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Exception in ProductHierarchyMappingFileViewModel::ExportToExcel, exception{0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Runs on the export thread. Needs ItemsList loaded and the template
        /// FormatFiles\TemplateExportProductHierarChyMapping.xls in the executing assembly's
        /// folder.
        /// </summary>
        public void DoExport(SaveFileDialog save_dlg)
        {
            try
            {
                // convert items source of table to datatable
                DataTable dtable = null;
                dtable = ConvertItemsListToDataTable(this.ItemsList);
                if (dtable == null)
                    return;
                // An empty list gives a table with no rows (and no columns), so nothing is written
                // and no file is created.
                if (dtable.Rows.Count <= 0)
                {
                    this.IsBusy = Visibility.Hidden;
                    return;
                }
                // get file template
                string path_file = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\FormatFiles\\TemplateExportProductHierarChyMapping.xls";
                if (!System.IO.File.Exists(path_file))
                {
                    this.IsBusy = Visibility.Hidden;
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage("File Template not exists");
                    return;
                }
                // open template file
                IWorkbookSet wsSet = Factory.GetWorkbookSet();
                // The new workbook and the template share one workbook set, which lets the
                // template range be copied into the report.
                IWorkbook reportWorkbook = wsSet.Workbooks.Add();
                IWorkbook templateWorkbook = wsSet.Workbooks.Open(path_file);
                IWorksheet reportWorksheet = reportWorkbook.Worksheets[0];
                // copy range header from template and paste 
                IRange rangeInfo = templateWorkbook.Names["D_CounterInfo"].RefersToRange;
                int infoRows = rangeInfo.RowCount;
                int infoColumns = rangeInfo.ColumnCount;
                int reportRow = 0;
                int reportCol = 0;
                IRange reportRangeInfo = reportWorksheet.Cells[reportRow, reportCol, reportRow + infoRows - 1, reportCol + infoColumns - 1];
                rangeInfo.Copy(reportRangeInfo, PasteType.All, PasteOperation.None, false, false);
                // Column widths are carried over in a separate pass with PasteType.ColumnWidths.
                rangeInfo.Copy(reportRangeInfo, PasteType.ColumnWidths, PasteOperation.None, false, false);
                // The report gets a name with the same label pointing at its pasted header. Data
                // then begins at sheet row index 1, with no header row and the columns in the
                // order ConvertItemsListToDataTable builds them.
                IRange InfoRange = reportWorkbook.Names.Add("D_CounterInfo", "=" + reportRangeInfo.Address).RefersToRange;
                // assign data to excel
                reportWorksheet.Cells[reportRow + 1, reportCol, reportRow + 2, reportCol].CopyFromDataTable(dtable, SetDataFlags.NoColumnHeaders | SetDataFlags.InsertCells);
                // save report file
                int res = Save_Dialog(reportWorkbook, save_dlg);
                // Save_Dialog returns 1 on success and 0 when saving failed; the messages go
                // through UIDispatcher because this code is on the export thread.
                if (res == 1)
                {
                    Action showMsgInfo = new Action(() =>
                    {
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(Views.Common.LanguageResource.GetLanguage("MSG_EXP_002"));
                    });
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, showMsgInfo);
                }
                else if (res == 0)
                {
                    Action showMsgInfo = new Action(() =>
                    {
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.DataSavedFail);
                    });
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, showMsgInfo);
                }

                this.IsBusy = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                this.IsBusy = Visibility.Hidden;
                // Errors are logged and the busy state cleared; the user sees no message.
                logWriter.Write(string.Format("Exception when  exporting size group to excel, exception{0}", ex.ToString()), "General", 1);
            }
        }

        // save file excel
        public int Save_Dialog(IWorkbook reportWorkbook, SaveFileDialog save_dlg)
        {
            try
            {
                // The workbook is always written in Open XML format, so a chosen .xls name is
                // changed to .xlsx, e.g. report.xls becomes report.xlsx. Replace acts on every
                // '.xls' in the full path, not just the extension.
                if (Path.GetExtension(save_dlg.FileName) == ".xls")
                    save_dlg.FileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                // save excel file
                reportWorkbook.SaveAs(save_dlg.FileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception)
            {
                // Any save failure is reported with the FileIsOpened message and the method
                // returns 0.
                this.IsBusy = Visibility.Hidden;
                var resourceDictionary = (System.Windows.Data.XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.FileIsOpened);
            }
            return 0;
        }

        /// <summary>
        /// convert BriviRen.WSProxy.WcfMasterDataService.itemClassVO to class DataTable
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public DataTable ConvertItemsListToDataTable(BindableCollection<itemClassVO> listItem)
        {
            DataTable dtList = new DataTable();
            // An empty list returns a table with no columns; a null list throws here, before the
            // try block, and the caller's handler catches it.
            if (listItem.Count <= 0)
            {
                return dtList;
            }

            try
            {
                // Column order here sets the order of the exported columns, which
                // CopyFromDataTable writes without headers beneath the template header.
                dtList.Columns.Add(ProductHierarchyMappingConstant.ClassName);
                dtList.Columns.Add(ProductHierarchyMappingConstant.SapCode);
                dtList.Columns.Add(ProductHierarchyMappingConstant.SapName);
                dtList.Columns.Add(ProductHierarchyMappingConstant.PosName);

                foreach (var item in listItem)
                {
                    DataRow row = dtList.NewRow();
                    // Export writes className into this column, while import reads the same column
                    // into classCode after CheckDataInput has swapped each name for its code.
                    row[ProductHierarchyMappingConstant.ClassName] = item.className;
                    row[ProductHierarchyMappingConstant.SapCode] = item.sapCode;
                    row[ProductHierarchyMappingConstant.SapName] = item.sapName;
                    row[ProductHierarchyMappingConstant.PosName] = item.posName;

                    dtList.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Exception in ProductHierarchyMappingFileViewModel::ConvertItemsListToDataTable, exception{0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            return dtList;
        }
        #endregion

        #region Import Excel
        /// <summary>
        /// Runs on the calling thread: picks a file, reads its first worksheet, cleans and
        /// validates the rows, then either shows the error list or imports.
        /// </summary>
        public void Import()
        {
            DataTable ItemListTable;
            try
            {
                OpenFileDialog open_dlg = new OpenFileDialog();
                open_dlg.DefaultExt = ".xlsx;.xls";
                open_dlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                bool? result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenFileDialog(open_dlg);
                MivoLix.App._fpreset();
                if (result.Value)
                {
                    ItemListTable = new DataTable();
                    if (!System.IO.File.Exists(open_dlg.FileName))
                    {
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    // Only Worksheets[0] is read.
                    IWorkbook workbookImport = Factory.GetWorkbook(open_dlg.FileName);

                    if (this.XmlImportProductHierarchy == null)
                    {
                        this.LoadFormatImport();
                    }
                    XmlElement root = this.XmlImportProductHierarchy.DocumentElement;
                    // startRow is one-based, defaulting to 1 when the format file has no readable
                    // value; the range below begins at zero-based row startRow - 1, e.g. startRow
                    // 3 begins at the third sheet row.
                    int startRow = 1;
                    XmlElement xmlStartRow = root["startRow"];
                    if (xmlStartRow != null && root != null)
                    {
                        if (!int.TryParse(xmlStartRow.InnerText, out startRow))
                        {
                            startRow = 1;
                        }
                    }
                    // The used-range counts serve as the last row and column indexes of the read,
                    // so the range covers rows startRow - 1 through rowcount - 1.
                    int rowcount = workbookImport.Worksheets[0].UsedRange.RowCount;
                    int columncount = workbookImport.Worksheets[0].UsedRange.ColumnCount;
                    this.SheetName = workbookImport.Worksheets[0].Name;
                    IRange range1 = workbookImport.Worksheets[0].Range[startRow - 1, 0, rowcount - 1, columncount - 1];
                    // FormattedText returns cell values as displayed text. Columns are later
                    // looked up by header name, so the first row of this range must hold the
                    // headers named in the format file.
                    ItemListTable = range1.GetDataTable(GetDataFlags.FormattedText);

                    // A range with headers but no data rows ends the import with MSG_IMP_001.
                    if (ItemListTable.Rows.Count < 1)
                    {
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("MSG_IMP_001"));
                        return;
                    }
                    //remove duplicate break line in column name of Data Import
                    for (int i = 0; i < ItemListTable.Columns.Count; i++)
                    {
                        try
                        {
                            // Runs of two or more whitespace characters collapse to one space so
                            // header names match the format file, e.g. 'Line1\r\nLine2' becomes
                            // 'Line1 Line2'; a lone newline is a single character and is left as
                            // is.
                            ItemListTable.Columns[i].ColumnName = Regex.Replace(ItemListTable.Columns[i].ColumnName, @"\s{2,}", " ");
                        }
                        catch (Exception ex)
                        {
                            // A rename that clashes with an existing column name throws; it is
                            // logged and that column keeps its old name.
                            Logger.Write(string.Format("An exception when check duplicate space in data input in import ProductHeirarchyMapping: {0}\n{1}", ex.Message, ex.StackTrace), "General");
                        }
                    }
                    // check data input
                    bool isSuccessLoadFormat = true;
                    // Order matters: FormatDataTable drops empty rows and records their positions
                    // before CheckDataInput reports sheet row numbers through GetLineRow.
                    ItemListTable = FormatDataTable(ItemListTable);
                    ErrorImportFileList = CheckDataInput(ItemListTable, ref isSuccessLoadFormat);
                    // False when no ITEM_CLASS types loaded (null list, message already shown by
                    // CheckDataInput) or an exception hit validation; a non-empty list is still
                    // shown as row errors, an empty one as InvalidFormat.
                    if (!isSuccessLoadFormat)
                    {
                        if (ErrorImportFileList != null)
                        {
                            if (ErrorImportFileList.Count > 0)
                            {
                                // error when validation data
                                (base.MainView as dynamic).WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
                            }
                            else
                            {
                                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("InvalidFormat"));
                            }
                        }
                        return;
                    }
                    // valid import data
                    if (ErrorImportFileList.Count > 0)
                    {
                        (base.MainView as dynamic).WindowManager.ShowDialog(new ErrorImportDlgModel(ErrorImportFileList, null));
                    }
                    else
                    {
                        // Reached only with no errors, so any single row error blocks the whole
                        // import. ExecuteImport is marshalled to the UI thread because it reloads
                        // the grid and shows dialogs.
                        Execute.OnUIThread(() =>
                        {
                            this.ExecuteImport(ItemListTable);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Exception in ProductHierarchyMappingFileViewModel::Import(), exception{0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Execute Import Data from file
        /// </summary>
        /// <param name="pListitemVO"></param>
        /// <returns></returns>
        public bool ExecuteImport(DataTable pListitemVO)
        {
            // Holds the service's result; it stays false when conversion or the service call
            // throws, which is logged without a message to the user.
            bool isSuccess = false;
            try
            {
                // Expects the table as CheckDataInput left it: ClassName holding type codes and
                // blank SAP codes filled from SAP names.
                itemClassVO[] itemImportVOs = ConvertDatatableToListitemVO(pListitemVO);
                // Same container-resolved service as LoadHierarchyGroup; the whole array is sent
                // in one call.
                isSuccess = ((BriviRen.Services.MasterDataServices.ISSMMasterDataService)BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.CALDAVIOMasterDataService>()).ImportProductHierarChyMapping(itemImportVOs);
                if (isSuccess)
                {
                    // The reload runs synchronously here on the UI thread, so the new mapping is
                    // on screen before the success message.
                    this.LoadProducthierarchyMapping();
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("MSG_IMP_005"));
                }
                else
                {
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("ImportFail"));
                }
            }
            catch (Exception ex)
            {
                this.logWriter.Write(string.Format("An exception in ProductHierarchyMapping::ExecuteImport() : {0}\n{1}", ex.Message, ex.StackTrace), "General", 3);
            }
            return isSuccess;
        }

        /// <summary>
        /// Execute Import Data from file
        /// Convert Datatable to itemClassVO[] Object
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        private itemClassVO[] ConvertDatatableToListitemVO(DataTable _data)
        {
            List<itemClassVO> list = null;
            try
            {
                if (_data != null)
                {
                    list = new List<itemClassVO>();

                    foreach (DataRow row in _data.Rows)
                    {
                        itemClassVO itemVO = new itemClassVO();
                        // ClassName now holds the code CheckDataInput looked up, so it maps to
                        // classCode; every cell is trimmed, and DBNull cells become empty strings.
                        itemVO.classCode = row[ProductHierarchyMappingConstant.ClassName].ToString().Trim();
                        itemVO.sapCode = row[ProductHierarchyMappingConstant.SapCode].ToString().Trim();
                        itemVO.sapName = row[ProductHierarchyMappingConstant.SapName].ToString().Trim();
                        itemVO.posName = row[ProductHierarchyMappingConstant.PosName].ToString().Trim();                       

                        list.Add(itemVO);
                    }
                }
            }
            catch (Exception ex)
            {
                this.logWriter.Write(string.Format("An exception in ProductHierarchyMapping::ConvertDatatableToListitemVO() : {0}\n{1}", ex.Message, ex.StackTrace), "General", 3);
            }

            return list.ToArray();
        }
        /// <summary>
        /// Removes rows that ExcelUtility.IsEmtyRow reports as empty, in place, and records which
        /// original indexes went. Walking backwards keeps RemoveAt from shifting rows not yet
        /// checked, so each flag lands on the row's original index.
        /// </summary>
        public DataTable FormatDataTable(DataTable dt)
        {
            try
            {
                // Sized to the table before removal; a new bool array already starts all false, so
                // the loop below only restates that.
                this.removeLines = new bool[dt.Rows.Count];
                for (int k = 0; k < this.removeLines.Count(); k++)
                {
                    this.removeLines[k] = false;
                }
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                        this.removeLines[i] = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // On an exception the partly cleaned table is returned and the flags keep what was
                // recorded so far.
                Logger.Write(string.Format("Exception when format data, exception{0}\n{1}", ex.ToString(), ex.StackTrace), "General", 1);
            }
            return dt;
        }

        /// <summary>
        /// Maps an index in the cleaned table to the row's index before empty rows were dropped, by
        /// counting unflagged rows in removeLines. E.g. flags [false, true, false] and idRow 1: j=0
        /// counts 0, j=1 is skipped, j=2 counts 1 and returns 2. Returns -1 when there are no flags
        /// or idRow is past the last surviving row.
        /// </summary>
        private int GetLineRow(int idRow)
        {
            if (this.removeLines != null && this.removeLines.Count() > 0)
            {
                int indexRow = -1;
                for (int j = 0; j < this.removeLines.Count(); j++)
                {
                    if (!this.removeLines[j])
                    {
                        indexRow++;
                    }
                    if (indexRow == idRow)
                    {
                        return j;
                    }
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Check data format validation from data imported
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="IsSuccess"></param>
        /// <returns></returns>
        public List<BriviRen.Common.Model.ErrorImportDTO> CheckDataInput(DataTable dt, ref bool IsSuccess)
        {
            // The format file is loaded here too, so this method does not depend on Import having
            // loaded it.
            if (this.XmlImportProductHierarchy == null)
            {
                this.LoadFormatImport();
            }
            List<BriviRen.Common.Model.ErrorImportDTO> listResult = new List<BriviRen.Common.Model.ErrorImportDTO>();
            // Empty means the service gave no usable types; validation stops with MSG_COM_005,
            // IsSuccess false and a null list, which Import treats as already reported.
            Dictionary< string, string> listClass = this.LoadHierarchyGroup();

            if (listClass.Count < 1)
            {
                IsSuccess = false;
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("MSG_COM_005"));
                return null;
            }

            try
            {
                IsSuccess = true;
                // GROUP_HIERARCHY is a shared static value, rebuilt on each call as the list of
                // valid class names used by error messages.
                BriviRen.Common.Model.ImportErrorCode.GROUP_HIERARCHY = "";

                foreach (var type in listClass)
                {
                    BriviRen.Common.Model.ImportErrorCode.GROUP_HIERARCHY += type.Value + ",";
                }

                try
                {
                    if (BriviRen.Common.Model.ImportErrorCode.GROUP_HIERARCHY.Length > 2)
                    {
                        // Drops the trailing comma and adds brackets, e.g. 'A,B,' becomes '[A,B]';
                        // a string of two characters or fewer is left as built.
                        BriviRen.Common.Model.ImportErrorCode.GROUP_HIERARCHY = "[" + BriviRen.Common.Model.ImportErrorCode.GROUP_HIERARCHY.Remove(BriviRen.Common.Model.ImportErrorCode.GROUP_HIERARCHY.Length - 1, 1) + "]";
                    }
                }
                catch (Exception ex)
                {
                    Logger.Write(string.Format("An exception in  ImportErrorCode.GROUP_HIERARCHY {0}\n {1}", ex.Message, ex.StackTrace), "General");
                }
                XmlElement root = this.XmlImportProductHierarchy.DocumentElement;

                if (root != null)
                {
                    // Here startRow is parsed with no fallback; an unreadable value throws into
                    // the outer catch, which sets IsSuccess false.
                    int startRow = int.Parse(root["startRow"].InnerText);
                    // Each child of columns names a header in its inner text and carries a
                    // required attribute; every cell of every such column is checked, column by
                    // column.
                    XmlNodeList colList = root["columns"].ChildNodes;
                    for (int k = 0; k < colList.Count; k++)
                    {
                        for (int idrow = 0; idrow < dt.Rows.Count; idrow++)
                        {
                            // Required and empty gives a REQUIRED error; a missing attribute or a
                            // column name not in the table throws and ends validation through the
                            // catch.
                            if (colList[k].Attributes["required"].Value == "true" && string.IsNullOrEmpty(dt.Rows[idrow][colList[k].InnerText].ToString()))
                            {
                                BriviRen.Common.Model.ErrorImportDTO errorImport = new BriviRen.Common.Model.ErrorImportDTO();
                                errorImport.ErrorImport = true;
                                errorImport.SheetName = this.SheetName;
                                errorImport.Sheet = 0;
                                // Sheet row number: the original index plus startRow plus one,
                                // since the range starts at startRow - 1 and its first row holds
                                // headers. E.g. startRow 1 and the first data row (index 0) give
                                // row 2.
                                errorImport.RowError = GetLineRow(idrow) + startRow + 1;
                                errorImport.ColError = colList[k].InnerText;
                                errorImport.ErrorCode = BriviRen.Common.Model.ImportErrorCode.REQUIRED;
                                listResult.Add(errorImport);
                            }
                            else if (colList[k].InnerText.ToString().Equals(ProductHierarchyMappingConstant.ClassName))
                            {
                                // Only the ClassName column is checked against the types, by
                                // upper-cased, trimmed text, so a cell 'snack ' matches a type
                                // named SNACK.
                                if (listClass.ContainsValue(dt.Rows[idrow][colList[k].InnerText].ToString().ToUpper().Trim()) == false)
                                {
                                    BriviRen.Common.Model.ErrorImportDTO errorImport = new BriviRen.Common.Model.ErrorImportDTO();
                                    errorImport.ErrorImport = true;
                                    errorImport.SheetName = this.SheetName;
                                    errorImport.Sheet = 0;
                                    errorImport.RowError = GetLineRow(idrow) + startRow + 1;
                                    errorImport.ColError = colList[k].InnerText;
                                    errorImport.ErrorCode = BriviRen.Common.Model.ImportErrorCode.INVALID_GROUP_HIERARCHY;
                                    listResult.Add(errorImport);
                                }
                                else
                                {
                                    // A valid name is replaced in the table by its type code,
                                    // taking the first key with that name;
                                    // ConvertDatatableToListitemVO then sends the code.
                                    dt.Rows[idrow][colList[k].InnerText] = listClass.FirstOrDefault(x => x.Value.Equals(dt.Rows[idrow][colList[k].InnerText].ToString().ToUpper().Trim())).Key;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                IsSuccess = false;
                logWriter.Write(string.Format("Exception when check data list,exception{0}", ex.ToString()), "General", 1);
            }
            //validation empty SapCode
            try
            {
                // Blank SAP codes take the SAP name only when validation passed with no errors,
                // matching how loaded rows are shown.
                if (IsSuccess && listResult.Count == 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (string.IsNullOrEmpty(row[ProductHierarchyMappingConstant.SapCode].ToString()))
                        {
                            row[ProductHierarchyMappingConstant.SapCode] = row[ProductHierarchyMappingConstant.SapName];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IsSuccess = false;
                logWriter.Write(string.Format("Exception when check SapCode empty,exception{0}\n{1}", ex.ToString(), ex.StackTrace), "General", 1);
            }

            // An empty list with IsSuccess true means the table is ready for ExecuteImport.
            return listResult;
        }

        /// <summary>
        /// Load Format Import From File
        /// </summary>
        private void LoadFormatImport()
        {
            try
            {
                // A fresh document is created even when the file is missing, so the field is no
                // longer null and later calls don't retry; its DocumentElement then stays null,
                // which makes CheckDataInput skip the column checks.
                this.XmlImportProductHierarchy = new XmlDocument();
                // This path is relative to the assembly location, not the current working
                // directory.
                string pathFileLoadFormat = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\FormatFiles\\FormatImportProductHierarchyMapping.xml";
                if (File.Exists(pathFileLoadFormat))
                {
                    this.XmlImportProductHierarchy.Load(pathFileLoadFormat);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception ProductHierarchyMapping::LoadFormatImport(),exception{0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
