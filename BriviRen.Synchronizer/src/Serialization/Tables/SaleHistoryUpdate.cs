/*
 * Applies a downloaded sales-history package inside one new transaction. History headers go
 * through the inherited UpdateTable, and OnUpdateSaleHistoryRecord is handed over as the callback
 * that rewrites each header's item rows.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Transactions;
using BriviRen.Framework;
using System.Data.SqlClient;
using System.Data.Entity;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class SaleHistoryUpdateTables
    {
        #region Table Properties
        /// <summary>
        /// Binds the SaleHistoryTbls element, one SaleHistoryTbl per child. The list starts empty,
        /// so a package without the element deserializes with Count zero.
        /// </summary>
        [XmlArray("SaleHistoryTbls"), XmlArrayItem("SaleHistoryTbl", typeof(SyncTables.Tables.SaleHistoryTbl))]
        public ArrayList SaleHistoryTbls = new ArrayList();
        #endregion
    }

    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class SaleHistoryUpdate : TableUpdate<SaleHistoryUpdateTables>, ITableUpdate
    {
        /// <summary>
        /// Rebuilds the items of one history header. When bUpdateExiting is true the stored items
        /// are deleted first, so a header sent twice ends with the items of the latest copy rather
        /// than two sets. New items take the header's key as it stands in dbObj.
        /// </summary>
        public void OnUpdateSaleHistoryRecord(BriviRen.DBEntity.sale_history_tbl dbObj, SyncTables.Tables.SaleHistoryTbl mapObj,
                                           LogSyncInfo logSyncReport, bool bUpdateExiting, BriviRen.DBEntity.RmsEntities p_Entity)
        {
            BriviRen.DBEntity.sale_history_item_tbl dbItem = new DBEntity.sale_history_item_tbl();
            string cmd = "";
            if (bUpdateExiting)
            {
                // Raw SQL deletes every stored item of this header in one command, and the delete
                // runs on the database at once.
                cmd = "DELETE FROM sale_history_item_tbl WHERE sale_history_id = {0};";
                p_Entity.Database.ExecuteSqlCommand(cmd, dbObj.sale_history_id);
                p_Entity.SaveChanges();
            }

            foreach (SyncTables.Tables.SaleHistoryItemTbl mapItem in mapObj.items)
            {
                dbItem = new DBEntity.sale_history_item_tbl();
                // Items whose CopyTo returns false are skipped without error.
                if (mapItem.CopyTo(dbItem, p_Entity, true))
                {
                    dbItem.sale_history_id = dbObj.sale_history_id;
                    p_Entity.sale_history_item_tbl.Add(dbItem);
                    // Saved per item, so each insert reaches the database before the next item is
                    // copied.
                    p_Entity.SaveChanges();
                } // if                
            } // foreach
            p_Entity.SaveChanges();
        }

        public int DoUpdateToDatabase(ref BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            int processedRecords = 0;
            LogUtil.WriteLog("BEGIN DoUpdateToDatabase", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            using (BriviRen.DBEntity.RmsEntities entity = DBEntities)
            {
                // New transaction with a 20-minute limit. If Complete is not reached, disposing
                // the scope rolls back the headers and items written here.
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, new TimeSpan(0, 20, 0)))
                {
                    if (processedRecords == 0 && this.tables.SaleHistoryTbls.Count > 0)
                    {
                        // The null fourth argument and the record callback go to UpdateTable
                        // together with the running infLastUpdate marker.
                        processedRecords = this.UpdateTable<DBEntity.sale_history_tbl, SyncTables.Tables.SaleHistoryTbl>(
                            this.tables.SaleHistoryTbls, entity.sale_history_tbl, "sale_history_tbl",
                            null, this.OnUpdateSaleHistoryRecord, ref infLastUpdate, logSyncReport, entity);
                    }

                    tranScope.Complete();
                }
            }
            LogUtil.WriteLog("END DoUpdateToDatabase", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return processedRecords;
        }

        public void FinalizePackage(BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate)
        {
        }

    }
}
