/*
 * Carries promotion rules and their applied records from a Sync XML package into the database.
 * PromotionRuleTbl maps one rule, with its index rows nested as PromotionIndexTbl items, onto
 * promotion_rule_tbl. PromotionUpdate works inside one transaction. It first updates the rule rows
 * through UpdateTable and rebuilds the index rows in OnUpdatePromotionRecord. It handles the
 * applied rows only when that first step returned 0.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;

using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Synchronizer.SyncTables.Tables;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [Serializable]
    public class PromotionRuleTbl : EntityTableMapBase<BriviRen.DBEntity.promotion_rule_tbl>
    {
        public long promotionRuleId;
        public string couponCode;
        public string name;
        public string description;
        public string startDate;
        public string endDate;
        public int status;
        public bool stopNextRule;
        public int sortOrder;
        public int appliedOn;
        public bool autoFlag;
        public int promotionType;
        public int version;
        /// <summary>
        /// Rule and allocation payloads are byte arrays that CopyTo writes to the row unchanged.
        /// </summary>
        public byte[] ruleData;
        public byte[] allocationData;
        public short runMode;
        public bool useOrgPriceFlag;
        public string onStores;
        /// <summary>
        /// CopyTo does not write these index rows; OnUpdatePromotionRecord inserts them using the
        /// rule row's id.
        /// </summary>
        [XmlArray("PromotionIndexTbls")]
        [XmlArrayItem("PromotionIndexTbl", typeof(PromotionIndexTbl))]
        public ArrayList items = new ArrayList();

        #region implement EntityTableMapBase
        /// <summary>
        /// KeyID is the numeric id, but GetQuery matches on coupon code, so the coupon code is what
        /// links an incoming rule to a stored one.
        /// </summary>
        [XmlIgnore]
        public override string KeyID { get { return promotionRuleId.ToString(); } }

        // Copy properties from map object to database object
        public override bool CopyTo(promotion_rule_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.coupon_code = this.couponCode;
            if (name != null)
                obj.promotion_name = this.name;
            // Each date is written only when isValidDate accepts the converted value. Name and
            // description are skipped when null, whereas on_store and the byte payloads are copied
            // even when null.
            DateTime? sDate = this.convertDate(this.startDate);
            if (isValidDate(sDate))
                obj.start_date = sDate.Value;

            sDate = this.convertDate(this.endDate);
            if (isValidDate(sDate))
                obj.end_date = sDate.Value;
            if (this.description != null)
                obj.description = this.description;
            obj.status = this.status;
            obj.promotion_type = this.promotionType;
            obj.stop_next_rule = this.stopNextRule;
            obj.sort_order = this.sortOrder;
            obj.applied_on = this.appliedOn;
            obj.auto_flag = this.autoFlag;
            obj.update_date = LastUpdateDate;
            obj.delete_flag = deleteFlag;
            obj.version = version;
            obj.rule_data = ruleData;
            obj.allocation_data = allocationData;
            obj.run_mode = runMode;
            obj.on_store = onStores;

            return true;
        }

        ///  Get LinQuery expression used to reack uo to an existing database record for updating.
        /// <remarks> Often, this LinQuery expression uses the value of 'ObjectId' property of map 
        /// object as a criteria for selecting the right record.
        /// </returns></remarks>>
        public override IQueryable<promotion_rule_tbl> GetQuery(System.Data.Entity.DbSet<promotion_rule_tbl> tables, RmsEntities pEntity)
        {
            return tables.Where<promotion_rule_tbl>(tbl => tbl.coupon_code == this.couponCode);    
        }
        #endregion
    }

    /// <summary>
    /// Root content of a promotion package: the rule list and the applied list, each an ArrayList
    /// whose element type XmlArrayItem fixes for the serializer.
    /// </summary>
    [Serializable]
    public class PromotionUpdateTables
    {
        [XmlArray("PromotionRuleTbls")]
        [XmlArrayItem("PromotionRuleTbl", typeof(PromotionRuleTbl))]
        public ArrayList PromotionRuleTbls = new ArrayList();

        [XmlArray("PromotionAppliedTbls")]
        [XmlArrayItem("PromotionAppliedTbl", typeof(PromotionAppliedTbl))]
        public ArrayList PromotionAppliedTbls = new ArrayList();
    }

    [System.Xml.Serialization.XmlRootAttribute("Sync", Namespace = "", IsNullable = false)]
    public class PromotionUpdate : TableUpdate<PromotionUpdateTables>, ITableUpdate
    {
        /// <summary>
        /// DoUpdateToDatabase does not reference this method, so new rules get no extra handling
        /// here.
        /// </summary>
        public void OnAddNewPromotionRecord(PromotionRuleTbl promotionTbl, LogSyncInfo logSyncReport, RmsEntities p_Entity)
        {
            // do nothing
        }

        /// <summary>
        /// Handed to UpdateTable as a callback with the stored rule row and its incoming map; it
        /// replaces the rule's index rows with mapObj.items.
        /// </summary>
        public void OnUpdatePromotionRecord(BriviRen.DBEntity.promotion_rule_tbl dbObj, 
            PromotionRuleTbl mapObj, LogSyncInfo logSyncReport, bool bUpdateExiting, RmsEntities p_Entity)
        {
            // delete the existing index rows of the promotion before adding the new ones
            if (bUpdateExiting)
            {
                // ExecuteSqlCommand binds {0} as a parameter, and SaveChanges runs before the
                // inserts below. When bUpdateExiting is false nothing is deleted and the new rows
                // are only added.
                string deletecommand = @"DELETE FROM promotion_index_tbl WHERE promotion_id = {0};";
                p_Entity.Database.ExecuteSqlCommand(deletecommand, dbObj.promotion_rule_id);
                p_Entity.SaveChanges();
            }

            promotion_index_tbl promoIndex = new promotion_index_tbl();
            foreach (PromotionIndexTbl promoItem in mapObj.items)
            {
                promoIndex = new promotion_index_tbl();
                // Items whose CopyTo returns false are skipped. The others are tied to the rule
                // through promotion_rule_id, so dbObj must already carry its database key. A
                // single SaveChanges after the loop writes all the added rows.
                if (promoItem.CopyTo(promoIndex, p_Entity))
                {
                    promoIndex.promotion_id = dbObj.promotion_rule_id;
                    p_Entity.promotion_index_tbl.Add(promoIndex);
                }
            }
            p_Entity.SaveChanges();
        }

        public int DoUpdateToDatabase(ref BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            // 0 means success; a nonzero result from the rule step stops the applied step from
            // running.
            int iResult = 0;

            LogUtil.WriteLog("BEGIN - Enter committing data of 'PROMOTION' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            using (BriviRen.DBEntity.RmsEntities dbEntities = TableUpdate.DBEntities)
            {

                // RequiresNew gives this package its own transaction with a 20-minute timeout. If
                // an exception leaves the block before Complete, disposing the scope rolls back
                // both table updates.
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(
                   System.Transactions.TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(20)))
                {
                    if (iResult == 0 && tables.PromotionRuleTbls.Count > 0)
                    {
                        iResult = UpdateTable<BriviRen.DBEntity.promotion_rule_tbl, PromotionRuleTbl>(
                            tables.PromotionRuleTbls,
                            dbEntities.promotion_rule_tbl,
                            "promotion_rule_tbl", null, OnUpdatePromotionRecord,
                            ref infLastUpdate, logSyncReport, dbEntities);
                    }

                    if (iResult == 0 && tables.PromotionAppliedTbls.Count > 0)
                    {
                        iResult = UpdateTable<BriviRen.DBEntity.promotion_applied_tbl, PromotionAppliedTbl>(
                            tables.PromotionAppliedTbls,
                            dbEntities.promotion_applied_tbl,
                            "promotion_applied_tbl", null, null,
                            ref infLastUpdate, logSyncReport, dbEntities);
                    }
                    ts.Complete();
                }
            }
            LogUtil.WriteLog("END - Leave committing data of 'PROMOTION' module to database ", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return iResult;
        }

        /// <summary>
        /// Does nothing for promotions once the database update has run.
        /// </summary>
        public void FinalizePackage(BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate)
        {
        }
    }
}
