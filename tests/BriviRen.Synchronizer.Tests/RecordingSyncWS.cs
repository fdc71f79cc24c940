using System.Collections.Generic;
using BriviRen.WSProxy.WcfSyncService;

namespace BriviRen.Synchronizer.Tests
{
    /// <summary>
    /// The SyncWS proxy that the tests' App.config gives the service: it records each call and
    /// answers with nothing to download.
    /// </summary>
    public class RecordingSyncWS : SyncWS
    {
        public static readonly List<string> Calls = new List<string>();

        public checkDownloadsResponse checkDownloads(checkDownloads request)
        {
            lock (Calls)
            {
                Calls.Add("checkDownloads");
            }
            return new checkDownloadsResponse();
        }

        public downloadDataResponse downloadData(downloadData request)
        {
            lock (Calls)
            {
                Calls.Add("downloadData");
            }
            return new downloadDataResponse();
        }

        public updateDownloadStatusResponse updateDownloadStatus(updateDownloadStatus request)
        {
            lock (Calls)
            {
                Calls.Add("updateDownloadStatus");
            }
            return new updateDownloadStatusResponse();
        }
    }
}
