/*
 * Applies a downloaded voucher package inside one new transaction. Gift vouchers and then their
 * history rows are each passed to the inherited UpdateTable with no callbacks, so no child rows
 * are touched. The history list is written only when the gift step returns zero.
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
    public class VoucherUpdateTables
    {
        #region Table Properties
        /// <summary>
        /// Each XML array binds to its own row type and starts empty, so a package missing one
        /// still deserializes with Count zero.
        /// </summary>
        [XmlArray("VoucherGiftTbls"), XmlArrayItem("VoucherGiftTbl", typeof(VoucherGiftTbl))]
        public ArrayList VoucherGiftTbls = new ArrayList();
        [XmlArray("VoucherGiftHistoryTbls"), XmlArrayItem("VoucherGiftHistoryTbl", typeof(VoucherGiftHistoryTbl))]
        public ArrayList VoucherGiftHistoryTbls = new ArrayList();
        #endregion
    }

    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class VoucherUpdate : TableUpdate<VoucherUpdateTables>, ITableUpdate
    {
        public int DoUpdateToDatabase(ref BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            int processedRecords = 0;
            LogUtil.WriteLog("BEGIN DoUpdateToDatabase", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            using (BriviRen.DBEntity.RmsEntities entity = DBEntities)
            {
                // RequiresNew keeps this work out of any caller's transaction, and the 20-minute
                // timeout aborts it if exceeded.
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, new TimeSpan(0, 20, 0)))
                {
                    if (processedRecords == 0 && this.tables.VoucherGiftTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.voucher_gift_tbl, VoucherGiftTbl>(
                            this.tables.VoucherGiftTbls, entity.voucher_gift_tbl, "voucher_gift_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    // Example: 4 gift rows returning 4 leave every history row unwritten in this
                    // call. With no gift rows, the history rows are written and their count is
                    // returned.
                    if (processedRecords == 0 && this.tables.VoucherGiftHistoryTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.voucher_gift_history_tbl, VoucherGiftHistoryTbl>(
                            this.tables.VoucherGiftHistoryTbls, entity.voucher_gift_history_tbl, "voucher_gift_history_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }

                    // Commit happens only if both steps finished without throwing.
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
