/*
 * Runs queued reflective method calls one at a time on a background worker thread. AddJob wraps
 * the target, method and arguments in a Command and appends it under lockObj; when starting
 * immediately is on, each add calls Start, which spawns a new thread only if no worker is marked
 * running. The worker reads the head of the queue, runs it outside the lock, removes it, and exits
 * once the queue is empty. Command.Execute passes any exception from the call to the "General"
 * policy and ignores the policy's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Reflection;
using System.Windows;

namespace BriviRen.Framework
{
    public class CALDAVIODispatcher
    {
        protected System.Threading.Thread m_Thread;

        #region Properties
        /// <summary>
        /// Pending commands in arrival order. The head stays in the list while it runs, so
        /// CountJobs includes the running job.
        /// </summary>
        private List<Command> JobQueue;

        public CALDAVIODispatcher(bool p_Start = true)
        {
            JobQueue = new List<Command>();
            // With false, jobs only queue up until Start is called. Start then sets this flag, so
            // later adds restart the worker themselves.
            m_StartImediately = p_Start;
        }
        private object lockObj = new object();

        private bool m_Running = false;
        private bool m_StartImediately = false;
        #endregion

        #region Private methods
        protected void AddCommand(Command cmd)
        {
            lock (lockObj)
            {
                JobQueue.Add(cmd);
                if (m_StartImediately)
                {
                    Start();
                }
            }
        }
        protected void DoAsyncJob()
        {
            m_Running = true;
            Command currentCommand = null;
            while (m_Running)
            {
                currentCommand = null;
                lock (lockObj)
                {
                    if (JobQueue.Count > 0)
                    {
                        // The head is read but not removed, so the lock is not held while the
                        // command runs and other threads can keep adding.
                        currentCommand = JobQueue[0];
                    }
                    else
                    {
                        // An empty queue ends the loop and the thread. The next AddCommand or
                        // Start creates a fresh thread.
                        m_Running = false;
                    }
                }
                if (currentCommand != null)
                {
                    currentCommand.Execute();
                    lock (lockObj)
                    {
                        // Removal is by reference. If ClearAllJobs ran while the command was
                        // executing, this finds nothing and changes nothing.
                        JobQueue.Remove(currentCommand);
                    }
                }
            }
            m_Running = false;
        }
        #endregion

        #region Public methods
        public bool IsRunning
        {
            get
            {
                // This tracks the thread itself rather than m_Running, so it can still be true for
                // a short time after the loop has ended.
                return m_Thread != null && m_Thread.IsAlive;
            }
        }

        public int CountJobs
        {
            get { return JobQueue.Count(); }
        }

        public void AddJob(JobWithParams job, params Object[] args)
        {
            // job.Target and job.Method come from the delegate, so a static method gives a null
            // target.
            Command cmd = new Command(job.Target, job.Method, args);
            AddCommand(cmd);
        }

        public void AddJob(JobWithoutParam job)
        {
            // A null argument array lets Invoke call a method that has no parameters.
            Command cmd = new Command(job.Target, job.Method, null);
            AddCommand(cmd);
        }
        public void AddJob(object target, MethodInfo methodInfo, params Object[] args)
        {
            Command cmd = new Command(target, methodInfo, args);
            AddCommand(cmd);
        }

        public void Shutdown(bool p_Wait = true)
        {
            // The worker is aborted, even in the middle of a command, and the queue is emptied
            // afterwards, so jobs still pending are dropped.
            m_Running = false;

            if (m_Thread != null)
            {
                m_Thread.Abort();
                if (p_Wait)
                    m_Thread.Join();
            }
            if (JobQueue != null)
            {
                lock (lockObj)
                {
                    JobQueue.Clear();
                }
            }
        }

        public void ClearAllJobs()
        {
            if (JobQueue != null)
            {
                lock (lockObj)
                {
                    JobQueue.Clear();
                }
            }
        }

        public bool Start()
        {
            // The m_Running check stops a second worker from being spawned while one is looping.
            // It is set before the thread starts so that adds made in between see it.
            if (!m_Running)
            {
                m_StartImediately = true;
                m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(DoAsyncJob));
                m_Running = true;
                m_Thread.Start();
            }
            return IsRunning;
        }

        #endregion
    }
    public class Command
    {
        private object _target = null;
        private MethodInfo _method;
        private object[] _args;

        public Command(object target, MethodInfo method, object[] args)
        {
            _method = method;
            _target = target;
            _args = args;
        }
        public void Execute()
        {
            try
            {
                // Invoke wraps exceptions thrown by the called method in
                // TargetInvocationException, and that wrapper is what the policy receives.
                _method.Invoke(_target, _args);
            }
            catch (Exception e)
            {
               
                ExceptionPolicy.HandleException(e, "General");
            }
        }
    }
}
