/*
 * Pairs an update that returns an int and takes the last-download record by reference plus a log
 * with a finalize step for that record.
 */
namespace BriviRen.Synchronizer.Serialization.Tables
{
    using WSProxy.WcfSyncService;

    public interface ITableUpdate
    {
        int DoUpdateToDatabase(ref lastDownload infLastUpdate, LogSyncInfo logSyncReport);

        void FinalizePackage(lastDownload infLastUpdate);
    }
}
