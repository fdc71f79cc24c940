/*
 * Shows and controls the state of the data synchronization Windows service. A 60-second
 * DispatcherTimer, plus one call made at construction, re-reads the first db_server_tbl row and
 * the downloaded synchronization_tbl rows into fields. After each tick it raises change
 * notifications for the service-derived properties. Start, stop and restart run on the thread
 * pool, with m_bIsPerformingSvc blocking both buttons until the wait ends or fails. The service
 * controller is found by a fixed name and cached once found. OnClose stops the timer and OnLoad
 * restarts it, so the view can be reopened.
 */
using BriviRen.Common;
using BriviRen.DBEntity;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

using Caliburn.Micro;
using System.Timers;
using System.Threading;
using System.Data.Entity;
using System.Diagnostics;


namespace MivoLix.Views
{
    /// <summary>
    /// The class is exported to MEF under this contract name. Screen supplies
    /// NotifyOfPropertyChange and TryClose.
    /// </summary>
    [Export("SYSTEM_SYNCHRONIZE")]
    class SynchronizationModel : Screen
    {
        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
	    /// <summary>
	    /// The timer ticks on the dispatcher thread that created it, so OnUpdateStatus runs there
	    /// each time.
	    /// </summary>
	    private System.Windows.Threading.DispatcherTimer m_timerUpdateStatus;
        /// <summary>
        /// This field holds the note column of the server row and is shown through LastSyncStatus.
        /// </summary>
        private string                              m_strSyncStatus                     = null;
        /// <summary>
        /// The raw syn_status from the database, cast to the enum, and compared on every refresh so
        /// notifications fire only on change.
        /// </summary>
        private BriviRen.Framework.SyncStatus         m_nStatus;
        /// <summary>
        /// This stays DateTime.MinValue until the database first reports a non-null last sync date.
        /// </summary>
        private DateTime                            m_dtLastSync;

        /// <summary>
        /// This stays null until a service with the fixed name is found. While it is null, every
        /// read of SyncServiceInst scans all services again.
        /// </summary>
        private ServiceController                   m_svcSync                           = null;

        /// <summary>
        /// The status is loaded once before the timer starts, so bindings have data before the
        /// first 60-second tick.
        /// </summary>
        public SynchronizationModel()
        {
            OnUpdateStatus();
            if (m_timerUpdateStatus == null)
            {
                m_timerUpdateStatus = new System.Windows.Threading.DispatcherTimer();
                m_timerUpdateStatus.Interval = new TimeSpan(0, 0, 60);
                m_timerUpdateStatus.Tick += new EventHandler(m_timerUpdateStatus_Tick);
                m_timerUpdateStatus.Start();
            }
        }
        /// <summary>
        /// OnUpdateStatus raises its own notifications for the values it changes. The service-based
        /// properties are refreshed here only when the service exists. SyncInfo is always notified,
        /// because OnUpdateStatus replaces the collection without raising a change.
        /// </summary>
        private void m_timerUpdateStatus_Tick(Object sender, EventArgs e)
        {
            OnUpdateStatus();
            if (SyncServiceInst != null)
            {
                NotifyOfPropertyChange(() => ServiceStatus);
                NotifyOfPropertyChange(() => SvcStartVisibility);
                NotifyOfPropertyChange(() => SvcStopVisibility);
                NotifyOfPropertyChange(() => IsCanStart  );
                NotifyOfPropertyChange(() => IsCanStop   );
                NotifyOfPropertyChange(() => SyncInfo);
            }
        }

        /// <summary>
        /// This re-enables a timer that OnClose stopped, and does nothing if it is already running.
        /// </summary>
        public void OnLoad()
        {
            if (!m_timerUpdateStatus.IsEnabled)
            {
                m_timerUpdateStatus.IsEnabled = true;
                LogUtil.WriteLog("Create new Timer is stop -> start it", LogCategory.General, TraceEventType.Information);
                m_timerUpdateStatus.Start();
            }
        }


        /// <summary>
        /// The context comes from the common services provider. Callers wrap it in using, so it is
        /// disposed at the end of each operation.
        /// </summary>
        protected RmsEntities DBEntity
        {
            get { return CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities; }
        }


        private BindableCollection<synchronization_tbl> _syncInfo;

        public BindableCollection<synchronization_tbl> SyncInfo
        {
            get { return _syncInfo; }
            set { _syncInfo = value; NotifyOfPropertyChange("SyncInfo"); }
        }
        public string LastSyncStatus
        {
            get { return m_strSyncStatus; }
        }

        /// <summary>
        /// The hh specifier gives a 12-hour clock with no AM/PM marker. For example, 14:05:09 on 3
        /// March of a year formats as that year-03-03 02:05:09.
        /// </summary>
        public string LastSyncTime
        {
            get { return m_dtLastSync.ToString("yyyy-MM-dd hh:mm:ss"); }
        }
        /// <summary>
        /// This maps the stored status to display text: NotRunning gives Stopped, Running gives
        /// Idle, and any value outside the three names gives Unknown.
        /// </summary>
        public string SyncStatus
        {
            get 
            {
                switch (m_nStatus)
                {
                    case BriviRen.Framework.SyncStatus.NotRunning    : return "Stopped";
                    case BriviRen.Framework.SyncStatus.Running       : return "Idle";
                    case BriviRen.Framework.SyncStatus.Synchronizing : return "Synchronizing";
                    default                                        : return "Unknown";
                }
            }
        }
        /// <summary>
        /// This turns a row's download status code into text. For example, 2 gives Synchronizing,
        /// and any code other than 0, 1 or 2 gives Error.
        /// </summary>
        public string getStatus(int s)
        {
            string st = "error";

            switch (s)
            {
                case 0: st = "Ready";break;
                case 1: st = "Idle"; break;
                case 2: st = "Synchronizing"; break;
                default: st = "Error"; break;
            }
            return st;
        }

        /// <summary>
        /// Refresh discards the controller's cached status, so each read reports the service's
        /// current state rather than the one first seen.
        /// </summary>
        public string ServiceStatus
        {
            get 
            {
                if(SyncServiceInst == null)
                {
                    return "Service unavailable";
                }
                SyncServiceInst.Refresh();
                switch (SyncServiceInst.Status)
                {
                    case ServiceControllerStatus.Stopped        : return "Service stopped";
                    case ServiceControllerStatus.StartPending   : return "Service start pending";
                    case ServiceControllerStatus.StopPending    : return "Service stop pending";
                    case ServiceControllerStatus.Running        : return "Service running";
                    case ServiceControllerStatus.ContinuePending: return "Service continue pending";
                    case ServiceControllerStatus.PausePending   : return "Service Pause pending";
                    case ServiceControllerStatus.Paused         : return "Service paused";
                    default                                     : return "Unknown status";
                }
            }
        }
        /// <summary>
        /// The start button shows when no service is found or the service cannot be stopped. It is
        /// always the opposite of SvcStopVisibility.
        /// </summary>
        public Visibility SvcStartVisibility 
        {
            get 
            {
                if(SyncServiceInst == null)
                {
                    return Visibility.Visible;
                }
                if(SyncServiceInst.CanStop)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        public Visibility SvcStopVisibility 
        {
            get 
            {
                if(SyncServiceInst == null)
                {
                    return Visibility.Collapsed;
                }
                if(SyncServiceInst.CanStop)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// This flag is set on the UI thread before a start, stop or restart is queued. It is
        /// cleared by the worker after it finishes, so both buttons stay disabled during the wait.
        /// </summary>
        bool m_bIsPerformingSvc = false;
        /// <summary>
        /// Start is allowed only for a found service that is paused or stopped and is not already
        /// being acted on. Unlike ServiceStatus, this does not refresh the cached status.
        /// </summary>
        public bool IsCanStart
        {
            get
            {
                if(m_bIsPerformingSvc || SyncServiceInst == null)
                {
                    return false;
                }
                if (ServiceControllerStatus.Paused == SyncServiceInst.Status ||
                    ServiceControllerStatus.Stopped == SyncServiceInst.Status   )
                {
                    return true;
                }
                return false;
            }
        }
        public bool IsCanStop
        {
            get
            {
                if(m_bIsPerformingSvc || SyncServiceInst == null)
                {
                    return false;
                }
                return SyncServiceInst.CanStop;
            }
        }

        /// <summary>
        /// This scans the installed services for the fixed name and caches the first match. A
        /// missing service returns null and causes a fresh scan on the next read.
        /// </summary>
        protected ServiceController SyncServiceInst 
        {
            get 
            {
                if(m_svcSync == null)
                {
                    foreach (ServiceController sc in ServiceController.GetServices())
                    {
                        if ("BriviRen-DataSync-VALVORIA" == sc.ServiceName)
                        {
                            m_svcSync = sc;
                            break;
                        }
                    }
                }
                return m_svcSync;
            }
        }

        /// <summary>
        /// This is the same lookup as SyncServiceInst, but it keeps no cache, so every call scans
        /// all services and returns null if none matches.
        /// </summary>
        public static ServiceController getSyncServices()
        {
            ServiceController m_syncServices = null;
            foreach (ServiceController sc in ServiceController.GetServices())
            {
                if ("BriviRen-DataSync-VALVORIA" == sc.ServiceName)
                {
                    m_syncServices = sc;
                    break;
                }
            }
            return m_syncServices;
        }

        /// <summary>
        /// This sets force_syn_flag on the first server row and saves it. Any failure goes to the
        /// Data Access Policy and is logged with the inner exception's message when there is one.
        /// </summary>
        public void OnForceSyncImmediately()
        {
            try
            {
                using (RmsEntities entity = DBEntity)
                {
                    db_server_tbl dbserver = entity.db_server_tbl.Select(o => o).FirstOrDefault();
                    dbserver.force_syn_flag = true;
                    entity.SaveChanges();
                    
                }
            }
            catch(Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                m_logWriter.Write(string.Format("An error occured when saving info to database ['{0}']", (ex.InnerException == null) ? ex.Message : ex.InnerException.Message), "General", 3);
            }

        }

        /// <summary>
        /// This refreshes the server-row fields, raising a notification only for each value that
        /// differs. It then rebuilds the list of downloaded sync rows. Errors are handled and
        /// logged here, so the timer keeps running after a failed query.
        /// </summary>
        public void OnUpdateStatus()
        {
            try
            {
                LogUtil.WriteLog(string.Format("Create new timer tick with thread ID: {0}", Thread.CurrentThread.ManagedThreadId), LogCategory.General, TraceEventType.Information);
                using (RmsEntities entity = DBEntity)
                {
                    db_server_tbl dbserver                                              = entity.db_server_tbl.Select(o => o).FirstOrDefault();
                    // Reload overwrites the entity with current database values. Without it, a row
                    // already tracked by the context would keep the values it held when first
                    // loaded.
                    entity.Entry(dbserver).Reload();

                    if(dbserver.syn_status != (int)m_nStatus)
                    {
                        m_nStatus                                           = (BriviRen.Framework.SyncStatus)dbserver.syn_status;
                        NotifyOfPropertyChange(() => SyncStatus);
                    }
                    if(dbserver.note != m_strSyncStatus)
                    {
                        m_strSyncStatus                                     = dbserver.note;
                        NotifyOfPropertyChange(() => LastSyncStatus);
                    }
                    // A null date leaves the last known time unchanged rather than clearing it.
                    if(dbserver.last_syn_date != null)
                    {
                        if (m_dtLastSync.CompareTo(dbserver.last_syn_date.Value) != 0)
                        {
                            m_dtLastSync                                    = dbserver.last_syn_date.Value;
                            NotifyOfPropertyChange(() => LastSyncTime);
                        }
                    }

                    // Only rows with download_flag set are listed. The query runs as the foreach
                    // enumerates it, before the context is disposed.
                    var syncdata =  entity.synchronization_tbl.Where(o => o.download_flag == true);
                    _syncInfo = new BindableCollection<synchronization_tbl>();
                    foreach (var i in syncdata)
                    {
                        // This overwrites each row's note in memory with the status text, for
                        // example 1 gives Idle. SaveChanges is not called in this method, so the
                        // text is shown but not written back.
                        i.note = getStatus(i.dowload_status);
                        _syncInfo.Add(i);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                m_logWriter.Write(string.Format("An error occured when querying info from database ['{0}']", (ex.InnerException == null) ? ex.Message : ex.InnerException.Message), "General", 2);
            }
        }
        /// <summary>
        /// This does the same refresh as the DispatcherTimer tick. Its signature matches a
        /// System.Timers.Timer Elapsed handler.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            OnUpdateStatus();
            
            if (SyncServiceInst != null)
            {
                NotifyOfPropertyChange(() => ServiceStatus);
                NotifyOfPropertyChange(() => SvcStartVisibility);
                NotifyOfPropertyChange(() => SvcStopVisibility);
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);
                NotifyOfPropertyChange(() => SyncInfo);
                
            }
        }
        /// <summary>
        /// The buttons are disabled before the work is queued, so a second click cannot start a
        /// parallel operation.
        /// </summary>
        public void OnStartService()
        {
            if (SyncServiceInst != null)
            {
                m_bIsPerformingSvc = true;
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);
                ThreadPool.QueueUserWorkItem(delegate
                {
                try
                {
                    SyncServiceInst.Start();
                    NotifyOfPropertyChange(() => ServiceStatus);
                    // This waits at most 300000 ms, which is five minutes. If the service has not
                    // reached Running by then, WaitForStatus throws and the catch logs it.
                    SyncServiceInst.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(300000));
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Security Policy");
                    m_logWriter.Write(string.Format("An error occured when trying to start Sync service ['{0}']", (ex.InnerException == null) ? ex.Message : ex.InnerException.Message), "General", 3);
                }
                // This reset comes after the catch, so the buttons are re-enabled whether the
                // start succeeded, timed out or threw.
                m_bIsPerformingSvc = false;
                NotifyOfPropertyChange(() => ServiceStatus);
                NotifyOfPropertyChange(() => SvcStartVisibility);
                NotifyOfPropertyChange(() => SvcStopVisibility);
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);
                });
            }
        }

        /// <summary>
        /// This mirrors OnStartService, but stops the service and waits up to five minutes for
        /// Stopped.
        /// </summary>
        public void OnStopService()
        {
            if (SyncServiceInst != null)
            {
                m_bIsPerformingSvc = true;
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);
                ThreadPool.QueueUserWorkItem(delegate
                {
                try
                {
                    SyncServiceInst.Stop();
                    NotifyOfPropertyChange(() => ServiceStatus);
                    SyncServiceInst.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(300000));
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Security Policy");
                    m_logWriter.Write(string.Format("An error occured when trying to stop Sync service ['{0}']", (ex.InnerException == null) ? ex.Message : ex.InnerException.Message), "General", 3);
                }
                m_bIsPerformingSvc = false;
                NotifyOfPropertyChange(() => ServiceStatus);
                NotifyOfPropertyChange(() => SvcStartVisibility);
                NotifyOfPropertyChange(() => SvcStopVisibility);
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);
                });
            }
        }
        /// <summary>
        /// The timer is disabled before the screen closes, so no ticks query the database while it
        /// is hidden. OnLoad turns it back on.
        /// </summary>
        public void OnClose()
        {
            m_timerUpdateStatus.IsEnabled = false;
            m_timerUpdateStatus.Stop();
            LogUtil.WriteLog("Create new: stop timer", LogCategory.General, TraceEventType.Information);
            TryClose(false);
        }
        /// <summary>
        /// Stop and start share one five-minute budget. The time spent waiting for Stopped is
        /// subtracted from the wait allowed for Running.
        /// </summary>
        public void OnRestartService()
        {
            if (SyncServiceInst != null)
            {
                m_bIsPerformingSvc = true;
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);

                ThreadPool.QueueUserWorkItem(delegate
                {
                try
                {
                    var tickStart = Environment.TickCount;
                    TimeSpan timeSpan = TimeSpan.FromMilliseconds(300000);
                    SyncServiceInst.Stop();
                    NotifyOfPropertyChange(() => ServiceStatus);
                    SyncServiceInst.WaitForStatus(ServiceControllerStatus.Stopped, timeSpan);
                    var tickFinish = Environment.TickCount;
                    // For example, if stopping took 40000 ms, the start wait becomes 300000 -
                    // 40000 = 260000 ms.
                    timeSpan = TimeSpan.FromMilliseconds(300000 - (tickFinish - tickStart));
                    SyncServiceInst.Start();
                    NotifyOfPropertyChange(() => ServiceStatus);
                    SyncServiceInst.WaitForStatus(ServiceControllerStatus.Running, timeSpan);
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Security Policy");
                    m_logWriter.Write(string.Format("An error occured when trying to restart Sync service ['{0}']", (ex.InnerException == null) ? ex.Message : ex.InnerException.Message), "General", 3);
                }
                m_bIsPerformingSvc = false;
                NotifyOfPropertyChange(() => ServiceStatus);
                NotifyOfPropertyChange(() => SvcStartVisibility);
                NotifyOfPropertyChange(() => SvcStopVisibility);
                NotifyOfPropertyChange(() => IsCanStart);
                NotifyOfPropertyChange(() => IsCanStop);
                });
            }
        }
    }
}
