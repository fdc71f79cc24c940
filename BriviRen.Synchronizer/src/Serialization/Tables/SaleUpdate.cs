/*
 * Applies a downloaded sales package of payments and bills inside one new transaction. Each header
 * list goes through the inherited UpdateTable with a callback that replaces the header's child
 * rows: payment details for payments and receipt details for bills. Payments are tried first.
 * Bills are written only when the payment step returns zero, so a package carrying both does not
 * write its bills in the same call.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Transactions;
using BriviRen.Framework;
using System.Data.SqlClient;
using System.Data.Entity;
using BriviRen.Synchronizer.Serialization.Tables;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class SaleUpdateTables
    {
        #region Table Properties

        /// <summary>
        /// The lists start empty, so a package lacking either XML element deserializes with Count
        /// zero for that list.
        /// </summary>
        [XmlArray("PaymentTbls"), XmlArrayItem("PaymentTbl", typeof(PaymentTbl))]
        public ArrayList PaymentTbls = new ArrayList();
        /// <summary>
        /// Bound to the BillTbls XML element although the field is named SaleReceiptTbls. Its items
        /// are BillTbl and are written to sale_receipt_tbl.
        /// </summary>
        [XmlArray("BillTbls"), XmlArrayItem("BillTbl", typeof(SyncTables.Tables.BillTbl))]
        public ArrayList SaleReceiptTbls = new ArrayList();
        #endregion
    }

    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class SaleUpdate : TableUpdate<SaleUpdateTables>, ITableUpdate
    {
        /// <summary>
        /// Replaces a receipt's detail rows. With bUpdateExiting the stored details are first
        /// deleted by raw SQL, which runs at once, and then each copied item is added with the
        /// receipt's id. All new items are saved together by the single SaveChanges at the end,
        /// unlike the per-item saves in the sales-history callback.
        /// </summary>
        public void OnUpdateBillRecord(BriviRen.DBEntity.sale_receipt_tbl dbObj, SyncTables.Tables.BillTbl mapObj,
                                           LogSyncInfo logSyncReport, bool bUpdateExiting, BriviRen.DBEntity.RmsEntities p_Entity)
        {
            BriviRen.DBEntity.sale_receipt_detail_tbl dbItem = new DBEntity.sale_receipt_detail_tbl();
            string cmd = "";
            if (bUpdateExiting)
            {
                cmd = "DELETE FROM sale_receipt_detail_tbl WHERE sale_receipt_id = {0};";
                p_Entity.Database.ExecuteSqlCommand(cmd, dbObj.sale_receipt_id);
            }

            foreach (SyncTables.Tables.BillItemTbl mapItem in mapObj.items)
            {
                dbItem = new DBEntity.sale_receipt_detail_tbl();
                // Items whose CopyTo returns false are dropped without error.
                if (mapItem.CopyTo(dbItem, p_Entity, true))
                {
                    dbItem.sale_receipt_id = dbObj.sale_receipt_id;
                    p_Entity.sale_receipt_detail_tbl.Add(dbItem);
                } // if                
            } // foreach
            p_Entity.SaveChanges();

        }

        /// <summary>
        /// Same delete-then-insert pattern for payment details, fed from PaymentTbl.details.
        /// Example: a stored payment with 3 details received again with 2 ends with just those 2
        /// rows, because the update path deletes all 3 first.
        /// </summary>
        public void OnUpdatePaymentRecord(BriviRen.DBEntity.payment_tbl dbObj, PaymentTbl mapObj,
                                           LogSyncInfo logSyncReport, bool bUpdateExiting, BriviRen.DBEntity.RmsEntities p_Entity)
        {
            BriviRen.DBEntity.payment_detail_tbl dbItem = new DBEntity.payment_detail_tbl();
            string cmd = "";
            if (bUpdateExiting)
            {
                cmd = "DELETE FROM payment_detail_tbl WHERE payment_id = {0};";
                p_Entity.Database.ExecuteSqlCommand(cmd, dbObj.payment_id);
                p_Entity.SaveChanges();
            }

            foreach (PaymentDetailTbl mapItem in mapObj.details)
            {
                dbItem = new DBEntity.payment_detail_tbl();
                if (mapItem.CopyTo(dbItem, p_Entity, true))
                {
                    dbItem.payment_id = dbObj.payment_id;
                    p_Entity.payment_detail_tbl.Add(dbItem);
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
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, new TimeSpan(0, 20, 0)))
                {
                    // Payments go first, and their count decides whether bills run at all.
                    if (processedRecords == 0 && this.tables.PaymentTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.payment_tbl, PaymentTbl>(
                            this.tables.PaymentTbls, entity.payment_tbl, "payment_tbl",
                            null, this.OnUpdatePaymentRecord, ref infLastUpdate, logSyncReport, entity);
                    }
                    // Bills run only when no payment records were counted.
                    if (processedRecords == 0 && this.tables.SaleReceiptTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.sale_receipt_tbl, SyncTables.Tables.BillTbl>(
                            this.tables.SaleReceiptTbls, entity.sale_receipt_tbl, "sale_receipt_tbl",
                            null, this.OnUpdateBillRecord, ref infLastUpdate, logSyncReport, entity);
                    }

                    // Commit point: an exception before here rolls back the headers and child rows
                    // written in this scope.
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
