/*
 * Backs a tab that shows and edits the dated price rules of one price code and saves them through
 * the catalog service. Construction runs Init, which builds an empty editing rule, the commands
 * and an empty rule list; GetPriceRulesList then queues a job that reloads the rules, shifts their
 * dates to client time and checks those starting today or later. The user fills TmpPriceRule and
 * SelectedDate, and AddPriceRule either appends it as a checked row or reprices a rule already on
 * that day. Save or SaveNew sends every checked rule to AddPrice or UpdatePrice. CanSave and
 * CanSaveNew are the Caliburn.Micro guards for the Save and SaveNew actions; they follow the
 * list's count. A separate list of PriceRange rows backs a grid with add, delete and toggle, and
 * SearchCriteria is a plain holder of search strings.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Caliburn.Micro;

using DevExpress.Spreadsheet.Export;
using DevExpress.XtraSpreadsheet;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

using BriviRen.Framework;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;

using MivoLix.ViewModels;
using MivoLix.Views.Common;

#endregion

namespace MivoLix.Views
{
    public class DisplayPriceCodeViewModel : MDITabViewBase<ICatalogService>
    {
        #region Private Fields
        private bool _isEnable;
        /// <summary>
        /// Rule count taken by GetPages; MAX_PAGE is derived from it there.
        /// </summary>
        private long MAX_RECORDS;
        private priceVO _selectedPriceCode;
        private SelectableObject<priceVO> _selectedPriceRule;
        private PriceRuleVO _tmpPriceRule;
        private List<int> _pageItemsList;
        private typeVO[] _statusList;
        private typeVO _selectedStatus;
        private string _status;
        private DateTime? _selectedDate;
        private SelectableObjectList<priceVO> _priceVOList;
        /// <summary>
        /// Starts at page 1, matching the first entry GetPages puts in PageItemsList.
        /// </summary>
        private int pageSelected = 1;
        private int MAX_PAGE = 1;
        /// <summary>
        /// Outcome of the last SavePrice run, read by Save and SaveNew right after the call.
        /// </summary>
        private bool _success;
        #endregion Private Fields
        #region Public Properties

        public bool CanViewList { get; set; }

        public typeVO SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }

        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                NotifyOfPropertyChange(() => IsEnable);
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyOfPropertyChange(() => Status);
            }
        }

        public DateTime? SelectedDate
        {
            get { return _selectedDate; }
            // Also copies a non-null date into TmpPriceRule.startDate, so TmpPriceRule must
            // already exist when a date is assigned; Init, RefreshPriceRule and AddPriceRule
            // create the rule before setting the date.
            set
            {
                _selectedDate = value;
                NotifyOfPropertyChange(() => SelectedDate);
                if(SelectedDate.HasValue)
                {
                    TmpPriceRule.startDate = SelectedDate.Value;
                }
            }
        }

        public string KeyWordString { get; set; }
        public string KeyFactoryWord { get; set; }

        public priceVO SelectedPriceCode
        {
            get { return _selectedPriceCode; }
            set
            {
                _selectedPriceCode = value;
                NotifyOfPropertyChange("SelectedPriceCode");
                // The Save and SaveNew guards are re-raised so bound buttons re-check CanSave
                // after the code changes.
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSaveNew);
                var rs = Application.Current.Resources["Language"] as XmlDataProvider;
            }
        }


        public SelectableObjectList<priceVO> PriceRulesList
        {
            get { return _priceVOList; }
            set
            {
                _priceVOList = value;
                NotifyOfPropertyChange("PriceRulesList");
                // Each newly assigned list gets the handler, so count changes on the current list
                // refresh the save guards.
                this.PriceRulesList.CollectionChanged += CheckPriceRuleList;
            }
        }

        /// <summary>
        /// Raises the guards only while the list is non-empty; a change that empties the list
        /// raises nothing, which is why DeletePriceRule raises them itself.
        /// </summary>
        void  CheckPriceRuleList(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if(this.PriceRulesList.Count > 0)
            {
                NotifyOfPropertyChange(()=> this.CanSave);
                NotifyOfPropertyChange(()=> this.CanSaveNew);
            }
        }

        public SelectableObject<priceVO> SelectedPriceRule
        {
            get { return _selectedPriceRule; }
            set
            {
                _selectedPriceRule = value;
                NotifyOfPropertyChange("SelectedPriceRule");
            }
        }

        public PriceRuleVO TmpPriceRule
        {
            get { return _tmpPriceRule; }
            set
            {
                _tmpPriceRule = value;
                NotifyOfPropertyChange("TmpPriceRule");
            }
        }


        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;

                NotifyOfPropertyChange("PageSelected");
            }
        }

        public List<int> PageItemsList
        {
            get { return _pageItemsList; }
            set
            {
                _pageItemsList = value;
                NotifyOfPropertyChange("PageItemsList");
            }
        }

        public ICommand SearchCmd { get; set; }
        public ICommand SearchFactoryCmd { get; set; }
        public ICommand PagingCmd { get; set; }

        public typeVO[] StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }

        public bool CanRefreshPriceRule
        {
            get
            {
                return TmpPriceRule != null;
            }
        }

        public bool CanAddPriceRule
        {
            get
            {
                // True when an editing rule exists and the list holds no entry equal to it wrapped
                // as unselected; the result depends on how SelectableObject defines equality.
                return CanRefreshPriceRule && !(PriceRulesList.Contains(new SelectableObject<priceVO>(TmpPriceRule, false)));
            }
        }

        public bool CanSave
        {
            get
            {
                // Saving is enabled once at least one rule is listed, whether loaded or added;
                // PriceRulesList must be non-null, which Init ensures.
                return this.PriceRulesList.Count > 0;
            }
        }

        public bool CanSaveNew
        {
            get
            {
                return CanSave;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Loads rules for the blank priceVO that Init creates, then seeds four empty price range
        /// rows for the grid.
        /// </summary>
        public DisplayPriceCodeViewModel()
            : base()
        {
            Init();
            GetPriceRulesList();

            _priceRangeList = new SelectableObjectListT<PriceRange>();
            PriceRange[] priceRangeArr = new PriceRange[4];

            for (int i = 0; i < 4; i++)
            {
                priceRangeArr[i] = new PriceRange();
            }

            PriceRangeList.AddRange(priceRangeArr);
        }

        /// <summary>
        /// Init runs first and builds a blank code, which priceCode then replaces before
        /// GetPriceRulesList queues the load, so the load uses priceCode's priceId. The price range
        /// list starts empty here.
        /// </summary>
        public DisplayPriceCodeViewModel(priceVO priceCode)
            : base()
        {
            Init();
            SelectedPriceCode = priceCode;
            GetPriceRulesList();

            _priceRangeList = new SelectableObjectListT<PriceRange>();
        }

        public void Init()
        {
            logWriter.Write("Begin init", "General", 2);
            try
            {
                // Authorization is checked only when a security service is present; otherwise
                // CanViewList stays false.
                if (securityService != null)
                    CanViewList = securityService.Authorize(ListOperationName_New.V_Price_L);

                var rs = Application.Current.Resources["Language"] as XmlDataProvider;

                DisplayName = LanguageDOM.GetLanguageInstance(rs).GetLanguageByTagName("PriceCode");
                this.IconLogo = "../../../images/NavigatorIcon/NewIcon/price_code.png";

                IsEnable = true;
                // The editing rule is created before SelectedDate is set below, because that
                // setter writes into it.
                TmpPriceRule = new PriceRuleVO();
                TmpPriceRule.startDate = DateTime.Now;
                // SelectedPriceCode is still null at this point in both constructors, so a blank
                // code is always made here; the priceCode constructor overwrites it afterwards.
                if (SelectedPriceCode == null)
                    SelectedPriceCode = new priceVO();

                SelectedDate = DateTime.Now;
                SearchCmd = new DelegateCommand(SearchPriceByCode);
                PagingCmd = new DelegateCommand(GetPriceRulesList);
                // An empty list lets CanSave and CanAddPriceRule be evaluated before the queued
                // load replaces it.
                PriceRulesList = new SelectableObjectList<priceVO>();
            }
            catch (Exception exs)
            {
                this.logWriter.Write("Don't access right in add price code", "General", 2);

                // The "UI Policy" exception policy decides whether to rethrow; when it returns
                // false, the error is swallowed and Init carries on to its end log.
                if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                    throw;
            }
            this.logWriter.Write("End init", "General", 2);
        }

        public void GetPages(priceSCO searchPrice)
        {
            logWriter.Write("Begin get pages", "General", 2);
            try
            {
                MAX_RECORDS = this.PriceRulesList.Count;
                // This is the integer ceiling of the count over Constants.MAX_RECORD. If
                // MAX_RECORD were 20, 45 rules give 44/20+1 = 3 pages and 40 give 39/20+1 = 2.
                // Zero rules give (-1)/20+1 = 1, since integer division truncates toward zero.
                MAX_PAGE = (int)(MAX_RECORDS - 1) / BriviRen.Framework.Constants.MAX_RECORD + 1;

                // Page numbers run from 1 to MAX_PAGE, so the list always has at least one entry.
                PageItemsList = new List<int>();
                for (int i = 1; i <= MAX_PAGE; i++)
                {
                    PageItemsList.Add(i);
                }
            }
            catch (Exception exs)
            {
                this.logWriter.Write("End get pages", "General", 2);

                if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                    throw;
            }
        }

        public void GetPriceRulesList()
        {
            logWriter.Write("Begin get PriceRulesList", "General", 2);

            // The load runs as a job on CALDAVIODispatcher, so the constructor returns before the rules
            // arrive. The list is replaced first, which means the grid shows it empty until the
            // rules are added.
            new CALDAVIODispatcher(true).AddJob(() =>
            {
                try
                {
                    PriceRulesList = new SelectableObjectList<priceVO>();

                    // Status types are fetched again on every call, including each Paging call.
                    StatusList = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.STATUS);

                    // Fetches by the code's priceId, so SelectedPriceCode must be non-null when
                    // the job runs.
                    var newPrice = dataService.GetPriceRuleByPriceId(SelectedPriceCode.priceId);
                    if (newPrice != null)
                    {
                        foreach(var p in newPrice)
                        {
                            // Start and update dates are shifted from server to client time before
                            // display, so the date checks below compare client times.
                            p.startDate = ConvertDateTime.ConvertServerClientTimeDiff(p.startDate);
                            p.updateDate = ConvertDateTime.ConvertServerClientTimeDiff(p.updateDate);
                        }
                        PriceRulesList.AddRange(newPrice);
                    }

                    foreach (SelectableObject<priceVO> dd in PriceRulesList)
                    {
                        // A rule counts as current when its start falls on today or a later day;
                        // CheckCurrentPriceRulebyDate adds no further condition. A rule starting
                        // earlier today is checked, one from yesterday is not, and only checked
                        // rules are sent by SavePrice.
                        bool isCurrent = (IsEqualDate(dd.Item.startDate, DateTime.Now) || dd.Item.startDate > DateTime.Now)
                                         && CheckCurrentPriceRulebyDate(dd, dd.Item.startDate);
                        dd.Selected = isCurrent;
                        // The change is raised through the view model's UIDispatcher rather than
                        // the job's own thread.
                        dd.NotifySelectedChanged(UIDispatcher);
                    }
                }
                catch (Exception exs)
                {
                    this.logWriter.Write("End get PriceRulesList", "General", 2);

                    if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                        throw;
                }
            }
            );

        }

        /// <summary>
        /// Compares the calendar day only and ignores the time and Kind, so 08:00 and 23:59 on the
        /// same day count as equal.
        /// </summary>
        private Boolean IsEqualDate(DateTime date_1, DateTime date_2)
        {
            return (date_1.Day == date_2.Day
                    && date_1.Month == date_2.Month
                    && date_1.Year == date_2.Year);
        }

        public void OnSelectedPriceRule()
        {
            logWriter.Write("Begin click on selected priceRule", "General", 2);
            try
            {
                // Only rules starting today or later are copied into the editor; past ones leave
                // TmpPriceRule untouched. A null SelectedPriceRule throws here and goes to the
                // catch.
                if (IsEqualDate(this.SelectedPriceRule.Item.startDate, DateTime.Now) || this.SelectedPriceRule.Item.startDate > DateTime.Now)
                {
                    if (CheckCurrentPriceRulebyDate(this.SelectedPriceRule, this.SelectedPriceRule.Item.startDate))
                    {
                        TmpPriceRule = new PriceRuleVO(SelectedPriceRule);
                        // Setting SelectedDate also writes this same start date back into the new
                        // TmpPriceRule.
                        SelectedDate = TmpPriceRule.startDate;
                    }
                }
            }
            catch (Exception exs)
            {
                this.logWriter.Write("End click on selected priceRule", "General", 2);

                if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Reloads the full rule list from the service; option does not change what is loaded.
        /// </summary>
        public void Paging(string option)
        {
            logWriter.Write("Begin paging", "General", 2);

            this.GetPriceRulesList();
            logWriter.Write("End paging", "General", 2);
        }

        public void PagingProcess()
        {
            logWriter.Write("Begin paging when user enter into combobox", "General", 2);
            try
            {
                // The try covers only queuing the job; errors inside the job are handled by
                // GetPriceRulesList's own catch.
                this.GetPriceRulesList();
            }
            catch (Exception exs)
            {
                this.logWriter.Write("Begin paging when user enter into combobox", "General", 2);

                if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                    throw;
            }
        }

        public void Save()
        {
            // The tab closes only when SavePrice set _success.
            SavePrice();

            if (_success)
                TryClose();
        }

        public void SaveNew()
        {
            SavePrice();

            // Keeps the tab open and gives the user a fresh editing rule after a successful save.
            if (_success)
                TmpPriceRule = new PriceRuleVO();
        }

        private void SavePrice()
        {
            logWriter.Write("Begin save Price", "General", 2);

            try
            {
                SelectableObjectList<priceVO> limitsVoList = new SelectableObjectList<priceVO>();

                foreach (SelectableObject<priceVO> p in PriceRulesList)
                {
                    // Every rule gets its start date flagged as specified so the proxy serializes
                    // it, though only checked rules are sent below.
                    p.Item.startDateSpecified = true;
                    limitsVoList.Add(p);
                }

                SelectedPriceCode.priceIdSpecified = true;
                // Rules dated today or later (the selected ones) are saved: a rule added here has no
                // id yet and is added for the code's SKU, keeping the id it is given, a loaded one is
                // updated. Older rules are left as they are.
                foreach (SelectableObject<priceVO> p in limitsVoList.Where(x => x.Selected))
                {
                    p.Item.priceSpecified = true;
                    if (p.Item.priceId == 0)
                    {
                        p.Item.sku = SelectedPriceCode.sku;
                        p.Item.upc = SelectedPriceCode.upc;
                        // The returned priceId is written back into the row, so saving again
                        // updates this rule instead of adding it twice.
                        p.Item.priceId = dataService.AddPrice(p.Item).priceId;
                    }
                    else
                    {
                        p.Item.priceIdSpecified = true;
                        dataService.UpdatePrice(p.Item);
                    }
                }
                // Success is reported only after every checked rule went through. Each rule is a
                // separate service call, so a failure part way leaves earlier rules saved and
                // later ones not.
                CurrentTaskStatus = LanguageResource.MsgDataSavedSuccess;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);
                _success = true;
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                String serverDisconnect = LanguageResource.ServerDisconnect;
                String warning = LanguageResource.Warning;

                // A lost connection shows only a warning, and _success keeps the value from the
                // previous save.
                DialogHelper.ShowWarningMessage(serverDisconnect);
            }
            catch (Exception exs)
            {
                CurrentTaskStatus = LanguageResource.Failed;
                DialogHelper.ShowInformationMessage(CurrentTaskStatus);

                this.logWriter.Write("End save Price", "General", 2);

                if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                    throw;

                // _success becomes false only when the policy does not rethrow.
                _success = false;
            }
        }

        public void Close()
        {
            TryClose();
        }

        public void RefreshPriceRule()
        {
            if (!CanRefreshPriceRule)
            {
                return;
            }

            // The new rule is created before SelectedDate is reset, so today's date is written
            // into it.
            TmpPriceRule = new PriceRuleVO();
            SelectedDate = DateTime.Now;
        }

        private Boolean CheckCurrentPriceRulebyDate(SelectableObject<priceVO> tmp, DateTime date)
        {
            // Always returns true, so every current-rule check in this class rests on the date
            // test alone.
            return true;
        }

        /// <summary>
        /// Scans from the end and returns the highest index whose start falls on date's calendar
        /// day, or -1 if none does. With rules on days A, B, A, a date on day A gives 2. Index 0 is
        /// read before the loop, so the list must be non-empty; PriceRuleStartDate checks that.
        /// </summary>
        private int CheckMaxPriceRulebyDate(DateTime date)
        {
            int i = this.PriceRulesList.Count - 1;
            int result = -1;
            SelectableObject<priceVO> priceRule = new SelectableObject<priceVO>(this.PriceRulesList[0].Item, false);

            while (i > -1)
            {
                priceRule = this.PriceRulesList[i];

                if (IsEqualDate(priceRule.Item.startDate, date))
                {
                    result = i;
                    break;
                }
                i--;
            }

            return result;
        }

        /// <summary>
        /// Returns true after repricing an existing rule on the editor's start day, which tells
        /// AddPriceRule not to add a second rule for that day. Returns false when the list is empty
        /// or no rule shares that day.
        /// </summary>
        private Boolean PriceRuleStartDate()
        {
            if (this.PriceRulesList.Count == 0)
            {
                return false;
            }

            int value = CheckMaxPriceRulebyDate(TmpPriceRule.startDate);
            if (value > -1)
            {
                this.PriceRulesList[value].Item.price = TmpPriceRule.price;
                return true;
            }

            return false;
        }

        public void AddPriceRule()
        {
            // The self-assignment re-raises the TmpPriceRule change notification while _getError
            // is true; _hasError is read after the flag is cleared.
            TmpPriceRule._getError = true;
            TmpPriceRule = TmpPriceRule;
            TmpPriceRule._getError = false;
            // If a same-day rule exists, it is repriced instead, and the editor keeps its values.
            if (TmpPriceRule._hasError == false && PriceRuleStartDate() == false)
            {
                if (SelectedPriceCode != null)
                {
                    TmpPriceRule.priceId = SelectedPriceCode.priceId;
                }

                // The start date comes from SelectedDate and falls back to now when the picker is
                // cleared.
                if (SelectedDate.HasValue)
                {
                    TmpPriceRule.startDate = SelectedDate.Value;
                }
                else
                {
                    TmpPriceRule.startDate = DateTime.Now;
                }
                // The row is added checked so SavePrice sends it; the collection change also
                // refreshes the save guards.
                this.PriceRulesList.Add(new SelectableObject<priceVO>(TmpPriceRule.GetParent(), true));

                // A fresh editor is made before SelectedDate is reset, because the setter writes
                // into it.
                TmpPriceRule = new PriceRuleVO();

                SelectedDate = DateTime.Now;
            }
            // Cleared whatever the outcome, so the next attempt starts without an error flag.
            TmpPriceRule._hasError = false;
        }

        public void DeletePriceRule()
        {
            logWriter.Write("Begin delete Pricerule", "General", 2);

            // DateTime.Today is midnight, so any rule starting today or later can be removed. The
            // rule is only taken out of the list; nothing is sent to the service here.
            if (SelectedPriceRule != null && DateTime.Today <= SelectedPriceRule.Item.startDate)
            {

                string message = LanguageResource.DeleteItemMessage;
                string caption = LanguageResource.ConfirmMessage;

                if (BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowMessage(message, caption, MessageBoxButton.YesNo,
                                MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    try
                    {
                        this.PriceRulesList.Remove(SelectedPriceRule);
                        // The guards are raised here because CheckPriceRuleList skips them once
                        // the list becomes empty.
                        NotifyOfPropertyChange(() => PriceRulesList);
                        NotifyOfPropertyChange(() => CanSave);
                        NotifyOfPropertyChange(() => CanSaveNew);
                    }
                    catch (Exception exs)
                    {
                        this.logWriter.Write("End delete Pricerule", "General", 2);

                        if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                            throw;
                    }
                }
            }
        }

        private void SearchPriceByCode()
        {
            logWriter.Write("Begin search price by Code", "General", 2);

            try
            {
                // MainView is called late-bound, so a missing member fails only at run time and
                // lands in the catch. An open list tab is reused: it is given the keywords and its
                // search is run again. Otherwise a new tab gets the keywords through its
                // constructor. Either way, the tab is then activated.
                DisplayPriceCodeListViewModel priceBrowse = ((dynamic)MainView).GetMDIView<DisplayPriceCodeListViewModel>();
                if (priceBrowse == null)
                {
                    priceBrowse = new DisplayPriceCodeListViewModel(KeyWordString, KeyFactoryWord);
                }
                else
                {
                    priceBrowse.KeyWordString = KeyWordString;

                    priceBrowse.KeyFactoryWord = KeyFactoryWord;
                    priceBrowse.SearchPriceByCode();
                }
                ((dynamic)MainView).ActivateItem(priceBrowse);
            }
            catch (Exception exs)
            {
                this.logWriter.Write("End search price by Code", "General", 2);

                if (ExceptionPolicy.HandleException(exs, "UI Policy"))
                    throw;
            }
        }

        #region Functions for GridGroupLow
        private SelectableObjectListT<PriceRange> _priceRangeList;

        public SelectableObjectListT<PriceRange> PriceRangeList
        {
            get { return _priceRangeList; }
            set
            {
                _priceRangeList = value;
                NotifyOfPropertyChange(() => PriceRangeList);
            }
        }

        public void AddRowPriceRange()
        {
            PriceRange priceRange = new PriceRange();
            // Appends one blank row by passing it to AddRange as a one-item list.
            PriceRangeList.AddRange(new SelectableObjectListT<PriceRange>(new PriceRange[] { priceRange }));
        }

        public void DeleteRowPriceRange()
        {
            // The query is deferred, so the checked rows are found while RemoveRange enumerates
            // it.
            var priceRanges = from priceRange in PriceRangeList
                              where priceRange.Selected
                              select priceRange;

            PriceRangeList.RemoveRange(priceRanges);
        }

        public void CheckUncheckItem(SelectableObjectT<PriceRange> item)
        {
            item.Selected = !item.Selected;
            // Raises the change on the calling thread's dispatcher, unlike the loaded rules, which
            // use UIDispatcher.
            item.NotifySelectedChanged(System.Windows.Threading.Dispatcher.CurrentDispatcher);
        }

        #endregion
    }

    /// <summary>
    /// Plain holder of search strings; its auto-properties raise no change notifications even
    /// though it derives from PropertyChangedBase.
    /// </summary>
    public class SearchCriteria : PropertyChangedBase
    {
        public string Type
        {
            get;
            set;
        }

        public string CustomerID
        {
            get;
            set;
        }

        public string CustomerName
        {
            get;
            set;
        }

        public string CustomerPhone
        {
            get;
            set;
        }

        public string ReceiptNo
        {
            get;
            set;
        }

        public string StatusID
        {
            get;
            set;
        }

        public SearchCriteria()
        { }
    }
}
