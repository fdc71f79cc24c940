/*
 * A view model that lists one customer's purchase-history items page by page, from either a remote
 * customer service or a local sale service depending on isOnline. SearchPurchasingHistory rebuilds
 * the shared saleReceiptSCO criteria from the bound filter properties and starts a new search.
 * LoadingData then fills Result for the current page through the online or offline path. The
 * _isCountPage flag makes each path count the matching rows, and work out the page count, only on
 * the first load after the constructor or a new search. Export writes the rows in Result into an
 * Excel template on a background thread.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.Services.CustomerServices;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using searchDateVO = BriviRen.WSProxy.WcfCustomerService.searchDateVO;
using searchTextVO = BriviRen.WSProxy.WcfCustomerService.searchTextVO;

namespace MivoLix.Views.Customer.Model
{
    public class CustomerPurchasingHistoryModel : BaseListModel<purchasingHistoryItemVO>
    {
        ISSMCustomerService dataservice;
        BriviRen.Services.LocalService.ISaleLocalService saleService;
        /// <summary>
        /// Holds the operator value placed in the search criteria, one of -1, 0, 1 or 2. The
        /// default of 2 matches the operator the constructor puts in the first criteria object.
        /// </summary>
        int purchasingHistoryTotalType = 2;

        /// <summary>
        /// Chooses the data source in LoadingData, so it must be set before any load runs.
        /// </summary>
        public bool isOnline { get; set; }
        public CustomerPurchasingHistoryModel(bool flag, string code)
            : base(flag)
        {
            // The remote service comes from the container, while the local sale service below is
            // constructed directly. The customer code given here is the only criterion that
            // SearchPurchasingHistory carries over into each new criteria object.
            dataservice = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ISSMCustomerService>();
            historyPurchasingSearch = new saleReceiptSCO();
            historyPurchasingSearch.@operator = 2;
            historyPurchasingSearch.customerCode = code;
            historyPurchasingSearch.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            historyPurchasingSearch.deleteFlag = false;
            historyPurchasingSearch.deleteFlagSpecified = true;
            historyPurchasingSearch.currentPage = 1;
            historyPurchasingSearch.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            // Setting the flag makes the first load compute the number of pages before it fetches
            // a page.
            _isCountPage = true;

            saleService = new BriviRen.Services.LocalService.Impl.SaleLocalService();
            IsShowAlert = false;
        }

        private decimal? totalAmount;
        public decimal? TotalAmount
        {
            get { return totalAmount; }
            set
            {
                totalAmount = value;
                NotifyOfPropertyChange(() => TotalAmount);
            }
        }

        BindableCollection<categoryVO> associationList;
        public BindableCollection<categoryVO> AssociationList
        {
            get { return associationList; }
            set
            {
                associationList = value;
                NotifyOfPropertyChange(() => AssociationList);
            }
        }

        string selectedAssociation;
        public string SelectedAssociation
        {
            get { return selectedAssociation; }
            set
            {
                selectedAssociation = value;
                NotifyOfPropertyChange(() => SelectedAssociation);
            }
        }

        BindableCollection<inventoryVO> inventoryList;
        public BindableCollection<inventoryVO> InventoryList
        {
            get { return inventoryList; }
            set
            {
                inventoryList = value;
                NotifyOfPropertyChange(() => InventoryList);
            }
        }

        string selectedInventory;
        public string SelectedInventory
        {
            get { return selectedInventory; }
            set
            {
                selectedInventory = value;
                NotifyOfPropertyChange(() => SelectedInventory);
            }
        }

        string purchasingHistoryItemNo;
        public string PurchasingHistoryItemNo
        {
            get { return purchasingHistoryItemNo; }
            set
            {
                purchasingHistoryItemNo = value;
                NotifyOfPropertyChange(() => PurchasingHistoryItemNo);
            }
        }

        string purchasingHistoryItemName;
        public string PurchasingHistoryItemName
        {
            get { return purchasingHistoryItemName; }
            set
            {
                purchasingHistoryItemName = value;
                NotifyOfPropertyChange(() => PurchasingHistoryItemName);
            }
        }
        /// <summary>
        /// Maps between the stored operator and a zero-based value for the view. Stored 0, -1, 1
        /// and 2 appear as 0, 1, 2 and 3. For example, a view value of 1 stores -1. Any value
        /// outside 0 to 2, including the 3 that Clear sets, stores 2.
        /// </summary>
        public int PurchasingHistoryTotalType
        {
            get
            {
                int returnValue = 3;
                switch (this.purchasingHistoryTotalType)
                {
                    case 0:
                        returnValue = 0;
                        break;
                    case -1:
                        returnValue = 1;
                        break;
                    case 1:
                        returnValue = 2;
                        break;
                    default:
                        returnValue = 3;
                        break;
                }

                return returnValue;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        this.purchasingHistoryTotalType = 0;
                        break;
                    case 1:
                        this.purchasingHistoryTotalType = -1;
                        break;
                    case 2:
                        this.purchasingHistoryTotalType = 1;
                        break;
                    default:
                        this.purchasingHistoryTotalType = 2;
                        break;
                }

                NotifyOfPropertyChange(() => PurchasingHistoryTotalType);
            }
        }

        DateTime? selectedFromDate;
        public DateTime? SelectedFromDate
        {
            get { return selectedFromDate; }
            set
            {
                selectedFromDate = value;
                NotifyOfPropertyChange(() => SelectedFromDate);
            }
        }

        DateTime? selectedToDate;
        public DateTime? SelectedToDate
        {
            get { return selectedToDate; }
            set
            {
                selectedToDate = value;
                NotifyOfPropertyChange(() => SelectedToDate);
            }
        }

        /// <summary>
        /// Created in the constructor and replaced on every new search. Only currentPage changes
        /// between page loads, so all pages of one search share the same filters.
        /// </summary>
        private saleReceiptSCO historyPurchasingSearch;

        private purchasingHistoryVO customerHistory;

        public purchasingHistoryVO CustomerHistory
        {
            get { return customerHistory; }
            set
            {
                customerHistory = value;
                NotifyOfPropertyChange("CustomerHistory");
            }
        }

        /// <summary>
        /// True after the constructor or SearchPurchasingHistory, and cleared once a row count has
        /// been taken. Moving between pages of the same search therefore skips the count.
        /// </summary>
        bool _isCountPage;
        bool _canView;
        public bool CanView
        {
            get { return _canView; }
            set
            {
                _canView = value;
                NotifyOfPropertyChange(() => CanView);
            }
        }

        bool _canExport = false;
        public bool CanExport
        {
            get { return _canExport; }
            set { _canExport = value; NotifyOfPropertyChange(() => CanExport); }
        }

        /// <summary>
        /// Clears Result before loading, so a page load replaces the previous page instead of
        /// appending to it. Export is turned off when nothing came back. The busy indicator is
        /// hidden, and FinishingSearch is called, on both the normal path and the exception path.
        /// </summary>
        protected override void LoadingData()
        {
            IsBusy = Visibility.Visible;
            NotifyOfPropertyChange(() => IsBusy);
            try
            {
                Result.Clear();

                if (isOnline)
                    SearchPurchasingOnline();
                else
                    SearchPurchasingOffline();

                if (Result.Count == 0) CanExport = false;
                NotifyOfPropertyChange(() => Result);
                IsBusy = Visibility.Hidden;
                NotifyOfPropertyChange(() => IsBusy);
                FinishingSearch();
                IsShowAlert = false;
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception was thrown in LoadingData of CustomerEarningPointModel, exception =[{0}]", ex.Message), "General", 3);
                IsBusy = Visibility.Hidden;
                NotifyOfPropertyChange(() => IsBusy);
                // The exception goes to the "UI Policy" handler here and is not rethrown, whatever
                // that handler returns.
                ExceptionPolicy.HandleException(ex, "UI Policy");
                FinishingSearch();
                IsShowAlert = false;
            }
        }


        /// <summary>
        /// Fetches one page from the remote service. TotalAmount comes from each page's response,
        /// not from the count step.
        /// </summary>
        void SearchPurchasingOnline()
        {
            purchasingHistoryVO tempResult;

            if (_isCountPage)
            {
                long tempItemCount = this.dataservice.countPurchasingHistoryItem(this.historyPurchasingSearch);
                // The row count from the service drives the page count for the rest of this
                // search.
                CalculateNumOfPage(tempItemCount);


                this._isCountPage = false;
            }
            // Copying CurrentPage into the shared criteria is what selects which page the service
            // returns.
            this.historyPurchasingSearch.currentPage = this.CurrentPage;
            tempResult = this.dataservice.searchPurchasingHistoryItem(this.historyPurchasingSearch);
            if (tempResult.purchasingHistoryItemVOs != null)
            {
                this.Result.AddRange(tempResult.purchasingHistoryItemVOs);
                TotalAmount = tempResult.totalAmount;
            }
            else
            {
                // When the response carries no item list, the total is shown as 0 instead of
                // keeping the previous search's amount.
                decimal zeroAmount;
                zeroAmount = 0;
                TotalAmount = zeroAmount;
            }

        }

        /// <summary>
        /// Fetches one page from the local sale service. Unlike the online path, the total amount
        /// is summed once per search, together with the count, and is not refreshed for each page.
        /// </summary>
        void SearchPurchasingOffline()
        {
            try
            {
                if (_isCountPage)
                {
                    long tempCount = saleService.CountPurchasingHistory(this.historyPurchasingSearch);
                    CalculateNumOfPage(tempCount);

                    decimal _totalAmount = saleService.SumAmountPurchasingHistory(historyPurchasingSearch);
                    TotalAmount = _totalAmount;
                    this._isCountPage = false;
                }

                // A page is requested only when CurrentPage is positive and hasData is true, so a
                // search with no matching rows leaves Result empty.
                if (CurrentPage > 0 && hasData)
                {
                    this.historyPurchasingSearch.currentPage = this.CurrentPage;
                    List<purchasingHistoryItemVO> result = saleService.SearchPurchasingHistory(this.historyPurchasingSearch);
                    if (result != null)
                    {
                        this.Result.AddRange(result);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so LoadingData treats a local failure as
                // an empty page rather than an error.
                m_logWriter.Write(ex.Message, "General");
            }
        }

        /// <summary>
        /// Resets every filter bound to the view, but does not start a search.
        /// PurchasingHistoryTotalType = 3 stores operator 2, the same as the starting state.
        /// </summary>
        public void Clear()
        {
            SelectedFromDate = null;
            SelectedToDate = null;
            SelectedInventory = null;
            SelectedAssociation = null;
            PurchasingHistoryItemNo = null;
            PurchasingHistoryItemName = null;
            PurchasingHistoryTotalType = 3;
        }

        /// <summary>
        /// Builds a fresh criteria object rather than editing the old one, so filters cleared in
        /// the view cannot linger from an earlier search. Only the customer code survives. Paging
        /// restarts at page 1, and the count is taken again.
        /// </summary>
        public void SearchPurchasingHistory()
        {
            try
            {
                this.IsShowAlert = true;
                this._isCountPage = true;

                string tempCustomerCode = this.historyPurchasingSearch.customerCode;

                this.historyPurchasingSearch = new saleReceiptSCO();
                this.historyPurchasingSearch.customerCode = tempCustomerCode;
                this.historyPurchasingSearch.currentPage = 1;
                this.historyPurchasingSearch.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
                this.historyPurchasingSearch.@operator = 2;
                this.historyPurchasingSearch.deleteFlag = false;
                this.historyPurchasingSearch.deleteFlagSpecified = true;

                // A single date object carries both bounds. It is created only when at least one
                // date is chosen, so with no dates createdDate stays null.
                searchDateVO tempCreatedDate = null;

                if (SelectedFromDate.HasValue)
                {
                    if (tempCreatedDate == null)
                    {
                        tempCreatedDate = new searchDateVO();
                    }

                    tempCreatedDate.ge = SelectedFromDate.Value;
                    // Under the XmlSerializer convention for value-type members, the date is sent
                    // only when its Specified flag is true.
                    tempCreatedDate.geSpecified = true;
                }

                if (SelectedToDate.HasValue)
                {
                    if (tempCreatedDate == null)
                    {
                        tempCreatedDate = new searchDateVO();
                    }

                    tempCreatedDate.le = SelectedToDate.Value;
                    tempCreatedDate.leSpecified = true;
                }

                this.historyPurchasingSearch.createdDate = tempCreatedDate;

                // Only null is skipped here, so an empty item name or SKU from the view is still
                // placed in the criteria.
                if (this.purchasingHistoryItemName != null)
                {
                    this.historyPurchasingSearch.itemName = this.purchasingHistoryItemName;
                }

                if (this.purchasingHistoryItemNo != null)
                {
                    this.historyPurchasingSearch.sku = this.purchasingHistoryItemNo;
                }

                // Every value the PurchasingHistoryTotalType setter can store (-1, 0, 1 or 2)
                // passes this range check, so the operator always follows the stored type.
                if (purchasingHistoryTotalType > -2 && purchasingHistoryTotalType < 3)
                {
                    this.historyPurchasingSearch.@operator = this.purchasingHistoryTotalType;
                }

                if (!string.IsNullOrEmpty(SelectedInventory))
                {
                    // Semicolon-separated codes become an "in" list. For example, "K01;K02" gives
                    // ["K01","K02"], while a trailing semicolon, as in "K01;", adds an empty
                    // entry.
                    string[] invList = SelectedInventory.Split(new Char[] { ';' });
                    searchTextVO invSearch = new searchTextVO();
                    invSearch.@in = invList;
                    this.historyPurchasingSearch.counterCode = invSearch;
                }

                if (!string.IsNullOrEmpty(SelectedAssociation))
                {
                    // Association codes use the same semicolon format as inventory codes, but they
                    // go into associationCode.
                    string[] invList = SelectedAssociation.Split(new Char[] { ';' });
                    searchTextVO invSearch = new searchTextVO();
                    invSearch.@in = invList;
                    this.historyPurchasingSearch.associationCode = invSearch;
                }

                Search(true);
            }
            catch (Exception ex)
            {
                m_logWriter.Write(string.Format("Exception when search purchasing history, exception{0}", ex.ToString()), "General", 1);
                // The exception is rethrown only when the "UI Policy" handler asks for it.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    throw;
            }

        }

        /// <summary>
        /// Asks for a target .xlsx path. If one is chosen, the busy indicator is shown and the
        /// workbook is written on a new thread, so the UI stays responsive. The thread receives the
        /// live Result collection, not a copy. The catch below covers only the dialog and the
        /// thread start, because errors raised inside the thread are handled in DoGetDataToExport.
        /// </summary>
        public void Export()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xlsx";
                dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? result = DialogHelper.ShowSaveFileDialog(dlg);
                MivoLix.App._fpreset();
                if (result == true)
                {
                    IsBusy = Visibility.Visible;
                    Thread threadGetProduct = new Thread(() =>
                    {
                        DoGetDataToExport(dlg, this.Result);
                    });
                    threadGetProduct.Start();
                }
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }

        /// <summary>
        /// Shows the no-data message when a search finishes with an empty Result.
        /// </summary>
        protected override void OnSearchFinished()
        {
            if (this.Result.Count() == 0)
            {
                DialogHelper.ShowInformationMessage(LanguageResource.MSG_DAT_001);
            }
        }

        /// <summary>
        /// Loads the template from FormatFiles under the current working directory and fills the
        /// first worksheet. Data starts at row 2, leaving row 1 to the template. Each item takes
        /// one row across columns A to J, and the row counter moves down by one per item. For
        /// example, the third item lands in row 4.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg, BindableCollection<purchasingHistoryItemVO> items)
        {
            try
            {
                DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                workbook.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportPurchasingHistory.xlsx");
                int teml = 2;

                foreach (var item in items)
                {
                    workbook.Worksheets[0].Cells["A" + teml].SetValue(item.createDate);
                    workbook.Worksheets[0].Cells["B" + teml].SetValue(item.receiptNumber);
                    workbook.Worksheets[0].Cells["C" + teml].SetValue(item.sku);
                    workbook.Worksheets[0].Cells["D" + teml].SetValue(item.itemName);
                    workbook.Worksheets[0].Cells["E" + teml].SetValue(item.quantity);
                    workbook.Worksheets[0].Cells["F" + teml].SetValue(item.salePriceVnd);
                    // The three-part format shows positives with thousands separators, negatives
                    // with a leading minus, and zero as a dash. For example, 1234567 shows as
                    // "1,234,567" and 0 shows as "-".
                    workbook.Worksheets[0].Cells["F" + teml].NumberFormat = "#,##0;-#,##0;-";
                    workbook.Worksheets[0].Cells["G" + teml].SetValue(item.total);
                    workbook.Worksheets[0].Cells["G" + teml].NumberFormat = "#,##0;-#,##0;-";
                    workbook.Worksheets[0].Cells["H" + teml].SetValue(item.realAmount);
                    workbook.Worksheets[0].Cells["H" + teml].NumberFormat = "#,##0;-#,##0;-";
                    workbook.Worksheets[0].Cells["I" + teml].SetValue(item.store);
                    workbook.Worksheets[0].Cells["J" + teml].SetValue(item.saleman);
                    teml++;
                }
                // The file is saved to the path chosen in the dialog. The busy indicator is hidden
                // on both success and failure.
                workbook.SaveDocument(save_dlg.FileName);
                IsBusy = Visibility.Collapsed;
                DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }
    }
}
