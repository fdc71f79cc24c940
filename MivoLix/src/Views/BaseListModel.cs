/*
 * Abstract list view model that runs a subclass's LoadingData either directly or as a job on a
 * CALDAVIODispatcher, and exposes the results as a bindable collection with selection, keyboard
 * navigation and paging. The subclass fills Result, then calls CalculateNumOfPage with the total
 * record count and FinishingSearch to select the first row. Paging commands change CurrentPage and
 * reload through OpenCurrentPage. CurrentPage only accepts values within the page count that
 * CalculateNumOfPage last computed, so page counting has to happen before page navigation has any
 * effect. IsBusy and Idle are kept as opposites for the view to bind to.
 */
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Linq;
using BriviRen.Framework;
using System.Windows.Input;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace MivoLix.Views
{
    /// <summary>
    /// Basic view model for search operation
    /// </summary>
    public abstract class BaseListModel<T> : BriviRen.ServicesInterface.MDITab.MDITabViewBase
    {
        #region "DECLARATION"
        public event BaseListModel<T>.SearchFinishedHandler SearchFinished;
        public delegate void SearchFinishedHandler(object sender, bool p_bolIsEmpty);
        public event BaseListModel<T>.ItemSelectedHandler ItemSelected;
        /// <summary>
        /// The flag is passed by reference so that a handler can set it, and the raiser can read it
        /// back after the call.
        /// </summary>
        public delegate void ItemSelectedHandler(object sender, string p_strCode, ref bool p_bolCloseMe);

        protected CALDAVIODispatcher m_Dispatcher = new CALDAVIODispatcher(true);
        /// <summary>
        /// Resolved from the Enterprise Library container by the field initializer, once for each
        /// instance.
        /// </summary>
        protected Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter>();
        #endregion

        #region "Properties"

        private int _selectedIndex;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Only CanAddExpireDate is notified here, so callers that change the index raise
                // the SelectedIndex notification themselves, as MoveDown, MoveUp and
                // FinishingSearch do.
                _selectedIndex = value;
                NotifyOfPropertyChange(() => this.CanAddExpireDate);
            }
        }

        private T _selectedItem;

        public T SelectedItem
        {
            get { return _selectedItem; }
            set { _selectedItem = value; NotifyOfPropertyChange(() => this.SelectedItem); }
        }

        public string SearchText
        {
            get;
            set;
        }

        public BindableCollection<T> Result
        {
            get;
            protected set;
        }

        public bool Idle
        {
            get;
            set;
        }

        public bool HasData
        {
            get;
            set;
        }

        private System.Windows.Visibility _IsBusy=System.Windows.Visibility.Collapsed;

        public System.Windows.Visibility IsBusy
        {
            get { return _IsBusy; }
            set {
                _IsBusy = value;
                // Only Visible counts as busy: Collapsed or Hidden both set Idle to true, so Idle
                // is always the opposite of a Visible IsBusy.
                if (value==System.Windows.Visibility.Visible)
                {
                    this.Idle = false;
                }
                else
                {
                    this.Idle = true;
                }
                NotifyOfPropertyChange(() => this.IsBusy);
                NotifyOfPropertyChange(() => this.Idle);
                 
            }
        }

        #endregion



        #region
        /// <summary>
        /// Page size used by CalculateNumOfPage. It is static and writable, so changing it affects
        /// every instance of the same closed generic type.
        /// </summary>
        protected static int MAX_RECORD = 100;                
        #endregion

        public BaseListModel(bool p_bolLoadData)
        {
            Result = new BindableCollection<T>();
            // Keeps HasData in step with the collection, including changes made by Clear and Add
            // in subclasses.
            Result.CollectionChanged += Result_CollectionChanged;

            if (p_bolLoadData)
            {
                // Marks the view busy before queuing the initial load, so the view shows the busy
                // state at once.
                IsBusy = System.Windows.Visibility.Visible;
                m_Dispatcher.AddJob(new JobWithoutParam(this.LoadingData));
            }
            else
            {
                IsBusy = System.Windows.Visibility.Collapsed;
            }

            // -1 means no row is selected. CanAddExpireDate relies on this value.
            SelectedIndex = -1;
            PageNumbersList = new BindableCollection<int>();
        }

        void Result_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            HasData = Result.Count > 0;
            NotifyOfPropertyChange(() => HasData);
        }

        protected abstract void LoadingData();

        //Event handler
        // virtual method to allow inheriters to have their own event handler
        protected virtual void OnItemSelected(string p_strCode, ref bool p_bolCloseMe)
        {
            // Handlers can change p_bolCloseMe through the ref parameter, and the caller sees the
            // new value after this returns.
            if (ItemSelected != null)
                ItemSelected(this, p_strCode, ref p_bolCloseMe);
        }

        public event EventHandler NavigateOnSearchResult;

        /// <summary>
        /// event when click to item
        /// </summary>
        protected virtual void OnNavigateOnSearchResult()
        {
            if (NavigateOnSearchResult != null)
                NavigateOnSearchResult(this, null);
        }



        protected virtual void OnSearchFinished()
        {
        }

        public void MoveDown()
        {
            // Wraps to the top. With 3 rows, index 2 becomes 0. With no rows, -1 becomes 0, which
            // is why CanMoveDown exists as a guard.
            SelectedIndex = ((SelectedIndex + 1) >= Result.Count) ? 0 : SelectedIndex + 1;
            this.NotifyOfPropertyChange(() => SelectedIndex);
            OnNavigateOnSearchResult();
        }

        public void MoveUp()
        {
            // Wraps to the bottom. With 3 rows, index 0 becomes 2.
            SelectedIndex = (SelectedIndex - 1 < 0) ? Result.Count() - 1 : SelectedIndex - 1;
            this.NotifyOfPropertyChange(() => SelectedIndex);
            OnNavigateOnSearchResult();
        }

        public bool CanMoveDown
        {
            get
            {
                return Result.Count() != 0;
            }
        }

        public bool CanMoveUp
        {
            get
            {
                return Result.Count() != 0;
            }
        }

        public bool CanAddExpireDate
        {
            get
            {
                // True when either a row object is set or the index is not -1, so either kind of
                // selection enables the command.
                return SelectedRow != null || 
                    !(SelectedIndex == -1);
            }
        }

        #region "PAGING"
        #region PUB
        public BindableCollection<int> PageNumbersList
        {
            get;
            protected set;
        }
        public long TotalItem
        {
            get;
            protected set;
        }

        /// <summary>
        /// Starts a new search when the Return key is pressed.
        /// </summary>
        public virtual void KeyDown(object sender)
        {
            // The argument arrives as an object and is cast. Anything that is not a KeyEventArgs,
            // and any key other than Return, is ignored.
            KeyEventArgs kEvent = sender as KeyEventArgs;
            if (kEvent != null && Key.Return == kEvent.Key)
            {
                this.Search(false);
            }
        }


        //------------------------
        #region PAGING
        public void GoFirstPage()
        {
            this.CurrentPage = 1;
            this.OpenCurrentPage();
        }

        public bool CanGoFirstPage
        {
            get
            {
                return this.CurrentPage > 1;
            }
        }

        public void GoNextPage()
        {
            CurrentPage = CurrentPage + 1;
            OpenCurrentPage();
        }

        public bool CanGoNextPage
        {
            get
            {
                // Example: on page 3 of 3, 4 <= 3 is false, so Next is disabled.
                return this.CurrentPage + 1 <= this.m_nTotalPage;
            }
        }

        public void GoLastPage()
        {
            CurrentPage = this.m_nTotalPage;
            OpenCurrentPage();
        }

        public bool CanGoLastPage
        {
            get
            {
                return this.CurrentPage < this.m_nTotalPage;
            }
        }

        public void GoPreviousPage()
        {
            // At page 1 the setter rejects 0, so the page stays the same but OpenCurrentPage still
            // reloads it.
            CurrentPage = (CurrentPage - 1);
            OpenCurrentPage();
        }

        public bool CanGoPreviousPage
        {
            get
            {
                return this.CurrentPage - 1 > 0;
            }
        }
        #endregion
        #endregion

        #region PROTECTED

        protected int _CurrentPage;
        public int CurrentPage
        {
            get
            {
                return _CurrentPage;
            }
            set
            {
                // Values outside 1..m_nTotalPage are silently dropped. Before CalculateNumOfPage
                // has run, m_nTotalPage is 0 and every assignment is ignored.
                if (value > 0 && value <= this.m_nTotalPage)
                {
                    _CurrentPage = value;
                }
            }
        }
        protected int m_nTotalPage;

        /// <summary>
        /// set paging parameter
        /// </summary>
        protected void CalculateNumOfPage(long p_nNumOfRecord)
        {
            if (p_nNumOfRecord > 0)
            {
                // Only ever set to true here, separately from the HasData property.
                hasData = true;
            }
            TotalItem = p_nNumOfRecord;
            // Integer division gives the number of full pages, and the remainder check below adds
            // a partial page. Example: 250 records gives 2 pages, the remainder 50 makes it 3, and
            // 0 records gives 0 pages.
            m_nTotalPage = (int)p_nNumOfRecord / BaseListModel<T>.MAX_RECORD;

            if ((long)(p_nNumOfRecord % BaseListModel<T>.MAX_RECORD) != 0)
            {
                m_nTotalPage = m_nTotalPage + 1;
            }
            PageNumbersList.Clear();

            // Writes the backing field directly, bypassing the range check. A page beyond the new
            // total is reset to 1, so with 0 records the current page becomes 1 of 0.
            _CurrentPage = _CurrentPage == 0 ? 1 : _CurrentPage;
            _CurrentPage = _CurrentPage > m_nTotalPage ? 1 : _CurrentPage;
            NotifyOfPropertyChange(() => this.CurrentPage);
            NotifyOfPropertyChange(() => this.CanGoFirstPage);
            NotifyOfPropertyChange(() => this.CanGoLastPage);
            NotifyOfPropertyChange(() => this.CanGoNextPage);
            NotifyOfPropertyChange(() => this.CanGoPreviousPage);

            // Fills the page list with 1..m_nTotalPage for a page picker. The list is empty when
            // there are no records.
            for (int i = 0; i < m_nTotalPage; i++)
            {
                PageNumbersList.Add(i + 1);
            }
            NotifyOfPropertyChange(() => this.CurrentPage);
            NotifyOfPropertyChange(() => this.PageNumbersList);
        }//-protected void CalculateNumOfPage(long p_nNumOfRecord)

        protected void FinishingSearch()
        {
            if (Result.Count>0)
            {
                // Selects the first row through all three selection members. Setting SelectedRow
                // also triggers OnSelectedRowChanged. An empty result leaves the previous
                // selection as it was.
                SelectedIndex = 0;
                SelectedItem = Result[0];
                SelectedRow = Result[0];
                NotifyOfPropertyChange(() => SelectedIndex);
                NotifyOfPropertyChange(() => SelectedItem);
                NotifyOfPropertyChange(() => SelectedRow);
            }


            // IsShowAlert lets callers suppress the OnSearchFinished hook. The navigation command
            // states are refreshed either way.
            if (IsShowAlert)
            {
                OnSearchFinished();
            }
            NotifyOfPropertyChange(() => this.CanMoveUp);
            NotifyOfPropertyChange(() => this.CanMoveDown);
        }

        public void Search(bool p_bolSync)
        {
            if (p_bolSync)
            {
                // The synchronous path runs LoadingData on the calling thread and does not touch
                // IsBusy.
                LoadingData();
                return;
            }

            // Shutdown(true) is called on the dispatcher before the new LoadingData job is queued.
            m_Dispatcher.Shutdown(true);
            m_Dispatcher.AddJob(new JobWithoutParam(this.LoadingData));
        }
        #endregion

        private T _SelectedRow;
        public T SelectedRow
        {
            get { return _SelectedRow; }
            set
            {
                _SelectedRow = value;
                // Invokes the subclass hook on every assignment, even when the value has not
                // changed.
                this.OnSelectedRowChanged();
            }
        }

        public bool IsShowAlert = true;

        /// <summary>
        /// when move to another page and still within search criteria
        /// </summary>
        public virtual void OpenCurrentPage()
        {
            // Refreshes the paging command states for the page that was just set, before the
            // reload starts.
            this.NotifyOfPropertyChange(() => this.CurrentPage);
            this.NotifyOfPropertyChange(() => this.CanGoFirstPage);
            this.NotifyOfPropertyChange(() => this.CanGoLastPage);
            this.NotifyOfPropertyChange(() => this.CanGoNextPage);
            this.NotifyOfPropertyChange(() => this.CanGoPreviousPage);
            // Busy stays Visible until something sets IsBusy again. This base class does not reset
            // it after the job.
            IsBusy = System.Windows.Visibility.Visible;
            m_Dispatcher.AddJob(new JobWithoutParam(this.LoadingData));
        }

        public virtual void OpenCurrentPage(KeyEventArgs p_event)
        {
            // A null event argument or any key other than Return does nothing.
            if (p_event != null && Key.Return == p_event.Key)
            {
                this.OpenCurrentPage();
            }
        }

        public void ViewData()
        {
            // Ignored when no pages have been counted yet. LoadingData then runs synchronously on
            // the calling thread.
            CurrentPage = 1;
            LoadingData();
        }

        #endregion

        protected virtual void OnSelectedRowChanged()
        {
        }

        /// <summary>
        /// Separate from the HasData property. It is set only by CalculateNumOfPage.
        /// </summary>
        protected bool hasData;

    }//-public abstract class BaseListModel<T> : MDITabViewBase
}//-namespace MivoLix.Views
