/*
 * Backs a tabbed screen that lists master vouchers page by page, with filters for dates, code,
 * name, type and status. Search turns the filter fields into a criteria object held in
 * _voucherMasterSCO, GetPages asks the promotion service for a record count to build the page
 * list, and LoadVoucherList queues a background job that fetches the current page into
 * ListVoucherImport. The paging commands reuse the criteria from the last Search, so changed
 * filter fields take effect only when Search runs again. Edit opens the selected voucher in a
 * GenerateVoucherViewModel tab, and delete sends a request and then runs Search again.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.PromotionServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPromotionService;
using searchNumberVO = BriviRen.WSProxy.WcfPromotionService.searchNumberVO;
using searchTextVO = BriviRen.WSProxy.WcfPromotionService.searchTextVO;
using searchDateVO = BriviRen.WSProxy.WcfPromotionService.searchDateVO;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace MivoLix.Views
{
    public class DisplayMasterVoucherViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Created on the first LoadVoucherList call and reused afterwards, so later loads and
        /// busy-indicator resets are queued on the same dispatcher.
        /// </summary>
        private CALDAVIODispatcher mLoadDataDispatcher;
        private XmlDataProvider xmlProvider;
        
        /// <summary>
        /// Rebuilt by every Search and read by GetPages and every page load; it stays null until
        /// the constructor's first Search, so LoadVoucherList must not run before that.
        /// </summary>
        private voucherMasterSCO _voucherMasterSCO = null;

        private DateTime? validFrom;
        private DateTime? validTo;
        private string voucherCode;
        private string voucherName;
        private string voucherTypeSelected;
        private string statusSelected;

        private voucherMasterVO selectedVoucher;

        private bool canDelete;
        private BindableCollection<voucherMasterVO> listVoucherImport;
        private BindableCollection<typeVO> voucherTypeList;
        private BindableCollection<typeVO> statusList;

        
        private bool _comboboxLoad;
        /// <summary>
        /// Set only by GetPages from the record count; CanGoNext and CanGoLast compare PageSelected
        /// against it.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
        /// <summary>
        /// One-based page number sent as currentPage; GetPages sets it to 0 when the search matches
        /// no records.
        /// </summary>
        private int pageSelected = 1;
        private BindableCollection<int> _pageItemsList;

        /// <summary>
        /// Runs LoadVoucherList for whatever PageSelected holds at that moment, such as after the
        /// user picks a page in the combobox.
        /// </summary>
        public ICommand PagingCmd { get; set; }

        public DateTime? ValidFrom { get => validFrom;
            set
            {
                validFrom = value;
                NotifyOfPropertyChange(() => ValidFrom);
            }
        }
        public DateTime? ValidTo { get => validTo;
            set
            {
                validTo = value;
                NotifyOfPropertyChange(() => ValidTo);
            }
        }
        public string VoucherCode { get => voucherCode;
            set
            {
                voucherCode = value;
                NotifyOfPropertyChange(() => VoucherCode);
            }
        }
        public string VoucherName { get => voucherName;
            set
            {
                voucherName = value;
                NotifyOfPropertyChange(() => VoucherName);
            }
        }
        public string VoucherTypeSelected { get => voucherTypeSelected;
            set
            {
                voucherTypeSelected = value;
                NotifyOfPropertyChange(() => VoucherTypeSelected);
            }
        }
        public string StatusSelected { get => statusSelected;
            set
            {
                statusSelected = value;
                NotifyOfPropertyChange(() => StatusSelected);
            }
        }
        public voucherMasterVO SelectedVoucher { get => selectedVoucher;
            set
            {
                selectedVoucher = value;
                NotifyOfPropertyChange(() => SelectedVoucher);
                // Recomputed on every selection change, so CanDelete is true only while the
                // selected row's status equals the issued status constant.
                CanDelete = (SelectedVoucher != null && BriviRen.Framework.Constants.VOUCHER_STATUS_ISSUED == SelectedVoucher.status);
            }
        }
        public bool CanDelete { get => canDelete;
            set
            {
                canDelete = value;
                NotifyOfPropertyChange(() => CanDelete);
            }
        }
        public BindableCollection<voucherMasterVO> ListVoucherImport { get => listVoucherImport;
            set
            {
                listVoucherImport = value;
                NotifyOfPropertyChange(() => ListVoucherImport);
            }
        }
        public BindableCollection<typeVO> VoucherTypeList { get => voucherTypeList;
            set
            {
                voucherTypeList = value;
                NotifyOfPropertyChange(() => VoucherTypeList);
            }
        }
        public BindableCollection<typeVO> StatusList { get => statusList;
            set
            {
                statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        /// <summary>
        /// The list reloads even when the guard is false, which simply refreshes the current page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
                this.PageSelected = 1;
            LoadVoucherList();
        }

        public void GoPrevious()
        {
            if (this.CanGoPrevious)
                this.PageSelected--;
            LoadVoucherList();
        }

        public void GoNext()
        {
            if (this.CanGoNext)
                this.PageSelected++;
            LoadVoucherList();
        }

        public void GoLast()
        {
            if (this.CanGoLast)
                this.PageSelected = MAX_PAGE;
            LoadVoucherList();
        }

        public int PageSelected
        {
            get
            {
                return this.pageSelected;
            }
            set
            {
                this.pageSelected = value;
                // The four navigation guards are computed from this value, so each change must
                // notify them as well as the page itself.
                this.NotifyOfPropertyChange("PageSelected");
                this.NotifyOfPropertyChange(() => CanGoFirst);
                this.NotifyOfPropertyChange(() => CanGoPrevious);
                this.NotifyOfPropertyChange(() => CanGoNext);
                this.NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        public bool ComboboxLoad { get => _comboboxLoad;
            set
            {
                this._comboboxLoad = value;
                this.NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }
        public BindableCollection<int> PageItemsList { get => _pageItemsList;
            set
            {
                this._pageItemsList = value;
                this.NotifyOfPropertyChange(() => PageItemsList);
            }
        }
        public bool CanGoFirst
        {
            get
            {
               // The previous-page guard reuses this check, so both are false on page 1 and on
               // page 0.
               return PageSelected > 1;
            }
        }
        public bool CanGoPrevious
        {
            get
            {
                return CanGoFirst;
            }
        }

        public bool CanGoNext
        {
            // The PageSelected > 0 test keeps Next and Last disabled when there are no records,
            // where PageSelected is 0 even though MAX_PAGE comes out as 1.
            get { return PageSelected < MAX_PAGE && PageSelected > 0; }
        }

        public bool CanGoLast
        {
            get { return CanGoNext; }
        }
        /// <summary>
        /// Counts the records that match the current criteria and rebuilds the page list, so it
        /// depends on Search having filled _voucherMasterSCO.
        /// </summary>
        public void GetPages()
        {
            LogUtil.WriteLog("BEGIN GetPages", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                MAX_RECORDS = CALDAVIOUnityContainer.Current.GetInstance<IPromotionService>().CountVoucher(this._voucherMasterSCO);
                // Integer ceiling of records over page size: with a page size of 20, 41 records
                // give (40 / 20) + 1 = 3 pages and 40 records give (39 / 20) + 1 = 2, while 0
                // records give (-1 / 20) + 1 = 1, because C# division truncates toward zero.
                MAX_PAGE = (int)((MAX_RECORDS - 1) / BriviRen.Framework.Constants.MAX_RECORD) + 1;
                // A fresh list replaces the old one, so page numbers from an earlier search never
                // remain.
                PageItemsList = new BindableCollection<int>();

                if (MAX_RECORDS > 0)
                {
                    // Every new count starts again on the first page, which is why Search calls
                    // this before LoadVoucherList.
                    PageSelected = 1;
                    for (int i = 1; i <= MAX_PAGE; i++)
                    {
                        if (!PageItemsList.Contains(i))
                        {
                            PageItemsList.Add(i);
                        }
                    }
                    ComboboxLoad = true;
                }
                else
                {
                    // With no records the page becomes 0 and the combobox is disabled; the next
                    // load then requests page 0.
                    PageSelected = 0;
                    ComboboxLoad = false;
                }
                // MAX_PAGE is a plain field, so the Next and Last guards are re-notified after it
                // changes.
                this.NotifyOfPropertyChange(() => CanGoNext);
                this.NotifyOfPropertyChange(() => CanGoLast);
            }catch(System.ServiceModel.EndpointNotFoundException) {
                string serverError = LanguageResource.ServerDisconnect;
                string warning = LanguageResource.Warning;
                DialogHelper.ShowWarningMessage(serverError);
            }
            catch (Exception ex)
            {
                logWriter.Write("End get pages", "General", 2);
                // The exception is rethrown only when the "UI Policy" handling policy reports that
                // it should be.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
            LogUtil.WriteLog("END GetPages", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        public DisplayMasterVoucherViewModel()
        {
            LogUtil.WriteLog("BEGIN DisplayMasterVoucherViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            try
            {
                // The language resource supplies both the tab title and the server-disconnect text
                // used in the catch block.
                xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                this.DisplayName = LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ListMasterVoucher");
                VoucherTypeList = new BindableCollection<typeVO>();
                StatusList = new BindableCollection<typeVO>();
                // The type and status lists are filled before the first Search because Search maps
                // selected status names to codes through StatusList.
                LoadVoucherTypeList();
                LoadStatusList();
                ComboboxLoad = false;
                PagingCmd = new DelegateCommand(LoadVoucherList);
                ListVoucherImport = new BindableCollection<voucherMasterVO>();
                // The first Search runs with every filter empty, so the screen opens on page 1 of
                // all vouchers that are not flagged deleted.
                Search();
            }
            catch (Exception ex)
            {
                // A missing service endpoint only shows a warning; any other exception is logged
                // and passed to the "UI Policy" handling policy.
                if (ex is System.ServiceModel.EndpointNotFoundException)
                {
                    string serverError = LanguageDOM.GetLanguageInstance(xmlProvider).GetLanguageByTagName("ServerDisconnect");
                    DialogHelper.ShowWarningMessage(serverError);
                }
                else
                {
                    logWriter.Write(String.Format("Exception when display List Voucher, exception{0}", ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
            LogUtil.WriteLog("END DisplayMasterVoucherViewModel", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        private void LoadVoucherTypeList()
        {
            LogUtil.WriteLog("BEGIN LoadVoucherTypeList", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // A null result from the master data service leaves the type list empty instead of
            // failing.
            typeVO[] parameter = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.VOUCHER_TYPE);
            if (parameter != null)
            {
                VoucherTypeList.AddRange(parameter);
            }
            LogUtil.WriteLog("END LoadVoucherTypeList", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        private void LoadStatusList()
        {
            LogUtil.WriteLog("BEGIN LoadStatusList", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            typeVO[] parameter = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.VOUCHER_STATUS);
            if (parameter != null)
            {
                StatusList.AddRange(parameter);
            }
            LogUtil.WriteLog("END LoadStatusList", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        /// <summary>
        /// Only the filter fields are reset; the displayed list and the saved criteria stay as they
        /// are until Search runs again.
        /// </summary>
        public void Clear()
        {
            LogUtil.WriteLog("BEGIN Clear", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            ValidFrom = null;
            ValidTo = null;
            VoucherCode = string.Empty;
            VoucherName = string.Empty;
            VoucherTypeSelected = null;
            StatusSelected = null;
            LogUtil.WriteLog("END Clear", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }

        private void InitSearch()
        {
            LogUtil.WriteLog("BEGIN InitSearch", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // Each search starts from a new criteria object with empty sub-criteria, so Search can
            // assign their fields without null checks.
            this._voucherMasterSCO = new voucherMasterSCO();
            this._voucherMasterSCO.voucherCode = new searchTextVO();
            this._voucherMasterSCO.voucherName = new searchTextVO();
            this._voucherMasterSCO.status = new searchNumberVO();
            this._voucherMasterSCO.validFrom = new searchDateVO();
            this._voucherMasterSCO.validTo = new searchDateVO();

            // The Specified flag has to be set for the proxy to send the deleteFlag value, so the
            // search covers only vouchers that are not flagged deleted.
            this._voucherMasterSCO.deleteFlag = false;
            this._voucherMasterSCO.deleteFlagSpecified = true;
            this._voucherMasterSCO.currentPage = 1;
            // Each request asks for one page of this size, the same size GetPages uses to work out
            // the page count.
            this._voucherMasterSCO.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            LogUtil.WriteLog("END InitSearch", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        public void Search()
        {
            LogUtil.WriteLog("BEGIN Search", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            InitSearch();

            if (ValidFrom != null)
            {
                // The date filter is an exact match, and eqSpecified has to be set for the value
                // to be sent.
                this._voucherMasterSCO.validFrom.eq = (DateTime)ValidFrom;
                this._voucherMasterSCO.validFrom.eqSpecified = true;
            }
            if (ValidTo != null)
            {
                this._voucherMasterSCO.validTo.eq = (DateTime)ValidTo;
                this._voucherMasterSCO.validTo.eqSpecified = true;
            }

            // A null code leaves the filter unset; after Clear the code is an empty string, which
            // is still sent as the like value.
            if (this.VoucherCode != null)
            {
                this._voucherMasterSCO.voucherCode.like = this.VoucherCode;
            }

            if (this.VoucherName != null)
            {
                this._voucherMasterSCO.voucherName.like = this.VoucherName;
            }

            // StatusSelected holds status names separated by semicolons; each name is looked up in
            // StatusList and its code is parsed as a number, so "A;B" yields a two-element array,
            // and a name with no match leaves null at its index.
            if (this.StatusSelected != null&&this.StatusSelected!="")
            {
                string[] statusSelectedList = this.StatusSelected.Split(';');
                double?[] statusArray = new double?[statusSelectedList.Length];
                for (int i = 0; i < statusSelectedList.Length; i++)
                {
                    foreach (typeVO statusWS in this.StatusList)
                    {
                        if(statusSelectedList[i].Equals(statusWS.name))
                        {
                            statusArray[i] = double.Parse(statusWS.code);
                            break;
                        }
                    }
                }
                this._voucherMasterSCO.status.@in = statusArray;
            }

            // GetPages resets PageSelected to 1 or 0 before the load job reads it, so a new search
            // always shows its first page.
            GetPages();
            LoadVoucherList();
            LogUtil.WriteLog("END Search", LogCategory.General, System.Diagnostics.TraceEventType.Information);
        }
        public void LoadVoucherList()
        {
            LogUtil.WriteLog("BEGIN LoadVoucherList", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // The busy indicator is shown at once, before the job is queued, and the queued jobs
            // hide it again.
            IsBusy = Visibility.Visible;

            if (this.mLoadDataDispatcher == null)
            {
                this.mLoadDataDispatcher = new CALDAVIODispatcher(true);
            }

            this.mLoadDataDispatcher.AddJob(new JobWithoutParam(() =>
            {
                // The page number is read when the job runs, not when it is queued, so the latest
                // PageSelected is used.
                this._voucherMasterSCO.currentPage = PageSelected;
                ListVoucherImport.Clear();
                // Resolves the concrete PromotionService, while GetPages counts through
                // IPromotionService.
                voucherMasterVO[] arrayVoucherMasterVO = CALDAVIOUnityContainer.Current.GetInstance<PromotionService>().SearchVoucher(_voucherMasterSCO);
                // A null or empty result leaves the cleared list empty, which leads to the
                // not-found warning below.
                if (arrayVoucherMasterVO != null && arrayVoucherMasterVO.Length>0)
                {
                    ListVoucherImport.AddRange(arrayVoucherMasterVO);
                }

                // Showing the empty-result warning must go through the UI dispatcher because this
                // job body runs on the CALDAVIODispatcher, not the UI thread.
                if (ListVoucherImport.Count == 0)
                {
                    Action uiAction = delegate ()
                    {
                        DialogHelper.ShowWarningMessage(LanguageResource.DataNotFound);
                    };
                    this.UIDispatcher.BeginInvoke(uiAction);
                    IsBusy = Visibility.Hidden;
                }
                IsBusy = Visibility.Hidden;
                LogUtil.WriteLog("END LoadVoucherList", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            }
            ));
            // A second queued job clears the busy indicator again after the load job.
            this.mLoadDataDispatcher.AddJob(new JobWithoutParam(() =>
            {
                IsBusy = Visibility.Hidden;
            }));
        }

        public virtual void EditMasterVoucher()
        {
            // Passes a creator that builds a new GenerateVoucherViewModel for each edit.
            this.EditMasterVoucherAsync(() => new GenerateVoucherViewModel());
        }

       /// <summary>
       /// Does nothing when no voucher is selected; otherwise the creator's view model is given the
       /// selected voucher before it is activated.
       /// </summary>
       public virtual void EditMasterVoucherAsync(Func<GenerateVoucherViewModel> creator)
        {
            try
            {
                if (SelectedVoucher != null)
                {
                    // The local starts as null, so the creator runs and Construct is called on
                    // every edit, giving a new view model each time.
                    GenerateVoucherViewModel masterVoucherViewModel = null;
                    if (masterVoucherViewModel == null)
                    {
                        masterVoucherViewModel = creator();
                        masterVoucherViewModel.Construct(SelectedVoucher);
                    }

                    // The main view activates the edit view model, so it is shown next to this
                    // list.
                    this.MainView.ActivateItem(masterVoucherViewModel);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End edit Voucher", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        public void DeleteVoucherRequest()
        {
            logWriter.Write("Begin delete Voucher request", "Promotion", 2);
            try
            {
                // The confirmation dialog comes before the selection check, so answering Yes with
                // no row selected does nothing further.
                if (DialogHelper.ShowQuestionMessage(LanguageManager.GetResource(LanguageKeys.DELETE_PROMOTION_CONFIRM)) == MessageBoxResult.Yes)
                {
                    if (SelectedVoucher != null)
                    {
                        // The delete request is sent by voucher code, and Search then rebuilds the
                        // criteria from the current filter fields and returns to page 1.
                        CALDAVIOUnityContainer.Current.GetInstance<PromotionService>().DeleteVoucherRequest(SelectedVoucher.voucherCode);
                        Search();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete Voucher request", "Promotion", 2);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
    }
}
