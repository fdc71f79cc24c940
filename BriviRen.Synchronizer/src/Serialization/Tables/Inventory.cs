/*
 * Turns a received inventory package into database rows. InventoryUpdate is read from a "Sync" XML
 * root into InventoryUpdateTables, whose three lists hold inventory, transaction and inventory
 * detail records. DoUpdateToDatabase writes these lists in that order inside one transaction
 * scope, each through UpdateTable with its mapping class. InventoryDetailTbl carries no inventory
 * id of its own and resolves its parent row from inventory_tbl by inventory code. Transaction
 * records pass OnUpdateTransactionRecord to UpdateTable so their detail lines are rebuilt for each
 * transaction written.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Transactions;


using BriviRen.DBEntity;
using BriviRen.Security;
using BriviRen.Framework;
using Newtonsoft.Json;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    #region Inventory Detail Table
    /// <summary>
    /// Maps one inventory detail record onto an inventory_detail_tbl row; within an inventory the
    /// row is identified by SKU.
    /// </summary>
    [Serializable]
    public class InventoryDetailTbl : EntityTableMapBase<inventory_detail_tbl>
    {
        #region variables
        public Int64 inventoryDetailId;
        public String inventoryCode;
        public String sku;
        public Decimal minQty;
        public Decimal maxQty;
        public Decimal realQty;
        public Decimal holdQty;
        #endregion

        #region Properties

        [XmlIgnore]
        public override string KeyID
        {
            // KeyID reports the incoming detail id, but GetQuery locates existing rows by
            // inventory and SKU, so this id plays no part in matching.
            get { return inventoryDetailId.ToString(); }
        }
        #endregion

        #region SyncTable Implementation
        // some mapped fields are not here because the table mapping does not contain their counterparts.
        public override bool CopyTo(inventory_detail_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // The parent inventory is read by code through TableUpdate.DBEntities rather than
            // pEntity, and its numeric id becomes the row's foreign key.
            var parent = TableUpdate.DBEntities.inventory_tbl.Where(tbl => tbl.inventory_code == inventoryCode).FirstOrDefault();
            obj.inventory_id = parent.inventory_id;
            obj.sku = sku;
            obj.min_qty = minQty;
            obj.max_qty = maxQty;
            obj.real_qty = realQty;
            obj.hold_qty = holdQty;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            return true;
        }
        /// <summary>
        /// Selects the stored detail row for this SKU in the inventory named by inventoryCode; for
        /// example, code "S1" resolving to inventory_id 5 with sku "X" selects rows where
        /// inventory_id is 5 and sku is "X".
        /// </summary>
        public override IQueryable<inventory_detail_tbl> GetQuery(DbSet<inventory_detail_tbl> tables, RmsEntities pEntity)
        {
            var l_parent = TableUpdate.DBEntities.inventory_tbl.Where(tbl => tbl.inventory_code == inventoryCode).FirstOrDefault();
            return tables.Where(tbl => tbl.sku == sku && tbl.inventory_id == l_parent.inventory_id);
        }

        #endregion
    }
    #endregion
    #region Inventory Update Tables
    [Serializable]
    public class InventoryUpdateTables
    {
        #region variables		
        /// <summary>
        /// The XmlArrayItem type tells XmlSerializer which mapping class to create for each element
        /// of the untyped ArrayList.
        /// </summary>
        [XmlArray("InventoryTbls")]
        [XmlArrayItem("InventoryTbl", typeof(InventoryTbl))]
        public ArrayList InventoryTbls = new ArrayList();
        [XmlArray("InventoryDetailTbls")]
        [XmlArrayItem("InventoryDetailTbl", typeof(InventoryDetailTbl))]
        public ArrayList InventoryDetailTbls = new ArrayList();
        [XmlArray("TransactionTbls")]
        [XmlArrayItem("TransactionTbl", typeof(TransactionTbl))]
        public ArrayList TransactionTbls = new ArrayList();
        #endregion
    }
    #endregion
    #region Inventory Update Package

    /// <summary>
    /// Package root, read from a "Sync" element with no namespace.
    /// </summary>
    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class InventoryUpdate : TableUpdate<InventoryUpdateTables>, ITableUpdate
    {
        #region Transaction Record handling
        /// <summary>
        /// Called for each transaction record. When the record updates an existing row, all of that
        /// row's stored detail lines are deleted first. Every incoming line is then inserted, so
        /// the stored lines end up as exactly the incoming set. For example, a stored transaction
        /// with 3 lines that receives 2 ends with those 2.
        /// </summary>
        public void OnUpdateTransactionRecord(transaction_tbl dbObj, TransactionTbl mapObj, LogSyncInfo logSyncReport, bool bUpdateExiting, RmsEntities p_Entity)
        {
            if (bUpdateExiting)
            {
                // ExecuteSqlCommand passes the {0} placeholder as a parameter; the value is not
                // spliced into the SQL text.
                string sqlDeleteCmd = "DELETE FROM transaction_detail_tbl WHERE transaction_id = {0};";
                p_Entity.Database.ExecuteSqlCommand(sqlDeleteCmd, dbObj.transaction_id);
                p_Entity.SaveChanges();
            }
            // Process transaction detail
            foreach (TransactionDetailTbl obj in mapObj.TransactionDetailTbls)
            {
                // Each line takes the id of the transaction row it belongs to before copying, so
                // its foreign key matches dbObj whatever the incoming line held.
                obj.transactionId = dbObj.transaction_id;

                transaction_detail_tbl objDB = new transaction_detail_tbl();
                obj.CopyTo(objDB, p_Entity, true);
                p_Entity.transaction_detail_tbl.Add(objDB);
                // SaveChanges runs once per line. Within DoUpdateToDatabase's transaction scope,
                // these writes still commit or roll back as one unit.
                p_Entity.SaveChanges();
            }
        }
        #endregion

        #region Serialization Interface Implementation
        /// <summary>
        /// Returns 0 when every non-empty list was written. A non-zero result from one UpdateTable
        /// call stops the later lists from being processed and is returned unchanged. Empty lists
        /// are skipped.
        /// </summary>
        public int DoUpdateToDatabase(ref WSProxy.WcfSyncService.lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            var l_DoUpdateToDatabase = 0;
            LogUtil.WriteLog("BEGIN - Enter committing data of 'INVENTORY' module to database", LogCategory.Sync, TraceEventType.Information);
            using (var objSender = TableUpdate.DBEntities)
            {
                // RequiresNew opens a transaction of its own, separate from any ambient one, with
                // a 20-minute timeout.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(20)))
                // Inventory data updating...
                {
                    // Inventory rows go first because detail rows look up inventory_tbl by code to
                    // get their inventory_id.
                    if (l_DoUpdateToDatabase == 0 && tables.InventoryTbls.Count > 0)
                        l_DoUpdateToDatabase = UpdateTable<inventory_tbl, InventoryTbl>(tables.InventoryTbls, objSender.inventory_tbl, "inventory_tbl", null, null, ref infLastUpdate, logSyncReport, objSender);

                    // Inventory transaction data updating...
                    if (l_DoUpdateToDatabase == 0 && tables.TransactionTbls.Count > 0)
                        l_DoUpdateToDatabase = UpdateTable<transaction_tbl, TransactionTbl>(tables.TransactionTbls, objSender.transaction_tbl, "transaction_tbl", null, OnUpdateTransactionRecord, ref infLastUpdate, logSyncReport, objSender);

                    // Inventory detail data updating...
                    if (l_DoUpdateToDatabase == 0 && tables.InventoryDetailTbls.Count > 0)
                        l_DoUpdateToDatabase = UpdateTable<inventory_detail_tbl, InventoryDetailTbl>(tables.InventoryDetailTbls, objSender.inventory_detail_tbl, "inventory_detail_tbl", null, null, ref infLastUpdate, logSyncReport, objSender);

                    // Complete is reached even when a step returned non-zero, so rows written
                    // before that step are committed. Only an exception leaving the block rolls
                    // the scope back.
                    scope.Complete();

                }
            }
            LogUtil.WriteLog("END - Leave committing data of 'INVENTORY' module to database", LogCategory.Sync, TraceEventType.Information);
            return l_DoUpdateToDatabase;
        }

        public void FinalizePackage(WSProxy.WcfSyncService.lastDownload infLastUpdate)
        {
            using (var objReceiver = TableUpdate.DBEntities)
            {
            }
        }
        #endregion
    }
    #endregion

}
