/*
 * Defines the purchase module's Sync package, which has no tables, and its database step, which
 * writes nothing. DoUpdateToDatabase only logs its begin and end around opening and disposing a
 * context. It always returns 0, so callers see success.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfSyncService;
using BriviRen.Synchronizer.SyncTables.Tables;
using BriviRen.Synchronizer.Serialization.Tables;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Has no fields, so a purchase package deserializes to an empty object.
    /// </summary>
    [Serializable]
    public class PurchaseUpdateTables
    {
    }

    [System.Xml.Serialization.XmlRootAttribute("Sync", Namespace = "", IsNullable = false)]
    public class PurchaseUpdate : TableUpdate<PurchaseUpdateTables>, ITableUpdate
    {

        public int DoUpdateToDatabase(ref BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            int iResult = 0;
            LogUtil.WriteLog("BEGIN - Enter committing data of 'PURCHASE' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);

            using (BriviRen.DBEntity.RmsEntities dbEntities = TableUpdate.DBEntities)
            {
            }
            LogUtil.WriteLog("END - Leave committing data of 'PURCHASE' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return iResult; //means without error
        }

        /// <summary>
        /// Does nothing for purchases.
        /// </summary>
        public void FinalizePackage(BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate)
        {
        }
    }
}
