/*
 * Runs data synchronization as a Windows service on one background thread. OnStart launches that
 * thread, which first retries configuration loading every five seconds until both the settings
 * file and the database server row are read. It then polls every five seconds, calling the derived
 * class's sync when the SyncScheduler interval has passed or a force flag is set, and between
 * syncs it rereads the interval from config_tbl. OnStop clears the shared started flag that ends
 * both loops, aborts the worker threads a derived class keeps in Threads along with their matching
 * WaitHandles, waits briefly for the main thread and then calls OnSyncStopInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Configuration.Install;
using System.ServiceProcess;
using BriviRen.Framework;

namespace BriviRen.Synchronizer
{
    #region SchscheduleT Class

    /// <summary>
    /// 동기화 스케줄 타이머;
    /// </summary>
    internal class SyncScheduler
    {
        private const long MinInterval = 300;

        private DateTime m_dtLastUpdate;
        private long m_lInterval = MinInterval;

        /// <summary>
        /// 동기화 모듈이 생성 될때에 시스템 일시를 갱신한다!
        /// </summary>
        public SyncScheduler()
        {
            // A default DateTime is the earliest possible time, so the first CheckSchedule call
            // returns true and a sync runs as soon as the loop starts.
            m_dtLastUpdate = new DateTime();
            // The interval is in minutes: 5 means a sync is due once more than 300 seconds have
            // passed.
            m_lInterval = 5;
        }

        /// <summary>
        /// 실행 주기를 분단위로 설정하거나 반환!;
        /// </summary>
        public long Interval
        {
            get
            {
                return m_lInterval;
            }
            set
            {
                // Zero or negative values are ignored and the previous interval is kept.
                if (value > 0)
                {
                    m_lInterval = value;
                }
            }
        }

        /// <summary>
        /// 실행 주기에 대한 타이머를 리셋한다!;
        /// </summary>
        public void ResetTimer()
        {
            // Called after a successful sync, so the next one is a full interval after the sync
            // ends rather than after it starts.
            m_dtLastUpdate = DateTime.Now;
        }

        /// <summary>
        /// 실행 주기 대한 진입 체크;
        /// </summary>
        public bool CheckSchedule()
        {
            TimeSpan timeSpan = DateTime.Now.Subtract(m_dtLastUpdate);

            bool bRes = false;
            // The test is strictly greater than: with an interval of 5, exactly 300 elapsed
            // seconds is not yet due, while 300.5 is.
            if (timeSpan.TotalSeconds > (m_lInterval * 60))
            {
                bRes = true;
            }

            if (bRes)
            {
                // Marking the time whenever a sync is due means a failed sync still waits a full
                // interval before the next scheduled attempt.
                m_dtLastUpdate = DateTime.Now;
            }

            return bRes;
        }
    }

    #endregion SchscheduleT Class


    #region SyncServiceBase Class

    /// <summary>
    /// 데이터 베이스 동기화 모듈의 서비스 베이스;
    /// </summary>
    public abstract class SyncServiceBase : ServiceBase
    {
        /// <summary>
        /// Seconds between polls, between config retries and after a failed sync; also the longest
        /// wait for the main thread on stop.
        /// </summary>
        private const int nWaitForNextActionInterval = 5;

        private bool _serviceStarted = false;
        private bool _isFirstlyRun = false;

        /// <summary>
        /// Threads and WaitHandles are parallel lists: the handle at index i belongs to the thread
        /// at index i, so OnStop needs at least as many handles as threads.
        /// </summary>
        private List<Thread> _threads = new List<Thread>(SyncConstant.MAX_THREAD);
        private List<AutoResetEvent> _waitHandles = new List<AutoResetEvent>(SyncConstant.MAX_THREAD);

        private Thread _mainThread;

        public bool IsFirstlyRun
        {
            get { return _isFirstlyRun; }
            set { _isFirstlyRun = value; }
        }

        public List<AutoResetEvent> WaitHandles
        {
            get { return _waitHandles; }
            set { _waitHandles = value; }
        }

        public List<Thread> Threads
        {
            get { return _threads; }
            set { _threads = value; }
        }

        /// <summary>
        /// 생성자 초기화!
        /// </summary>
        public SyncServiceBase()
            : base()
        {
            ServiceName = "BriviRen-DataSync-VALVORIA";
        }

        /// <summary>
        /// Service Controller에 의해서 리턴 값에 설정된 서비스 상태를 반환 속성;
        /// </summary>
        public bool isServiceStarted
        {
            get
            {
                return this._serviceStarted;
            }
        }


        /// <summary>
        /// SYNC OnStart 이벤트
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            LogUtil.WriteLog("SYNC Service started!", LogCategory.Sync, TraceEventType.Information);
            ThreadStart starter = new ThreadStart(_OnSyncFunction);
            _mainThread = new Thread(starter);
            // The flag is set before Start so the thread's loops see the service as running from
            // their first check.
            this._serviceStarted = true;
            _mainThread.Start();
        }

        /// <summary>
        /// SYNC OnStop 이벤트
        /// </summary>
        protected override void OnStop()
        {
            // Clearing the flag makes both loops in the main thread exit at their next check.
            _serviceStarted = false;
            _isFirstlyRun = false;

            // Repeats until every non-null handle is signaled within 100 ms or there are no
            // handles; each pass aborts threads that are still running and sets all their handles
            // again.
            while (true)
            {
                int loopTime = 0;
                while (loopTime < Threads.Count)
                {
                    if (Threads[loopTime] != null)
                    {
                        ForceStopThread(Threads[loopTime], WaitHandles[loopTime]);
                        WaitHandles[loopTime].Set();
                    }

                    loopTime++;
                }

                WaitHandle[] waitObjs = WaitHandles.Where(h => h != null).ToArray();
                if (waitObjs.Length == 0 || WaitHandle.WaitAll(waitObjs, 100))
                {
                    break;
                }
            }

            // Fresh lists leave nothing for a later OnStart to abort or wait on.
            _threads = new List<Thread>(SyncConstant.MAX_THREAD);
            _waitHandles = new List<AutoResetEvent>(SyncConstant.MAX_THREAD);

            // Waits at most five seconds for the main thread, which may still be sleeping in a
            // poll when OnStop gets here.
            _mainThread.Join(new TimeSpan(0, 0, nWaitForNextActionInterval));

            OnSyncStopInstance();
            LogUtil.WriteLog("SYNC Service stoped!", LogCategory.Sync, TraceEventType.Information);
        }

        /// <summary>
        /// Aborts the thread unless it has already stopped, and signals its handle afterwards even
        /// when Abort throws, so the wait in OnStop can complete.
        /// </summary>
        private void ForceStopThread(Thread p_Thread, AutoResetEvent p_AutoSetEvent)
        {
            if (System.Threading.ThreadState.Stopped != p_Thread.ThreadState)
            {
                try
                {
                    p_Thread.Abort();
                }
                catch (Exception)
                {
                    LogUtil.WriteLog("ForceStopThread -> Call ThreadAbort() throw Exception!", LogCategory.Sync, TraceEventType.Information);
                }
                finally
                {
                    p_AutoSetEvent.Set();
                }
            }
        }

        public abstract void OnSyncDataFromServer();

        public abstract void OnSyncStartInstance();

        public abstract void OnSyncStopInstance();

        public abstract bool GetForceSyncFlag();

        public abstract bool SetStopForceSyncFlag();

        /// <summary>
        /// SYNC 쓰레드
        /// </summary>
        private void _OnSyncFunction()
        {
            // Runs once per service start; the sync loop begins only after the configuration check
            // succeeds or the service stops.
            _DoCheckConfig();
            _DoSyncData();
            // The thread aborts itself once both loops have ended.
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// 싱크 설정 파일을 체킹한다;
        /// </summary>
        private bool _DoCheckConfig()
        {
            LogUtil.WriteLog("BEGIN - Enter checking sync configuration", LogCategory.Sync, TraceEventType.Verbose);

            // OnSyncStartInstance is called after each successful file load, so it can run several
            // times when the database step keeps failing.
            while (this.isServiceStarted)
            {
                try
                {
                    if (ConfigInfo.LoadConfigFile())
                    {
                        OnSyncStartInstance();
                        if (ConfigInfo.UpdateServerFromDatabase())
                        {
                            LogUtil.WriteLog("END - Leave checking sync configuration", LogCategory.Sync, TraceEventType.Verbose);
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Sync");
                }
                // Reached after any failure; retries after five seconds while the service is
                // running.
                Thread.Sleep(new TimeSpan(0, 0, nWaitForNextActionInterval));
            }
            LogUtil.WriteLog("END - Leave checking sync configuration", LogCategory.Sync, TraceEventType.Verbose);

            // Returns true also when the service stopped; the caller here ignores the value.
            return true;
        }

        /// <summary>
        /// 데이터 동기화를 한다;
        /// </summary>
        private void _DoSyncData()
        {
            LogUtil.WriteLog("BEGIN - Started synchronizing data", LogCategory.Sync, TraceEventType.Verbose);

            SyncScheduler schedule = new SyncScheduler();
            while (this.isServiceStarted)
            {
                // The || short-circuits, so the force flag is read only when the schedule is not
                // due.
                if (schedule.CheckSchedule() || GetForceSyncFlag())
                {
                    try
                    {
                        ConfigInfo.UpdateServerFromDatabase();
                        this.OnSyncDataFromServer();
                        schedule.ResetTimer();
                        // Reached only after a successful sync; if OnSyncDataFromServer throws,
                        // the force flag stays set and the sync retries after the five-second
                        // sleep.
                        this.SetStopForceSyncFlag();
                    }
                    catch (Exception ex)
                    {
                        Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Sync");
                        Thread.Sleep(new TimeSpan(0, 0, nWaitForNextActionInterval));
                    }
                }
                else
                {
                    try
                    {
                        using (BriviRen.DBEntity.RmsEntities dbContext = BriviRen.Synchronizer.Serialization.Tables.TableUpdate.DBEntities)
                        {
                            // When present and numeric, the download_schedule_duration value
                            // replaces the scheduler interval, which CheckSchedule reads as
                            // minutes; the setter drops non-positive numbers.
                            var dbTables = dbContext.config_tbl.Where(o => o.config_key == "download_schedule_duration");
                            long iTimeInterval = 0;
                            if (dbTables.Count() > 0)
                            {
                                var dbTabl = dbTables.First();
                                dbContext.Entry(dbTabl).Reload();

                                // An unparsable value leaves the interval unchanged and writes no
                                // log entry.
                                if (long.TryParse(dbTabl.config_value, out iTimeInterval))
                                {
                                    LogUtil.WriteLog(string.Format("Download interval has been changed from {0} second(s) to {1} seconds", schedule.Interval, iTimeInterval), LogCategory.Sync, TraceEventType.Verbose);
                                    schedule.Interval = iTimeInterval;
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Sync");
                    }
                    // Idle polls run every five seconds, so a force flag or a changed interval
                    // takes effect within about that delay.
                    Thread.Sleep(new TimeSpan(0, 0, nWaitForNextActionInterval));
                }
            }

            LogUtil.WriteLog("END - Stoped synchronizing data", LogCategory.Sync, TraceEventType.Verbose);
        }
    }
    #endregion SyncServiceBase Class
}
