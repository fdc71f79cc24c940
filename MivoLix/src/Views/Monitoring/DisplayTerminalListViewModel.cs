/*
 * Backs a tab that lists monitored terminals one page at a time and lets the user send commands to
 * the terminals they select. Building the model checks permissions, builds the search criteria,
 * counts terminals to size the pager, loads the current page and starts a ten-second timer that
 * reloads that page until the tab closes. Each load rebuilds the criteria from PageSelected, fills
 * in placeholder values, then merges the rows into ItemsList. If the row count is unchanged, the
 * merge updates the rows in place. Grid selection fills SelectionChangedList and enables the
 * command buttons the user is allowed to use. Each command is turned into JSON and, after a
 * confirmation, sent as one reminder per selected terminal.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Views.Common;
using MivoLix.Views.Monitoring.ValueObject;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Monitoring
{
    class DisplayTerminalListViewModel : MDITabViewBase<ISSMMasterDataService>
    {
        /// <summary>
        /// Main window model taken from the main window's DataContext in initData; it is null if
        /// that context is another type.
        /// </summary>
        private MainWindowModel l_mainModel;
        /// <summary>
        /// View handed in by DisplayTerminalListViewModelLoaded; it is null until then, or if the
        /// sender is not a DisplayTerminalListView.
        /// </summary>
        private DisplayTerminalListView Viewer;
        /// <summary>
        /// Periodic refresh timer, created by StartTimerRefreshListTerminal and stopped and
        /// disposed in CanClose.
        /// </summary>
        private System.Timers.Timer m_TimerRefreshListTerminal;
        /// <summary>
        /// Serializes timer ticks so two reloads of the page never run at once;
        /// StartTimerRefreshListTerminal replaces it with a fresh object.
        /// </summary>
        private object locker_For_TimerRefreshListTerminal = new object();

        #region Attribute
        /// <summary>
        /// This flag and the next two are command permissions, all set in initData from the same
        /// V_Terminal_L authorization. OnSelectionChanged enables a command button only when its
        /// flag is true.
        /// </summary>
        private bool _allowSendNotifyUpdateVersion;
        public bool AllowSendNotifyUpdateVersion
        {
            get { return _allowSendNotifyUpdateVersion; }
            set
            {
                _allowSendNotifyUpdateVersion = value;
                NotifyOfPropertyChange(() => AllowSendNotifyUpdateVersion);
            }
        }

        private bool _allowForceUpdateVersion;
        public bool AllowForceUpdateVersion
        {
            get { return _allowForceUpdateVersion; }
            set
            {
                _allowForceUpdateVersion = value;
                NotifyOfPropertyChange(() => AllowForceUpdateVersion);
            }
        }
        private bool _allowCommitRequestQueue;
        public bool AllowCommitRequestQueue
        {
            get { return _allowCommitRequestQueue; }
            set
            {
                _allowCommitRequestQueue = value;
                NotifyOfPropertyChange(() => AllowCommitRequestQueue);
            }
        }


        /// <summary>
        /// This flag and the next two are the enabled states of the command buttons. They start
        /// false and are switched by OnSelectionChanged according to the selection and the matching
        /// permission flag.
        /// </summary>
        private bool _allowEnableButtonCommitRequestQueue;
        public bool AllowEnableButtonCommitRequestQueue
        {
            get { return _allowEnableButtonCommitRequestQueue; }
            set
            {
                _allowEnableButtonCommitRequestQueue = value;
                NotifyOfPropertyChange(() => AllowEnableButtonCommitRequestQueue);
            }
        }

        private bool _allowEnableButtonForceUpdateNewVersion;
        public bool AllowEnableButtonForceUpdateNewVersione
        {
            get { return _allowEnableButtonForceUpdateNewVersion; }
            set
            {
                _allowEnableButtonForceUpdateNewVersion = value;
                NotifyOfPropertyChange(() => AllowEnableButtonForceUpdateNewVersione);
            }
        }

        private bool _allowEnableButtonSendNotifyUpdateNewVersion;
        public bool AllowEnableButtonSendNotifyUpdateNewVersion
        {
            get { return _allowEnableButtonSendNotifyUpdateNewVersion; }
            set
            {
                _allowEnableButtonSendNotifyUpdateNewVersion = value;
                NotifyOfPropertyChange(() => AllowEnableButtonSendNotifyUpdateNewVersion);
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// Rows shown in the grid. UpdateInfoItemSource either replaces the whole collection or
        /// updates it row by row.
        /// </summary>
        private BindableCollection<terminalVO> _itemsList;
        public BindableCollection<terminalVO> ItemsList
        {
            get { return _itemsList; }
            set
            {
                _itemsList = value;
                NotifyOfPropertyChange(() => ItemsList);
            }
        }

        /// <summary>
        /// Search criteria for both service calls. Add_Search_Critical rebuilds it with the current
        /// page before each load.
        /// </summary>
        private terminalSCO _itemSearch;
        private terminalVO _selectedTerminal;
        public terminalVO SelectedTerminal
        {
            get { return _selectedTerminal; }
            set
            {
                _selectedTerminal = value;
                NotifyOfPropertyChange(() => SelectedTerminal);
            }
        }

        /// <summary>
        /// Terminals currently selected in the grid, rebuilt by OnSelectionChanged and read by
        /// CreateCommand. Setting it raises no change notice.
        /// </summary>
        private List<terminalVO> _selectionChangedList;
        public List<terminalVO> SelectionChangedList
        {
            get { return _selectionChangedList; }
            set { _selectionChangedList = value; }
        }
        #endregion

        #region Paging code
        private int MAX_RESULT_EX = 10000;
        /// <summary>
        /// Page count and record count worked out by GetTotalPage; MAX_PAGE bounds both the paging
        /// buttons and the range check in LoadPage.
        /// </summary>
        private int MAX_PAGE;
        private long MAX_RECORDS;
        private string ADVANCE_SEARCH_TEXT = "";
        private int pageSelected = 1;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange(() => PageSelected);
                //Update accessibility of buttons
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }


        private bool _comboboxLoad;
        public bool ComboboxLoad
        {
            get { return _comboboxLoad; }
            set
            {
                _comboboxLoad = value;
                NotifyOfPropertyChange(() => ComboboxLoad);
            }
        }


        private bool havePage;
        public bool HavePage
        {
            get { return havePage; }
            set { havePage = value; NotifyOfPropertyChange("HavePage"); }
        }

        /// <summary>
        /// Paging guards: first and previous need a page before this one, next and last need
        /// PageSelected below MAX_PAGE. With MAX_PAGE at 0 all four are false, since PageSelected
        /// is 1.
        /// </summary>
        public bool CanGoFirst => PageSelected > 1;
        public bool CanGoPrevious => PageSelected > 1;
        public bool CanGoNext => PageSelected < MAX_PAGE;
        public bool CanGoLast => PageSelected < MAX_PAGE;

        private BindableCollection<int> _pagingList;
        public BindableCollection<int> PagingList
        {
            get { return _pagingList; }
            set
            {
                _pagingList = value;
                // A null list is stored without a change notice. ComboboxLoad is only switched on
                // here, for a non-empty list, and never off.
                if (value != null)
                {
                    NotifyOfPropertyChange(() => PagingList);
                    if (_pagingList.Count > 0) ComboboxLoad = true;
                }
            }
        }
        #endregion

        private bool _canViewTerminalList;
        public bool CanViewTerminalList
        {
            get { return _canViewTerminalList; }
            set
            {
                _canViewTerminalList = value;
                NotifyOfPropertyChange(() => CanViewTerminalList);
            }
        }

        /// <summary>
        /// Everything is set up in the constructor, so the first page is fetched and the timer is
        /// running before the view attaches.
        /// </summary>
        public DisplayTerminalListViewModel()
        {
            initData();
        }

        public void DisplayTerminalListViewModelLoaded(object sender)
        {
            // The as-cast leaves Viewer null when the sender is some other object.
            Viewer = sender as DisplayTerminalListView;
        }

        private void initData()
        {
            try
            {
                // All setup runs inside one try. A failure, for example when there is no main
                // window, is logged, and the remaining steps, the timer included, are skipped.
                l_mainModel = Application.Current.MainWindow.DataContext as MainWindowModel;
                // The list permission also seeds ComboboxLoad and the three command permissions
                // below, all from the same V_Terminal_L operation.
                CanViewTerminalList = securityService.Authorize(MivoLix.ListOperationName_New.V_Terminal_L);
                ComboboxLoad = CanViewTerminalList;
                AllowCommitRequestQueue = securityService.Authorize(MivoLix.ListOperationName_New.V_Terminal_L);
                AllowSendNotifyUpdateVersion = securityService.Authorize(MivoLix.ListOperationName_New.V_Terminal_L);
                AllowForceUpdateVersion = securityService.Authorize(MivoLix.ListOperationName_New.V_Terminal_L);
                AllowEnableButtonCommitRequestQueue = false;
                AllowEnableButtonForceUpdateNewVersione = false;
                AllowEnableButtonSendNotifyUpdateNewVersion = false;
                ItemsList = new BindableCollection<terminalVO>();
                SelectionChangedList = new List<terminalVO>();
                PageSelected = 1;
                // Order matters here. The criteria must exist before counting, and the page count
                // must be known before LoadPage checks its range. The timer starts only after the
                // first load.
                Add_Search_Critical();
                GetTotalPage();
                LoadPage();
                StartTimerRefreshListTerminal();
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::initData(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }

        private void StartTimerRefreshListTerminal()
        {
            locker_For_TimerRefreshListTerminal = new object();

            // 10000 ms with AutoReset true fires every ten seconds until stopped. With no
            // synchronizing object set, System.Timers.Timer raises Elapsed on a thread-pool
            // thread.
            m_TimerRefreshListTerminal = new System.Timers.Timer(10000d);
            m_TimerRefreshListTerminal.AutoReset = true;
            m_TimerRefreshListTerminal.Elapsed += new System.Timers.ElapsedEventHandler(m_TimerRefreshListTerminal_TimeOut);

            m_TimerRefreshListTerminal.Start();
        }

        public void m_TimerRefreshListTerminal_TimeOut(object sender,   System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Each tick reloads only the current page; the page count from GetTotalPage is not
                // worked out again.
                lock (locker_For_TimerRefreshListTerminal)
                {
                    LoadPage();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::Check_Request_Failed_Queue(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }

        public void Add_Search_Critical()
        {
            try
            {
                // A new object is made on each call, so the page and the page size are the only
                // criteria ever sent.
                _itemSearch = new terminalSCO();
                _itemSearch.currentPage = PageSelected;
                _itemSearch.maxResult = Constants.MAX_RECORD;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::Add_Search_Critical(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Reloads the current page on demand; like the timer, it does not recount pages.
        /// </summary>
        public void GetDataList()
        {
            LoadPage();
        }

        public void GetTotalPage()
        {
            try
            {
                MAX_RECORDS = dataService.CountTerminal(_itemSearch);
                // The cast applies to MAX_RECORDS, then integer division drops the remainder, and
                // a non-zero remainder adds one page. For example, 45 records with a page size of
                // 20 give 2 plus 1, so MAX_PAGE is 3 and the page list is 1, 2, 3. With 0 records,
                // MAX_PAGE is 0 and the list is empty.
                MAX_PAGE = (int)MAX_RECORDS / Constants.MAX_RECORD;
                if (MAX_RECORDS % Constants.MAX_RECORD != 0)
                    MAX_PAGE++;
                BindableCollection<int> list = new BindableCollection<int>();
                for (int i = 1; i <= MAX_PAGE; i++)
                {
                    list.Add(i);
                }

                PagingList = list;
            }
            catch (Exception ex)
            {
                // On failure MAX_PAGE and PagingList keep their earlier values.
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::GetPage(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Merges a freshly fetched page into ItemsList. A different row count replaces the whole
        /// collection. An equal count walks both lists by index: a row whose terminalCode matches
        /// gets its fields copied in, and a row that differs is swapped for the new one. Example:
        /// shown A,B,C and fetched A,C,D updates A in place and replaces positions 1 and 2 with C
        /// and D.
        /// </summary>
        public void UpdateInfoItemSource(BindableCollection<terminalVO> destination)
        {
            try
            {
                if (ItemsList != null && destination != null)
                {
                    if (ItemsList.Count != destination.Count)
                    {
                        ItemsList = destination;
                    }
                    else
                    {
                        // Rows are matched only by position; no search by code is made.
                        for (int count = 0; count < destination.Count; count++)
                        {
                            int lastCount = count;
                            // Each row has its own try, so a row that throws, such as a shown row
                            // with a null terminalCode, is logged and left as it is while the loop
                            // goes on.
                            try
                            {
                                // A matching row keeps the same object in the collection, so the
                                // collection raises no remove or insert for it; only the listed
                                // fields are copied.
                                if (ItemsList[lastCount].terminalCode.Equals(destination[count].terminalCode))
                                {
                                    ItemsList[lastCount].storeCode = destination[count].storeCode;
                                    ItemsList[lastCount].storeName = destination[count].storeName;
                                    ItemsList[lastCount].clientType = destination[count].clientType;
                                    ItemsList[lastCount].clientVersion = destination[count].clientVersion;
                                    ItemsList[lastCount].dbVersion = destination[count].dbVersion;
                                    ItemsList[lastCount].dbCode = destination[count].dbCode;
                                    ItemsList[lastCount].terminalStatus = destination[count].terminalStatus;
                                    ItemsList[lastCount].syncStatus = destination[count].syncStatus;
                                    ItemsList[lastCount].note = destination[count].note;
                                    ItemsList[lastCount].idleTime = destination[count].idleTime;
                                }
                                else
                                {
                                    ItemsList.RemoveAt(lastCount);
                                    ItemsList.Insert(lastCount, destination[count]);
                                }
                            }
                            catch(Exception ex)
                            {
                                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::CompareItemSource(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::CompareItemSource(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }
        /// <summary>
        /// Fetches the current page from the data service, gives missing store data placeholder
        /// values, and merges the result into ItemsList through UpdateInfoItemSource.
        /// </summary>
        public void LoadPage()
        {
            // The busy indicator is shown first and hidden at the end, even after a logged
            // exception, because the reset sits after the catch.
            IsBusy = Visibility.Visible;
            try
            {
                // Rebuilds the criteria so the service receives the current PageSelected.
                Add_Search_Critical();
                // An out-of-range page shows an error message instead of calling the service.
                // Every page is out of range when MAX_PAGE is 0 because no terminals were counted.
                if(PageSelected >= 1 && PageSelected <= MAX_PAGE)
                {
                    terminalVO[] lstItem = dataService.GetTerminalList(_itemSearch);
                    // A null result leaves ItemsList as it was.
                    if (lstItem != null)
                    {
                        // bList holds the same objects as lstItem, so the edits made in the loop
                        // below reach it.
                        BindableCollection<terminalVO> bList = new BindableCollection<terminalVO>();
                        bList.AddRange(lstItem);
                        foreach (terminalVO terminalItem in lstItem)
                        {
                            // A blank or whitespace-only store code marks the terminal as unknown.
                            // Its store code becomes N/A, its sync status 2 and its app sync
                            // status N/A, and a note is created if missing. Both branches give
                            // every row the Counter client type.
                            if (string.IsNullOrEmpty(terminalItem.storeCode) || string.IsNullOrWhiteSpace(terminalItem.storeCode))
                            {
                                terminalItem.clientType = ClientType.Counter.ToString();
                                terminalItem.storeCode = MonitoringConstant.Unknow;
                                terminalItem.syncStatus = 2;
                                if (terminalItem.note != null)
                                {
                                    terminalItem.note.syncAppStatus = MonitoringConstant.Unknow;
                                }
                                else
                                {
                                    terminalItem.note = new terminalNoteVO();
                                    terminalItem.note.syncAppStatus = MonitoringConstant.Unknow;
                                }
                            }
                            else
                            {
                                // A terminal with a store keeps its values but still gets a note,
                                // so every row leaves this loop with a non-null note.
                                terminalItem.clientType = ClientType.Counter.ToString();
                                if (terminalItem.note == null)
                                {
                                    terminalItem.note = new terminalNoteVO();
                                    terminalItem.note.syncAppStatus = MonitoringConstant.Unknow;
                                }
                            }

                            if (string.IsNullOrEmpty(terminalItem.storeCode))
                            {
                                terminalItem.storeCode = MonitoringConstant.Unknow;
                            }

                            // A missing store name is shown as N/A as well.
                            if (string.IsNullOrEmpty(terminalItem.storeName))
                            {
                                terminalItem.storeName = MonitoringConstant.Unknow;
                            }
                        }
                        UpdateInfoItemSource(bList);
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage("An error found. Please retry.");
                }
                
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::LoadPage(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
            IsBusy = Visibility.Collapsed;
        }

        #region button event
        /// <summary>
        /// Each paging action checks its guard, moves PageSelected, which refreshes all four
        /// guards, and then loads that page.
        /// </summary>
        public void GoNext()
        {
            if (CanGoNext)
            {
                PageSelected++;
                LoadPage();
            }
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
                LoadPage();
            }
        }

        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
                LoadPage();
            }
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                // MAX_PAGE is the count worked out at construction.
                PageSelected = MAX_PAGE;
                LoadPage();
            }
        }
        #endregion

        #region Action

        /// <summary>
        /// Opens a detail tab for the clicked terminal if the user still holds the list permission.
        /// A new TerminalDetailViewModel is built on each call. SelectedTerminal must be set before
        /// LoadTerminalHistory, which reads its terminalId, and the tab is activated last.
        /// </summary>
        public void OnSelectedTerminal(object obj)
        {
            try
            {
                if (!securityService.Authorize(MivoLix.ListOperationName_New.V_Terminal_L))
                {
                    return;
                }

                // A direct cast: an object of another type throws and is logged, while null opens
                // nothing.
                terminalVO StoreObj = (terminalVO)obj;
                if (StoreObj != null)
                {
                    TerminalDetailViewModel viewModel = null;
                    if (viewModel == null)
                    {
                        viewModel = new TerminalDetailViewModel();
                    }
                    viewModel.SelectedTerminal = StoreObj;
                    viewModel.LoadTerminalHistory();
                    MainView.ActivateItem(viewModel);
                }
                    
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception on DisplayTerminalListViewModel::OnSelectedTerminal(),{0}\n{1} ", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Mirrors the grid's selection into SelectionChangedList and switches the command buttons
        /// to match.
        /// </summary>
        public void OnSelectionChanged(IList list_item)
        {
            try
            {
                if (SelectionChangedList.Count > 0)
                {
                    SelectionChangedList.Clear();
                }
                if (list_item != null)
                {
                    for (int i = 0; i < list_item.Count; i++)
                    {
                        // Items that are not terminalVO are skipped.
                        terminalVO item = list_item[i] as terminalVO;
                        if (item != null)
                        {
                            SelectionChangedList.Add(item);
                        }
                    }

                    // The buttons follow the raw selection count, not the number of terminals
                    // kept, and each is enabled only if its permission flag is set. A null list
                    // clears SelectionChangedList but leaves the buttons as they were.
                    if (list_item.Count > 0)
                    {
                        if (AllowCommitRequestQueue)
                        {
                            AllowEnableButtonCommitRequestQueue = true;
                        }

                        if (AllowForceUpdateVersion)
                        {
                            AllowEnableButtonForceUpdateNewVersione = true;
                        }

                        if (AllowSendNotifyUpdateVersion)
                        {
                            AllowEnableButtonSendNotifyUpdateNewVersion = true;
                        }
                    }
                    else
                    {
                        AllowEnableButtonCommitRequestQueue = false;
                        AllowEnableButtonForceUpdateNewVersione = false;
                        AllowEnableButtonSendNotifyUpdateNewVersion = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in OnSelectionChanged {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }


        #region Reminder
        /// <summary>
        /// After the user confirms, sends the given JSON command to each selected terminal as its
        /// own reminder through the sync upload service.
        /// </summary>
        public void CreateCommand(string json_command)
        {
            // Nothing is sent unless the user answers Yes.
            if (DialogHelper.ShowQuestionMessage(LanguageResource.GetLanguage("ConfirmMessageSendCommand"), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            { return; }
            BriviRen.WSProxy.WcfReminderService.reminderVO reminder = null;
            try
            {
                if (SelectionChangedList != null)
                {
                    foreach (terminalVO item in SelectionChangedList)
                    {
                        reminder = new BriviRen.WSProxy.WcfReminderService.reminderVO();
                        // Start and end are both the current time. The Specified flags tell the
                        // service proxy's serializer to include these dates.
                        reminder.startDate = DateTime.Now;
                        reminder.endDate = DateTime.Now;
                        reminder.startDateSpecified = true;
                        reminder.endDateSpecified = true;
                        // The JSON command travels in the reminder's description.
                        reminder.description = json_command;

                        List<BriviRen.WSProxy.WcfReminderService.reminderDestinationVO> destinationVOs = new List<BriviRen.WSProxy.WcfReminderService.reminderDestinationVO>();
                        // Each reminder has one destination: the terminal group with this
                        // terminal's code.
                        var reminderDestinationVO = new BriviRen.WSProxy.WcfReminderService.reminderDestinationVO()
                        {
                            reminderGroup = ConstantReminder.ReminderGroupTerminal,
                            reminderGroupValue = item.terminalCode,
                            statusSpecified = true
                        };
                        destinationVOs.Add(reminderDestinationVO);
                        reminder.destinationVOs = destinationVOs.ToArray();
                        // Reminders are sent one at a time. An exception stops the loop, so
                        // terminals before it already have their reminder and later ones do not.
                        CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().AddNewReminder(reminder);

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in ForceCommitRequestQueue {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }

        /// <summary>
        /// Wraps the force-commit value in a terminal command object, serializes it to JSON with
        /// Newtonsoft, and hands it to CreateCommand for confirmation and sending.
        /// </summary>
        public void ForceCommitRequestQueue()
        {
            BriviRen.Services.LocalService.Models.ReminderCommandObject command = new BriviRen.Services.LocalService.Models.ReminderCommandObject
            {
                Command = ReminderCommand.CommandForTerminal,
                Value = ReminderCommandValue.ForceCommitRequestQueue
            };
            string json_command = Newtonsoft.Json.JsonConvert.SerializeObject(command);
            CreateCommand(json_command);
        }

        /// <summary>
        /// Same steps as ForceCommitRequestQueue, with the force-update command value.
        /// </summary>
        public void ForceUpdateVersion()
        {
            BriviRen.Services.LocalService.Models.ReminderCommandObject command = new BriviRen.Services.LocalService.Models.ReminderCommandObject
            {
                Command = ReminderCommand.CommandForTerminal,
                Value = ReminderCommandValue.ForceUpdateVersionCommand
            };
            string json_command = Newtonsoft.Json.JsonConvert.SerializeObject(command);
            CreateCommand(json_command);
        }

        /// <summary>
        /// Same steps, with the notify-update command value.
        /// </summary>
        public void SendNotifyUpdateVersion()
        {
            BriviRen.Services.LocalService.Models.ReminderCommandObject command = new BriviRen.Services.LocalService.Models.ReminderCommandObject
            {
                Command = ReminderCommand.CommandForTerminal,
                Value = ReminderCommandValue.NotifyUpdateVersionCommand
            };
            string json_command = Newtonsoft.Json.JsonConvert.SerializeObject(command);
            CreateCommand(json_command);
        }

        /// <summary>
        /// Same steps, with the force-get-database command value.
        /// </summary>
        public void ForceGetDatabase()
        {
            BriviRen.Services.LocalService.Models.ReminderCommandObject command = new BriviRen.Services.LocalService.Models.ReminderCommandObject
            {
                Command = ReminderCommand.CommandForTerminal,
                Value = ReminderCommandValue.ForceGetDatabase
            };
            string json_command = Newtonsoft.Json.JsonConvert.SerializeObject(command);
            CreateCommand(json_command);
        }
        #endregion
        #endregion

        /// <summary>
        /// Stops and disposes the refresh timer so no reload runs after the tab closes, then defers
        /// to the base close logic with the caller's callback.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            try
            {
                if (m_TimerRefreshListTerminal != null)
                {
                    m_TimerRefreshListTerminal.Stop();
                    m_TimerRefreshListTerminal.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in void DisplayTerminalListViewModel::CanClose(Action<bool> callback) {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            base.CanClose(callback);
        }
    }
}
