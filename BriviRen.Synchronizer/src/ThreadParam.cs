/*
 * Carries the inputs one synchronization worker thread needs: the module name, its log
 * information, the wait handle it signals, the web service proxy and a type, all set once in the
 * constructor.
 */
using System;
using System.Threading;
using BriviRen.WSProxy.WcfSyncService;

namespace BriviRen.Synchronizer
{
    internal class ThreadParam
    {
        public string SyncModuleName
        {
            get;
            private set;
        }

        public LogSyncInfo LogInfo
        {
            get;
            private set;
        }

        public AutoResetEvent Event
        {
            get;
            private set;
        }

        public SyncWS wsSync
        {
            get;
            private set;
        }
        public Type Type
        {
            get;
            private set;
        }
        /// <summary>
        /// Stores the arguments as given; the private setters keep them fixed afterwards.
        /// </summary>
        public ThreadParam(string p_strSyncModuleName, LogSyncInfo p_LogSyncInfo, AutoResetEvent p_WaitHandle, SyncWS p_wsSync, Type p_Type)
        {
            this.SyncModuleName = p_strSyncModuleName;
            this.LogInfo = p_LogSyncInfo;
            this.Event = p_WaitHandle;
            this.wsSync = p_wsSync;
            this.Type = p_Type;
        }
    }
}
