/*
 * Shows the items of one physical inventory count as a paged list and exports all of its items to
 * an Excel workbook. The constructor queues a job that fetches the inventory check and then calls
 * LoadPage(1). LoadPage fills ItemsList through a DataDownloader that fetches small slices with
 * GetSmallPart, and queues a count request that sets TotalItems, TotalPages, PageNumbersList and
 * CurrentPage. The paging commands read CurrentPage and TotalPages and call LoadPage again.
 * ExportToFile hands OnGetSourceData, OnFillCustomData and OnFillDataList to an
 * ExcelExporterViewModel, which fetches the data in large blocks and writes the sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Framework;
using BriviRen.WSProxy;
using System.Windows.Input;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.Views.Common;
using MivoLix.Views.Inventory;
using System.ServiceModel;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using SpreadsheetGear;
using System.Windows;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Screen for one inventory check, hosted as an MDI tab, which talks to the inventory service
    /// through the base class's dataService.
    /// </summary>
    public class DisplayPhysicalCountViewModel : MDITabViewBase<ISSMInventoryService>
    {

        #region private fields

        /// <summary>
        /// Background job queue. It is created only in the constructor when a check is passed in,
        /// and LoadPage later reuses it for the item count.
        /// </summary>
        private CALDAVIODispatcher m_FirstDispatcher;
        /// <summary>
        /// Reused across page loads. LoadPage stops its previous run before starting a new one, so
        /// slices from an old page are not appended to the new page.
        /// </summary>
        private DataDownloader m_dataDownloader;
        private inventoryCheckVO _InventoryCheck;
        private BindableCollection<int> _PageNumbersList;
        private long _TotalItems;
        private int _CurrentPage;
        private int _NumberPages;
        private ExcelExporterViewModel<inventoryCheckItemVO> m_ExcelExporter;
        /// <summary>
        /// Number of the first 20-record slice that makes up the current display page. LoadPage
        /// sets it and GetSmallPart reads it.
        /// </summary>
        private int firstSmallPage;
        /// <summary>
        /// Page size used to round the page count up. It equals the 5 slices of 20 records that
        /// LoadPage downloads.
        /// </summary>
        private const int MaxRecordsPerPage = 100;

        private delegate void DeFunc(int i, int j);

        #endregion

        #region public members
        /// <summary>
        /// When p_InvenCheck is null, the constructor only logs and loads nothing, so
        /// InventoryCheck stays null and LoadPage returns early.
        /// </summary>
        public DisplayPhysicalCountViewModel(inventoryCheckVO p_InvenCheck)
        {
            base.DisplayName = LanguageResource.DisplayPhysicalCount;
            if(p_InvenCheck != null)
            {
                JobWithoutParam oJob = new JobWithoutParam(delegate
                {
                    // The check is fetched again only when it arrives without its item list. If
                    // the list is already filled, the job does nothing and InventoryCheck is not
                    // set.
                    if(p_InvenCheck.inventoryCheckItemList == null)
                    {
                        try
                        {
                            base.CurrentTaskStatus = LanguageResource.LoadingInventoryCheckItems;
                            this.InventoryCheck = dataService.getInventoryCheck(p_InvenCheck.inventoryCheckId);
                            if(this.InventoryCheck == null)
                            {
                                base.CurrentTaskStatus = LanguageResource.Failed;
                                logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel(): CALDAVIOInventoryService.getInventoryCheck(ID = {0}) return NULL data", p_InvenCheck.inventoryCheckId), "General");
                            }
                            else
                            {
                                base.CurrentTaskStatus = LanguageResource.Completed;
                                logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel(): CALDAVIOInventoryService.getInventoryCheck(ID = {0}) return {1}.", p_InvenCheck.inventoryCheckId, this.InventoryCheck), "General");
                                // The first page is loaded only after InventoryCheck is set,
                                // because LoadPage and GetSmallPart read its inventoryCheckId.
                                LoadPage(1);
                            }
                        }catch(Exception exp)
                        {
                            base.CurrentTaskStatus = LanguageResource.Error;
                            logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel(): CALDAVIOInventoryService.getInventoryCheck(transferID = {0}) threw exception.", p_InvenCheck.inventoryCheckId), "General");
                            ExceptionPolicy.HandleException(exp, "Server Policy");
                            // The inner exception's message is preferred when there is one. A
                            // service business fault replaces it with the translated text for its
                            // error code.
                            string error = exp.InnerException == null ? exp.Message : exp.InnerException.Message;
                            FaultException<BusinessException> wsFault = exp as FaultException<BusinessException>;
                            if(wsFault != null)
                            {
                                error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(wsFault.Detail.errorCode));
                            }

                            // The job runs on the dispatcher's thread, so the error dialog is sent
                            // to the UI dispatcher instead of being shown directly.
                            Action d = new Action(() =>
                            {
                                DialogHelper.ShowErrorMessage(error);
                            });
                            base.UIDispatcher.BeginInvoke(d);
                        }
                    }
                });

                // The queue is created lazily, and the job is queued right after, so the check
                // loads off the UI thread.
                if(m_FirstDispatcher == null) m_FirstDispatcher = new CALDAVIODispatcher(true);

                m_FirstDispatcher.AddJob(oJob);
            }
            else
            {
                logWriter.Write("InventoryCheckHistoryDetailViewModel(): Initialize failed. The paramerter p_InvenCheck (type: transferVO) is NULL.", "General");
            }
        }

        /// <summary>
        /// Fill dữ liệu cho file xuất excel
        /// </summary>
        /// <param name="p_Sheet"></param>
        private void OnFillCustomData(IWorksheet p_Sheet)
        {
            // SpreadsheetGear cell indexes are zero-based, so Cells[3, 1] is B4 and Cells[4, 1] is
            // B5. The title is merged across A2:H2.
            p_Sheet.Cells.Font.Name = "Arial";
            IRange oCells = p_Sheet.Cells["A2:H2"];

            oCells.Font.Bold = true;
            oCells.Font.Size = 16;
            oCells.MergeCells = true;
            oCells.HorizontalAlignment = HAlign.Center;
            oCells.Value = LanguageResource.INVENTORY_CHECK_REPORT;
            
            oCells = p_Sheet.Cells[3, 1];
            // The format uses a 12-hour clock with an AM/PM marker, for example 05-03-2020 02:30
            // PM.
            oCells.Value = string.Format(LanguageResource.DateTime + ": {0:dd-MM-yyyy hh:mm tt}", this._InventoryCheck.checkDate);
            oCells.Font.Bold = true;

            oCells = p_Sheet.Cells[4, 1];
            var user = base.securityService.CurrentUser.Name;
            oCells.Value = String.Format(LanguageResource.ReportBy + ": {0} ({1})", user, base.securityService.CurrentUser.StaffCode);
            oCells.Font.Bold = true;

            // Each header spans Excel rows 7 and 8. OnFillDataList starts its data at zero-based
            // row 8, which is Excel row 9, right below them.
            oCells = p_Sheet.Cells["B7:B8"];
            oCells.Font.Bold = true;
            oCells.MergeCells = true;
            oCells.Value = LanguageResource.ItemNo;
            // Text format keeps item codes as typed, so leading zeros are not dropped and long
            // codes are not turned into numbers.
            oCells.EntireColumn.NumberFormat = "@";

            oCells = p_Sheet.Cells["C7:C8"];
            oCells.Font.Bold = true;
            oCells.MergeCells = true;
            oCells.Value = LanguageResource.ItemName;
            oCells.EntireColumn.NumberFormat = "@";

            oCells = p_Sheet.Cells["D7:D8"];
            oCells.Font.Bold = true;
            oCells.MergeCells = true;
            oCells.Value = LanguageResource.ArticleCode;
            oCells.EntireColumn.NumberFormat = "@";
            
            oCells = p_Sheet.Cells["E7:E8"];
            oCells.Font.Bold = true;
            oCells.MergeCells = true;
            oCells.Value = LanguageResource.RealQty;
            // The quantity columns E to G use an integer number format.
            oCells.EntireColumn.NumberFormat = "0";

            oCells = p_Sheet.Cells["F7:F8"];
            oCells.Font.Bold = true;
            oCells.MergeCells = true;
            oCells.Value = LanguageResource.CountQty;
            oCells.EntireColumn.NumberFormat = "0";

            oCells = p_Sheet.Cells["G7:G8"];
            oCells.Font.Bold = true;
            oCells.MergeCells = true;
            oCells.Value = LanguageResource.LackQty;
            oCells.EntireColumn.NumberFormat = "0";

            oCells = p_Sheet.Cells["B7:G8"];
            oCells.HorizontalAlignment = HAlign.Center;
            oCells.Interior.Color = SpreadsheetGear.Drawing.Color.FromArgb(153, 204, 0);
            oCells.VerticalAlignment = VAlign.Top;

        }

        /// <summary>
        /// Fill dữ liệu cho file xuất excel
        /// </summary>
        /// <param name="DataList"></param>
        /// <param name="p_CountNumberOfRowsFilled"></param>
        /// <param name="p_Sheet"></param>
        /// <param name="p_notifyCountRowsFilled"></param>
        /// <returns></returns>
        private int OnFillDataList(IEnumerable<inventoryCheckItemVO> DataList, int p_CountNumberOfRowsFilled, IWorksheet p_Sheet, NotifyRowsFilledDelegate p_notifyCountRowsFilled)
        {
            // Writes one block of items below the header and returns how many rows it wrote.
            // p_CountNumberOfRowsFilled is the number of rows earlier blocks already wrote.
            if(DataList == null) return 0;
            int numberOfData = DataList.Count();
            int countRowsFilled = 0;
                       
            // The offset of 8 skips the title and the two header rows. For example, a second block
            // of 5000 rows after 5000 rows already filled starts at zero-based row 5008.
            int startRow = p_CountNumberOfRowsFilled + 8;
            // The range covers columns B to G, zero-based columns 1 to 6, one row per item.
            IRange rangeFilter = p_Sheet.Cells[startRow, 1, startRow + numberOfData - 1, 6];
            rangeFilter[0, 0, numberOfData, 2].Interior.Color = SpreadsheetGear.Drawing.Color.FromArgb(255, 255, 0);
            rangeFilter[0, 3, numberOfData, 3].Interior.Color = SpreadsheetGear.Drawing.Color.FromArgb(204, 255, 255);
            rangeFilter[0, 4, numberOfData, 4].Interior.Color = SpreadsheetGear.Drawing.Color.FromArgb(204, 255, 255);
            rangeFilter[0, 5, numberOfData, 5].Interior.Color = SpreadsheetGear.Drawing.Color.FromArgb(204, 153, 255);
            // Only the first four of the six columns are filled (SKU, name, article code and real
            // quantity). The count and lack columns G and F stay empty in the written array.
            object[,] items = new object[numberOfData, 6];

            foreach (var item in DataList)
            {
                items[countRowsFilled, 0] = item.sku;
                items[countRowsFilled, 1] = item.itemName;
                items[countRowsFilled, 2] = item.articleCode;
                items[countRowsFilled, 3] = item.realQty;
                countRowsFilled++;
            }
            // All values are assigned to the range in one call rather than one cell at a time.
            rangeFilter.Value = items;

            // The exporter's callback is told the row count before the method returns it, so the
            // caller can track its running offset.
            p_notifyCountRowsFilled(countRowsFilled);
            return countRowsFilled;
        }

        /// <summary>
        /// Fetches one 20-record slice of the current page. On success it appends the slice
        /// straight to ItemsList and returns an empty list. On a null result or an exception it
        /// returns null and leaves p_IsContinue false.
        /// </summary>
        protected List<inventoryCheckItemVO> GetSmallPart(out bool p_IsContinue, int PartNumber)
        {
            p_IsContinue = false;
            inventoryCheckItemSCO _searchCondition;
            try
            {
                _searchCondition = new inventoryCheckItemSCO
                {
                    inventoryCheckId = this.InventoryCheck.inventoryCheckId,
                    maxResult = 20,
                    deleteFlag = false,
                    currentPage = firstSmallPage - 1 + PartNumber
                };
                base.CurrentTaskStatus = LanguageResource.LoadingInventoryCheckItems;
                var list = dataService.searchInventoryCheckItem(_searchCondition);

                if (list != null)
                {
                    p_IsContinue = true;
                    logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel.GetSmallPart(page = {0}, numRecords = {1}) return {2} items.", 
                        _searchCondition.currentPage, _searchCondition.maxResult, list.Length), "General");
                    // Items go directly into the bound collection. The empty list returned below
                    // therefore carries nothing further to the downloader.
                    ItemsList.AddRange(list);
                    return new List<inventoryCheckItemVO>();
                }
                else
                {
                    logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel.GetSmallPart(page = {0}, numRecords = {1}) return NULL data.",
                        _searchCondition.currentPage, _searchCondition.maxResult), "General");
                }    

            }catch(Exception exp)
            {
                // Errors here are passed to the data-access policy and not rethrown. The null
                // return and false p_IsContinue are the only signal to the caller.
                ExceptionPolicy.HandleException(exp, "Data Access Policy");
            }
            return null;

        }

        /// <summary>
        /// load page 1 -> total page,
        /// load other page
        /// </summary>
        /// <param name="page"></param>
        protected void LoadPage(int page)
        {
            if(InventoryCheck == null)
            {
                logWriter.Write("InventoryCheckHistoryDetailViewModel.LoadPage(): ERROR - InventoryCheck is NULL.", "General");
                return;
            }
            if(m_dataDownloader == null)
            {
                m_dataDownloader = new DataDownloader();
            }
            else
            {
                // Stop(false) halts the previous download before ItemsList is cleared below.
                m_dataDownloader.Stop(false);
            }

            if (this.ItemsList == null) this.ItemsList = new BindableCollection<inventoryCheckItemVO>();
            else this.ItemsList.Clear();

            // This condition is used only for the count request, so it sets no maxResult.
            inventoryCheckItemSCO _searchCondition = new inventoryCheckItemSCO
            {
                currentPage = page,
                deleteFlag = false,
                inventoryCheckId = this.InventoryCheck.inventoryCheckId
            };

            // Each display page of 100 records is split into 5 slices of 20. Page 1 maps to slice
            // 1, and page 2 to slice 6.
            firstSmallPage = (page - 1) * 5 + 1;
            // The completion callback raises a change for ItemsList so the view refreshes once the
            // slices have been added.
            m_dataDownloader.Run(GetSmallPart, null, (x) =>
            {
                base.CurrentTaskStatus = LanguageResource.Completed;
                NotifyOfPropertyChange(() => this.ItemsList);
            },
                5, 5, false);

            // The count runs as a separate queued job, so the page list and navigation state
            // update independently of the item download.
            m_FirstDispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    long count = base.dataService.countInventoryCheckItem(_searchCondition);
                    this.TotalItems = count;
                    int _numPages = (int)(count / 100);
                    // The page count is the item count divided by 100, rounded up. For example,
                    // 250 items give 2 pages, and 2 × 100 < 250 raises that to 3. Zero items give
                    // 0 pages.
                    this.TotalPages = _numPages * MaxRecordsPerPage < count ? _numPages + 1 : _numPages;
                   
                    _PageNumbersList = new BindableCollection<int>();
                    for (int i = 1; i <= this.TotalPages; i++)
                    {
                        _PageNumbersList.Add(i) ;
                    }
                    // The page list is rebuilt into the backing field, so the change is raised by
                    // hand here.
                    NotifyOfPropertyChange(() => this.PageNumbersList);
                    this.CurrentPage = page;

                    // The four Can properties depend on CurrentPage and TotalPages, which change
                    // above, so they are raised again to refresh the command buttons.
                    NotifyOfPropertyChange(() => this.CanGoFirstPage);
                    NotifyOfPropertyChange(() => this.CanGoLastPage);
                    NotifyOfPropertyChange(() => this.CanGoNextPage);
                    NotifyOfPropertyChange(() => this.CanGoPreviousPage);
                    
                }
                catch (Exception exp)
                {
                    // The policy result decides whether the error is rethrown from the job or
                    // swallowed.
                    if (ExceptionPolicy.HandleException(exp, "Server Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        /// <summary>
        /// OnGetSourceData được sử dụng cho hàm ExportToFile()
        /// </summary>
        /// <param name="p_IsContinue">= false nếu không thể load tiếp được nữa</param>
        /// <param name="JobNumber"></param>
        /// <returns></returns>
        private IEnumerable<inventoryCheckItemVO> OnGetSourceData(out bool p_IsContinue, int JobNumber)
        {
            // Each export job asks for 5000 records, which is 50 display pages. The job number is
            // used directly as the service page.
            p_IsContinue = false;

            inventoryCheckItemSCO _smallSearchCondition = new inventoryCheckItemSCO
            {
                currentPage = JobNumber,
                deleteFlag = false,
                maxResult = 5000,
                inventoryCheckId = this.InventoryCheck.inventoryCheckId
            };

            // The number of export jobs is the page count divided by 50, rounded up. For example,
            // 120 pages give (119 / 50) + 1 = 3. Job 4 then returns null with p_IsContinue false,
            // which ends the fetching.
            int fileNumber = (TotalPages - 1) / 50 + 1;
            if (_smallSearchCondition.currentPage <= fileNumber)
            {
                try
                {
                    base.CurrentTaskStatus = LanguageResource.LoadingInventoryCheckItems;
                    inventoryCheckItemVO[] bufferList = base.dataService.searchInventoryCheckItem(_smallSearchCondition);
                    if (bufferList != null)
                    {
                        logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel: Loaded data for exporting (page = {0}, numRecords = {1}) return {2} items.", 
                            _smallSearchCondition.currentPage, _smallSearchCondition.maxResult, bufferList.Length), "General");

                        base.CurrentTaskStatus = LanguageResource.Completed;
                        p_IsContinue = true;
                        return bufferList;
                    }
                    else
                    {
                        base.CurrentTaskStatus = LanguageResource.Failed;
                        logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel: ERROR - Load data for exporting failed. ({0})", _smallSearchCondition), "General");
                    }                        

                }catch(Exception exp)
                {
                    base.CurrentTaskStatus = LanguageResource.Error;
                    // On failure the error text is handed to the exporter and the export is ended
                    // with a false result, besides returning null.
                    logWriter.Write(string.Format("InventoryCheckHistoryDetailViewModel.ExportToFile(): function dataService.searchStockItem({0}) threw an exception. The process of exporting data to excel is ended.",
                        _smallSearchCondition), "General");
                    ExceptionPolicy.HandleException(exp, "Server Policy");
                    // The order of precedence is the reverse of the constructor's: the business
                    // fault translation is tried first, then the inner exception's message, then
                    // the exception's own message.
                    string error = null;
                    FaultException<BusinessException> wsFault = exp as FaultException<BusinessException>;
                    if (wsFault != null)
                    {
                        error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode(wsFault.Detail.errorCode));
                    }
                    else error = exp.InnerException == null ? exp.Message : exp.InnerException.Message;
                    
                    m_ExcelExporter.ErrorInfo = error;
                    m_ExcelExporter.EndExportingToExcel(false);
                }
            }                

            return null;
        }

        public void ExportToFile()
        {
            // Starting a second export is ignored while one is still running.
            if (this.m_ExcelExporter != null && this.m_ExcelExporter.IsExporting)
                return;

            // TotalItems comes from the count in LoadPage. Until that count has arrived it is 0,
            // so an export is refused with a message.
            if(this.TotalItems < 1)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                return;
            }

            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.DefaultExt = ".xlsx";
            dlgSave.Filter = "Excel Workbook (*.xlsx)|*.xlsx";

            var result = DialogHelper.ShowSaveFileDialog(dlgSave);
            App._fpreset();
            // The export continues only if the dialog returned true. Cancel (false) or no result
            // (null) stops here.
            if (true != result) return;

            if (m_ExcelExporter == null)
            {
                // MainView is accessed dynamically to get its WindowManager, which the exporter is
                // built with.
                m_ExcelExporter = new ExcelExporterViewModel<inventoryCheckItemVO>(((dynamic)this.MainView).WindowManager);
            }

            // The exporter runs only if it accepts the file name and the callbacks. The sheet
            // layout comes from OnFillCustomData and the rows from OnFillDataList.
            if(m_ExcelExporter.BeginExportingToExcel(dlgSave.FileName, OnFillCustomData, OnFillDataList))
            {
                base.CurrentTaskStatus = LanguageResource.Exporting;
                m_ExcelExporter.Run(OnGetSourceData, 4, true);
                base.CurrentTaskStatus = LanguageResource.Completed;
            }
            
        }

        public void Close()
        {
            base.TryClose();
        }
        #endregion

        #region public properties

        public inventoryCheckVO InventoryCheck
        {
            get
            {
                return _InventoryCheck;
            }
            set
            {
                _InventoryCheck = value;
                NotifyOfPropertyChange(() => this.InventoryCheck);
            }
        }       

        public BindableCollection<inventoryCheckItemVO> ItemsList { get; protected set; }

        public int TotalPages
        {
            get
            {
                return _NumberPages;
            }
            protected set
            {
                _NumberPages = value;
                NotifyOfPropertyChange(() => this.TotalPages);
            }
        }

        /// <summary>
        /// The getter returns null while there are no pages, so the paging checks below fail.
        /// Setting the property to null stores 0.
        /// </summary>
        public int? CurrentPage
        {
            get
            {
                if (this.TotalPages < 1) return null;
                return _CurrentPage;
            }
            set
            {
                if (value != null)
                {
                    _CurrentPage = (int)value;
                }
                else _CurrentPage = 0;
                NotifyOfPropertyChange(() => this.CurrentPage);
               
            }
        }

        /// <summary>
        /// An empty page list is exposed as null. A list that was never built is also null.
        /// </summary>
        public BindableCollection<int> PageNumbersList
        {
            get
            {
                if (_PageNumbersList != null && _PageNumbersList.Count == 0) return null;
                return _PageNumbersList;
            }
            protected set
            {
                _PageNumbersList = value;
                NotifyOfPropertyChange(() => this.PageNumbersList);
            }
        }

        public long TotalItems 
        {
            get
            {
                return _TotalItems;
            }
            protected set
            {
                _TotalItems = value;
                NotifyOfPropertyChange(() => this.TotalItems);
            }
        }
        #endregion

        #region Paging zone
        public bool CanGoFirstPage
        {
            get
            {
                // The comparison is false when CurrentPage is null, so the command is disabled
                // before the count arrives and when there are no pages.
                if (!(this.CurrentPage > 1)) return false;
                return true;
            }

        }
        /// <summary>
        /// This does not check CanGoFirstPage; it always reloads page 1.
        /// </summary>
        public void GoFirstPage()
        {
            LoadPage(1);
        }

        public bool CanGoPreviousPage
        {
            get
            {
                if (!(this.CurrentPage > 1)) return false;
                return true;
            }

        }
        public void GoPreviousPage()
        {
            // The backing field is used for arithmetic because the property can be null.
            if (CanGoPreviousPage)
            {
                LoadPage(this._CurrentPage - 1);
            }
        }

        public bool CanGoNextPage
        {
            get
            {
                // The command is enabled only while a page exists after the current one. A null
                // CurrentPage disables it.
                if (!(this.CurrentPage < this.TotalPages)) return false;
                return true;
            }

        }
        public void GoNextPage()
        {
            if (CanGoNextPage)
            {
                LoadPage(this._CurrentPage + 1);
            }
        }

        public bool CanGoLastPage
        {
            get
            {
                if (!(this.CurrentPage < this.TotalPages)) return false;
                return true;
            }

        }
        /// <summary>
        /// This jumps to TotalPages without checking CanGoLastPage.
        /// </summary>
        public void GoLastPage()
        {
            LoadPage(this.TotalPages);
        }
        /// <summary>
        /// Reloads the page number typed into CurrentPage, but only when it lies between 1 and
        /// TotalPages.
        /// </summary>
        public void OpenCurrentPage()
        {
            if (this.CurrentPage == null || this.CurrentPage > this.TotalPages || this.CurrentPage < 1)
                return;
            LoadPage(this._CurrentPage);
        }

        /// <summary>
        /// Keyboard handler for the page box. Only the Enter key triggers the reload, and any other
        /// key or a null argument is ignored.
        /// </summary>
        public void OpenCurrentPage(KeyEventArgs key)
        {
            if (key == null) return;
            if (key.Key != Key.Return) return;
            
            OpenCurrentPage();

        }
        #endregion
    }

    /// <summary>
    /// Caliburn.Micro screen that declares no members of its own, so all of its behavior comes from
    /// Screen.
    /// </summary>
    public class ChangeInventoryStockViewModel : Screen
    {

    }
}
