/*
 * Loads source data in numbered parts on several dispatchers at once. Run gives every dispatcher
 * the same job. Each copy of the job claims the next part number from a shared counter under a
 * lock, asks the get-source callback for that part, and passes the result to the part-loaded
 * callback. A copy stops when the callback reports no next part or the part limit is passed. The
 * last copy to finish sets the completion event and calls the completion callback, which releases
 * a blocking Run, while Stop shuts the dispatchers down and releases any waiter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using BriviRen.DBEntity;


namespace BriviRen.Framework
{
    public class DataDownloader
    {
        #region Variables
        CALDAVIODispatcher[] m_getSrcDataDispatchers;
        /// <summary>
        /// Replaced with a fresh event on each Run. Stop sets whichever event is current at that
        /// moment.
        /// </summary>
        AutoResetEvent _CompletedEvent = new AutoResetEvent(false);
        private bool _IsRunning = false;
        #endregion

        #region Public methods
        public void Run(GetSourceDataDelegate p_OnGetSourceData, DataPartLoadedDelegate p_OnDataPartLoaded,
                        LoadDataCompleteDelegate p_OnLoadDataComplete, int p_MaxPart = -1, int p_MaxThread = 10, bool p_Blocking = true)
        {
            if (p_OnGetSourceData == null)
                throw (new Exception("The paramter p_OnGetSourceData must be not null"));

            // Shuts down the dispatchers of any earlier run without waiting and releases its
            // waiter before the fields are reused.
            Stop(false);
            p_MaxThread = p_MaxThread < 1 ? 1 : p_MaxThread;
            p_MaxPart = p_MaxPart < 1 ? -1 : p_MaxPart;
            // The thread count is raised to the part limit when the limit is larger. For example,
            // p_MaxPart 20 with p_MaxThread 10 gives 20 dispatchers, while p_MaxPart -1 (no limit)
            // keeps 10.
            p_MaxThread = p_MaxThread >= p_MaxPart ? p_MaxThread : p_MaxPart;
            m_getSrcDataDispatchers = new CALDAVIODispatcher[p_MaxThread];
            // Kept in a local so each job signals the event of its own run, even after a later Run
            // has replaced _CompletedEvent.
            AutoResetEvent l_CompletedEvent = new AutoResetEvent(false);
            _CompletedEvent = l_CompletedEvent;

            int CountThreadsEnded = 0;

            int JobCount = 0;
            Object tempLockObj = new Object();
            Object endLockObj = new Object();
            JobWithoutParam l_GetSrcDataJob = new JobWithoutParam(
                delegate
                {
                    bool hasNextPart = true;
                    bool isReloadList = false;
                    int PartIndex = JobCount;
                    while (hasNextPart)
                    {
                        // A null part sets isReloadList. The next pass then skips the increment
                        // and asks again for the same index, provided the callback still reported
                        // a next part.
                        if (!isReloadList)
                            lock (tempLockObj)
                            {
                                PartIndex = ++JobCount;
                            }
                        isReloadList = false;
                        if (-1 == p_MaxPart || PartIndex <= p_MaxPart)
                        {
                            IList part = p_OnGetSourceData(out hasNextPart, PartIndex);
                            if (part == null)
                            {
                                isReloadList = true;
                            }
                            // Also called for a null part, so the handler must accept a null list.
                            if (p_OnDataPartLoaded != null)
                                p_OnDataPartLoaded(PartIndex, part);
                        }
                        else
                            hasNextPart = false;
                    }

                    lock (endLockObj)
                    {
                        // Only the copy that brings the count up to the thread total completes the
                        // run. JobCount includes claims past the limit. With p_MaxPart 3, three
                        // threads, and a callback that keeps reporting more parts, parts 1 to 3
                        // load, then each thread claims 4, 5 or 6 and stops, so the completion
                        // callback receives 6.
                        if (++CountThreadsEnded == p_MaxThread)
                        {
                            // Clears the running flag only if no later Run has swapped in its own
                            // event, so an older run that finishes late does not mark a newer one
                            // as stopped.
                            if (_CompletedEvent == l_CompletedEvent)
                                _IsRunning = false;
                            l_CompletedEvent.Set();
                            if (p_OnLoadDataComplete != null)
                                p_OnLoadDataComplete(JobCount);
                        }
                    }
                }
            );

            // Set before the jobs are queued, so IsRunning reads true while they work.
            _IsRunning = true;
            for (int i = 0; i < p_MaxThread; i++)
            {
                m_getSrcDataDispatchers[i] = new CALDAVIODispatcher(true);
                m_getSrcDataDispatchers[i].AddJob(l_GetSrcDataJob);
            }
            // Waits until the last job copy or a call to Stop sets this run's event.
            if (p_Blocking)
                l_CompletedEvent.WaitOne();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the current event even when no run is active. p_IsBlock is passed on to each
        /// dispatcher's Shutdown.
        /// </summary>
        public void Stop(bool p_IsBlock)
        {
            if (m_getSrcDataDispatchers != null)
                foreach (CALDAVIODispatcher dispatcher in m_getSrcDataDispatchers)
                {
                    if (dispatcher != null)
                        dispatcher.Shutdown(p_IsBlock);
                }
            _CompletedEvent.Set();
            _IsRunning = false;
        }
        #endregion

        #region Properties
        public bool IsRunning
        {
            get
            {
                return _IsRunning;
            }
        }
        #endregion
    }
}
