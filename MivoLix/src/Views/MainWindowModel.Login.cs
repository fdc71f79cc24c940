/*
 * Runs the shell's startup, login and logout cycle, the connectivity and power tracking, and the
 * timed background checks. OnViewLoaded activates and closes a throwaway tab, opens the Home tab,
 * runs RunUpdateDB, and starts a thread that shows the login dialog through OnUserLogon; a false
 * dialog result closes the shell. Logout closes every closeable tab, records the logout time for
 * Counter clients, and asks for a new login. The poll timer and the network-change handler update
 * IsOnline, and both stop while m_IsComputerSuspended is set by the power-mode handler.
 */
using System;
using System.Linq;
using System.Xml;
using System.Timers;
using DialogHelper = BriviRen.UserCtrls.DialogHelper.DialogHelper;
using System.Collections.Generic;

using System.Diagnostics;
using System.ServiceProcess;
using Microsoft.Win32;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Caliburn.Micro;
using System.ComponentModel.Composition;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.SmartClient.ConnectionMonitor;


using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Services.UserServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Security;
using BriviRen.Language;
using BriviRen.Services.MasterDataServices;
using static BriviRen.Framework.Config;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell
    {
        private void StartTimerCheckRequestFailed()
        {
            // With AutoReset off this timer fires once, ten seconds after start, and its Elapsed
            // handler runs on a thread-pool thread rather than the UI thread.
            m_TimerCheckFailedRequestQueue = new Timer(10000);
            m_TimerCheckFailedRequestQueue.AutoReset = false;
            m_TimerCheckFailedRequestQueue.Elapsed += Check_Request_Failed_Queue;
            m_TimerCheckFailedRequestQueue.Start();
        }


		private void StartTimerCheckNewReminder()
		{
			// DispatcherTimer ticks repeat every 60 seconds and run CheckNewReminder on the UI
			// thread.
			m_TimerCheckNewReminder = new System.Windows.Threading.DispatcherTimer();
			m_TimerCheckNewReminder.Interval = new TimeSpan(0, 0, 60);
			m_TimerCheckNewReminder.Tick += CheckNewReminder;
			m_TimerCheckNewReminder.Start();

			// One-shot five-minute timer (300000 ms); CheckSyncToolStatus re-arms it, so checks
			// continue only as long as that handler restarts it.
			m_TimerCheckSyncToolStatus = new System.Timers.Timer();
			m_TimerCheckSyncToolStatus.Interval= new TimeSpan(0, 5, 0).TotalMilliseconds;
			m_TimerCheckSyncToolStatus.AutoReset = false;
			m_TimerCheckSyncToolStatus.Elapsed += CheckSyncToolStatus;
			m_TimerCheckSyncToolStatus.Start();

		}

        public void CheckSyncToolStatus(object sender, ElapsedEventArgs e)
		{
			//handle when it's store application
			if (m_ClientType == ClientType.Counter)
			{
				ServiceController objSyncService = SynchronizationModel.getSyncServices();

				if (objSyncService != null && objSyncService.Status == ServiceControllerStatus.Stopped)
				{
					// Starts the sync service only if it exists and is Stopped. Pending states are
					// left to the next check. A missing service (null) is skipped without an
					// error.
					objSyncService.Start();
				}
				// The timer is restarted only inside the Counter branch, so for other client types
				// the sync check runs once and never again.
				m_TimerCheckSyncToolStatus.Start();

			}

		}

		#region Check Online/Offline

		/// <summary>
		/// Each tick refreshes network status and then reads IsOnline, so its getter is evaluated;
		/// any exception from that read goes to the "Data Access Policy" handler instead of
		/// escaping the timer thread. Nothing happens while the computer is suspended or when no
		/// common services provider exists.
		/// </summary>
		private void m_QueryConectionStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            BriviRen.Framework.CALDAVIOCommonServicesProvider cs = BriviRen.Framework.CALDAVIOCommonServicesProvider.Current;
            if (cs != null)
            {
                if (!m_IsComputerSuspended)
                {
                    cs.ConnectionMonitor.Networks.UpdateStatus();
                    try
                    {
                        bool bl = IsOnline;
                    }
                    catch (Exception ex) 
                    {                      
                        ExceptionPolicy.HandleException(ex, "Data Access Policy");
                    }
                }
            }
        }
        private void Network_StateChanged(object sender, StateChangedEventArgs e)
        {
			// A null event or a suspended machine leaves IsOnline unchanged, and the property is
			// written only when the state really differs, so its setter is not run again for an
			// unchanged state.
			if (e != null && !m_IsComputerSuspended)
            {
                if (IsOnline != e.IsConnected)
                    IsOnline = e.IsConnected;
            }
        }

        /// <summary>
        /// Suspend sets the flag and stops the connection poll; Resume clears it and restarts the
        /// poll. Any other power mode is ignored.
        /// </summary>
        private void OnPowerChange(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                m_IsComputerSuspended = true;
                if (m_QueryConectionStatusTimer != null)
                {
                    m_QueryConectionStatusTimer.Stop();
                }
                LogUtil.WriteLog("PowerModes = suspend", LogCategory.General, TraceEventType.Information);
            }
            else if (e.Mode == PowerModes.Resume)
            {
                m_IsComputerSuspended = false;
                if (m_QueryConectionStatusTimer != null)
                {
                    m_QueryConectionStatusTimer.Start();
                }
                LogUtil.WriteLog("PowerModes = Resume", LogCategory.General, TraceEventType.Information);
            }
        }
        #endregion Check Online/Offline

        #region Implementating Tablet PC MML requirement

		/// <summary>
		/// Initialisation runs on a new thread, so every control update inside initUnderThread goes
		/// through Execute.OnUIThread.
		/// </summary>
		public void MainLoad(object obj)
        {
            System.Threading.Thread l_Thread_InitMenu = new System.Threading.Thread(new System.Threading.ThreadStart(() => initUnderThread(obj)));
            l_Thread_InitMenu.Start();
        }

        private void initUnderThread(object obj)
        {
            ViewPage = obj as MainWindow;
            
            if (obj != null)
            {
                // Hooks the updater events once per call; calling MainLoad again would subscribe
                // the handlers a second time.
                Viewer = obj as MainWindow;
                Viewer.automatic_Updater.ReadyToBeInstalled       += ReadyForInstallUpdate;
				Viewer.automatic_Updater.UpdateSuccessful         += UpdateNewVersionSuccessfully;
				Viewer.automatic_Updater.BeforeDownloading        += BackupDatabaseBeforeUpdateNewVersion;
			}

            TerminalInfo ti = new TerminalInfo(Config.GetInstance.Terminal);           
           
            // Office terminals hide counter-only parts and show just the division; every other
            // client type hides office parts and also shows the store, e.g. ID 12 and name Central
            // give ": 12 - Central".
            if (ti.ClientType == ClientType.Office)
            {
                CounterVisibility = System.Windows.Visibility.Collapsed;
                Execute.OnUIThread(() => ViewPage.txt_Division.Text = ": " + ti.Division);
            }
            else
            {
                OfficeVisibility = System.Windows.Visibility.Collapsed;
				StoreInfo si = new StoreInfo(Config.GetInstance.Store);
                Execute.OnUIThread(() =>
                                   {
                                       ViewPage.txt_Division.Text = ": " + ti.Division;
                                       ViewPage.txt_StoreCodeName.Text = ": " + si.ID + " - " + si.Name;
                                   });
            }
        }

		public string CurrentTaskStatus
		{
			// The setter is protected; screens report status through SetCurrentTaskStatus.
			protected set
			{
				_CurrentTaskStatus = value;
				NotifyOfPropertyChange(() => CurrentTaskStatus);
			}
			get { return _CurrentTaskStatus; }
		}

		public void SetCurrentTaskStatus(Screen TaskOwner, string status)
		{
			// Status from a screen that is not the active tab is dropped, so the bar always
			// reflects the visible task.
			if (this.ActiveItem == TaskOwner)
			{
				CurrentTaskStatus = status;
			}
		}


        protected override void OnViewLoaded(object view)
        {       
			//create a dummy item, when first call done, it'll be closed and disposed, to prevent the "insufficient memory" issue
			IScreen dummyItem = new MDITabViewBase();
			ActivateItem(dummyItem);
			dummyItem.TryClose();

			// The Home tab is activated last, after RunUpdateDB has finished and the login thread
			// has started.
			HomeViewModel item = new HomeViewModel();
			if (item != null)
			{
				item.DisplayName = LanguageManager.GetResource("Home");
				item.LanguageKey = "Home";
			}
			RunUpdateDB();

			// Login runs on a background thread; OnUserLogon shows its dialog through the UI
			// thread and waits for the result before deciding whether to close the shell.
			new System.Threading.Thread(new System.Threading.ThreadStart(() => OnUserLogon())).Start();
			ActivateItem(item);
        }

        public void OnLogout()
        {
            var resourceProvider = System.Windows.Application.Current.Resources["Language"] as XmlDataProvider;
            string sMessage = LanguageDOM.GetLanguageInstance(resourceProvider).GetLanguageByTagName("LogoutMessage");
            string sTitle = LanguageDOM.GetLanguageInstance(resourceProvider).GetLanguageByTagName("Logout_Title");
            // Only a Yes answer logs off; after logoff a new login dialog is shown, and cancelling
            // it closes the shell.
            if (DialogHelper.ShowMessage(sMessage, sTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
            {
                OnUserLogoff();
                OnUserLogon();

            }           
        }

        public void LogOutImmediately()
        {
            // Same sequence as OnLogout but without the confirmation prompt.
            OnUserLogoff();
            OnUserLogon();
        }

        /// <summary>
        /// Event handler for Theme Changer
        /// </summary>
        /// <param name="obj"></param>
        public void ChangeTheme(object obj)
        {
            // The theme name is the menu header text with spaces removed, e.g. a header "Office
            // 2013" selects "Office2013".
            DevExpress.Xpf.Core.ThemeManager.ApplicationThemeName = ((obj as MenuItem).Header as XmlElement).InnerText.Replace(" ", "");
        }

        public void ShowSalesTarget()
        {
            DialogHelper.ShowInformationMessage("ShowSalesTarget");
        }

        public void ShowPosition()
        {
            DialogHelper.ShowInformationMessage("ShowPosition");
        }

        public void OnRequestViewer()
        {
            RequestViewerModel model = new RequestViewerModel();
            m_wndManager.ShowWindow(model);
        }

        public void CleanUpLocalDatabase()
        {
            var result = DialogHelper.ShowMessage(Common.LanguageResource.ConfirmCleanUpLocalDatabase, Common.LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                // ClearUpDB's boolean result picks the success or the failure message.
                DialogHelper.ShowInformationMessage(ClearUpDB() 
					? Common.LanguageResource.SucceedToCleanUpDatabase 
					: Common.LanguageResource.FailedToCleanUpLocalDatabase);
            }
        }

		public void ResetLocalInventory()
		{
			var localInventoryService = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>();
			localInventoryService.ResetLocalInventory();
		}

        #region Toolbar
        /// <summary>
        /// Raises both names so bindings to IsToolbarVisible refresh along with the Visibility
        /// value.
        /// </summary>
        public Visibility ToolbarVisibility
        {
            get { return m_iToolbarVisibility; }
            set
            {
                m_iToolbarVisibility = value;
                NotifyOfPropertyChange("ToolbarVisibility");
                NotifyOfPropertyChange("IsToolbarVisible");
            }
        }

        public bool IsToolbarVisible
        {
			get
			{
				// Hidden and Collapsed both count as not visible.
				if (m_iToolbarVisibility != Visibility.Visible)
					return false;
				else
					return true;
			}
        }

        public void OnShowToolbar()
        {
            // Toggles between Visible and Collapsed; a Hidden toolbar becomes Visible.
            if (m_iToolbarVisibility == Visibility.Visible)
                ToolbarVisibility = Visibility.Collapsed;
            else
                ToolbarVisibility = Visibility.Visible;
        }
        #endregion Toolbar

        #endregion Implementating Tablet PC MML requirement
        #region Binding Properties

        public string LoginUser
        {
            get
            {
                // Returns null when no user is logged in; logon and logoff raise change
                // notifications so bindings reread it.
                string userName = null;
                CALDAVIOSecurityService ss = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                if (ss.CurrentUser != null)
                {
                    userName = ss.CurrentUser.UserName;
                }
                return userName;
            }
        }

        public string UILanguage
        {
            get
            {
                return Config.GetInstance.Terminal.Language;
            }
        }

        #endregion Binding Properties
        #region IBriviRenShell

		public IWindowManager WindowManager
		{
			get
			{
				return m_wndManager;
			}
		}

        #endregion

        #region Login/Logout

        private void OnUserLogon(Screen l_dlg = null)
        {
			// Nullable so it can hold whatever ShowDialog returns; it stays false if no dialog was
			// shown.
			bool? l_result = false;

            // Caliburn's Execute.OnUIThread runs synchronously, so l_result is set before the
            // check below.
            Execute.OnUIThread(() =>
                               {
                                   // With no dialog given, Counter terminals get LoginDlgModel and
                                   // all others LoginDlgHOModel.
                                   if (l_dlg == null)
                                   {
                                       if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                                       {
                                           l_dlg = new LoginDlgModel();
                                       }
                                       else
                                       {
                                           l_dlg = new LoginDlgHOModel();
                                       }
                                       
                                   }

                                   if (l_dlg != null)
                                   {
                                       l_result = m_wndManager.ShowDialog(l_dlg);
                                   }

                               });

            // Both true and null count as a successful login; only an explicit false closes the
            // shell.
            if (l_result != false)
            {
                NotifyOfPropertyChange("LoginUser");
                m_bIsLogined = true;
            }
            else
            {
                TryClose();
            }
        }

		private void OnUserLogoff()
        {
            // Cleared first so the logged-in flag is already off while the tabs close.
            m_bIsLogined = false;

			NotifyOfPropertyChange(() => LoginUser);
			var listItems = new List<IScreen>();
			// Closeable tabs are gathered into a separate list and closed afterwards, so the
			// children collection is not changed while it is being enumerated; non-closeable tabs
			// such as Home stay open.
			foreach (var item in GetChildren())
			{
				if (item is IMDITabViewBase && (item as IMDITabViewBase).IsCloseable)
				{
					listItems.Add(item);
				}
			}

			CALDAVIOSecurityService ss = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            // The logout time is recorded only on Counter terminals and only when a user is logged
            // in.
            if (ss.CurrentUser != null && ClientType.Counter == BriviRen.Framework.Config.GetInstance.Terminal.ClientType)
            {
				BriviRen.Services.UserServices.CALDAVIOUserInfoProvider.RecordLogoutDateTime(ss.CurrentUser.UserLogId, ss.CurrentUser.UserName, DateTime.Now);
            }

			foreach (var item in listItems)
			{
				item.TryClose();
			}
        }

        #endregion Login/Logout

        public void LoadToCache()
        {
            
            // Office terminals replace the terminal's division, set during initialisation, with
            // the master-data "division" value; the control update runs on the UI thread.
            if (Config.GetInstance.Terminal.ClientType ==  ClientType.Office)
            {
                string division ;
                ISSMMasterDataService ms = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                division = ms.GetConfigValueByKey("division");
                Execute.OnUIThread(() =>
                                       {
                                           ViewPage.txt_Division.Text = ": " + division;
                                       });
            }
        }
    }
}
