/*
 * Writes a downloaded master-data package into the database inside one new transaction.
 * DoUpdateToDatabase walks the table lists in a fixed order and hands each non-empty list to the
 * inherited UpdateTable. Config rows are the exception and go through raw SQL in updateConfigTbl
 * and SyncConfigTbl. Each step runs only while the running count is still zero, so the first list
 * that yields records ends the pass and later lists are not written by that call. The
 * infLastUpdate marker is passed by reference into every step that runs.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Transactions;
using BriviRen.Framework;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class MasterUpdate : TableUpdate<MasterUpdateTables>, ITableUpdate
    {

        /// <summary>
        /// Returns the count from the one group that yielded records, or zero when every list was
        /// empty or yielded nothing.
        /// </summary>
        public int DoUpdateToDatabase(ref BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            int processedRecords = 0;
            LogUtil.WriteLog("BEGIN - Enter committing data of 'MASTER' module to database", LogCategory.Sync, System.Diagnostics.TraceEventType.Information);
            // The context is disposed when the method leaves this block, so entities loaded here
            // do not outlive the call.
            using (BriviRen.DBEntity.RmsEntities entity = DBEntities)
            {
                // RequiresNew keeps this work apart from any ambient transaction and gives it a
                // 20-minute limit. If an exception escapes before Complete, disposing the scope
                // rolls back every write made inside it.
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, new TimeSpan(0, 20, 0)))
                {
                    // Example: with 0 credit card types and 5 payment types, this block is
                    // skipped. If payment types then return 5, every later check fails, so
                    // categories, countries and the rest are left untouched in this call.
                    if (processedRecords == 0 && this.tables.CreditCardTypeTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.credit_card_type_tbl, CreditCardTypeTbl>(
                            this.tables.CreditCardTypeTbls, entity.credit_card_type_tbl, "credit_card_type_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.PaymentTypeTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.payment_type_tbl, PaymentTypeTbl>(
                            this.tables.PaymentTypeTbls, entity.payment_type_tbl, "payment_type_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    // CategoryTbl.CopyTo looks up each parent by code with a database query. A
                    // parent is therefore found only if it is already stored when its child is
                    // copied.
                    if (processedRecords == 0 && this.tables.CategoryTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.category_tbl, CategoryTbl>(
                            this.tables.CategoryTbls, entity.category_tbl, "category_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    
                    // Geography tables run from country down to street in this order, and each one
                    // still waits for every earlier step to return zero.
                    if (processedRecords == 0 && this.tables.CountryTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.country_tbl, CountryTbl>(
                            this.tables.CountryTbls, entity.country_tbl, "country_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.ProvinceTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.province_tbl, ProvinceTbl>(
                            this.tables.ProvinceTbls, entity.province_tbl, "province_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.DistrictTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.district_tbl, DistrictTbl>(
                            this.tables.DistrictTbls, entity.district_tbl, "district_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.WardTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.ward_tbl, WardTbl>(
                            this.tables.WardTbls, entity.ward_tbl, "ward_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.StreetTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.street_tbl, StreetTbl>(
                            this.tables.StreetTbls, entity.street_tbl, "street_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    
                    if (processedRecords == 0 && this.tables.TypeTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.type_tbl, TypeTbl>(
                            this.tables.TypeTbls, entity.type_tbl, "type_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    // Config rows bypass UpdateTable and are written row by row with raw SQL.
                    if (processedRecords == 0 && this.tables.ConfigTbls.Count > 0)
                    {
                        processedRecords = updateConfigTbl(ref infLastUpdate, entity);
                    }
                    if (processedRecords == 0 && this.tables.ColorTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.color_tbl, SyncTables.Tables.ColorTbl>(
                            this.tables.ColorTbls, entity.color_tbl, "color_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.ClassTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.class_tbl, SyncTables.Tables.ClassTbl>(
                            this.tables.ClassTbls, entity.class_tbl, "class_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.FunctionTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.function_tbl, SyncTables.Tables.FunctionTbl>(
                            this.tables.FunctionTbls, entity.function_tbl, "function_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.SubFranchiseTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.sub_franchise_tbl, SyncTables.Tables.SubFranchiseTbl>(
                            this.tables.SubFranchiseTbls, entity.sub_franchise_tbl, "sub_franchise_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.FranchiseTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.franchise_tbl, SyncTables.Tables.FranchiseTbl>(
                            this.tables.FranchiseTbls, entity.franchise_tbl, "franchise_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.AxisTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.axis_tbl, SyncTables.Tables.AxisTbl>(
                            this.tables.AxisTbls, entity.axis_tbl, "axis_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    if (processedRecords == 0 && this.tables.BrandTbls.Count > 0)
                    {
                        processedRecords = this.UpdateTable<DBEntity.brand_tbl, SyncTables.Tables.BrandTbl>(
                            this.tables.BrandTbls, entity.brand_tbl, "brand_tbl",
                            null, null, ref infLastUpdate, logSyncReport, entity);
                    }
                    // Reached only when no step threw, and marks the transaction to commit when
                    // the scope is disposed.
                    tranScope.Complete();
                }

            }
            LogUtil.WriteLog("END - Leave committing data of 'MASTER' module to database", LogCategory.Sync, System.Diagnostics.TraceEventType.Information);
            return processedRecords;
        }

        /// <summary>
        /// Syncs every config row, counts each one and leaves infLastUpdate pointing at the last
        /// row in list order. With rows A then B, the marker ends with B's date as yyyy-MM-dd
        /// HH:mm:ss and B's key. A row with a null updateDate gives 2000-01-01 00:00:00 through
        /// LastUpdateDate.
        /// </summary>
        private int updateConfigTbl(ref BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate, BriviRen.DBEntity.RmsEntities entity)
        {
            int processedRecords = 0;
            foreach (SyncTables.Tables.ConfigTbl cgTbl in this.tables.ConfigTbls)
            {
                SyncConfigTbl(entity, cgTbl);
                ++processedRecords;

                infLastUpdate.lastDownloadDate = (cgTbl.LastUpdateDate).ToString("yyyy-MM-dd HH:mm:ss");
                infLastUpdate.lastDownloadId = cgTbl.configKey;
            }
            // Final save after the loop; the raw SQL commands already ran against the database as
            // each row was synced.
            entity.SaveChanges();
            return processedRecords;
        }

        /// <summary>
        /// Inserts a config key that is not stored yet, or updates an existing one according to its
        /// stored sync_config_flag. Values are passed as parameters for the {n} placeholders rather
        /// than spliced into the SQL text.
        /// </summary>
        private static void SyncConfigTbl(BriviRen.DBEntity.RmsEntities entity, SyncTables.Tables.ConfigTbl cgTbl)
        {

            BriviRen.DBEntity.config_tbl dbObj = entity.config_tbl.Where(o => o.config_key == cgTbl.configKey).FirstOrDefault();
            string cmd = "";
            if (dbObj == null)
            {
                // A new row takes every incoming field, including the incoming sync flag and
                // allow-change flag.
                cmd = "INSERT INTO config_tbl(config_key,config_value,sync_config_flag,allow_change_sync_config_flag,update_date) ";
                cmd += "VALUES({0},{1},{2},{3},{4});";
                entity.Database.ExecuteSqlCommand(cmd, cgTbl.configKey, cgTbl.configValue, cgTbl.syncConfigFlag,
                        cgTbl.allowChangeSyncConfigFlag, cgTbl.updateDate);
                entity.SaveChanges();
            }
            else
            {
                // When the stored flag allows syncing, the value and the allow-change flag are
                // overwritten. sync_config_flag itself is not changed by this update.
                if (dbObj.sync_config_flag == true)
                {
                    cmd = "UPDATE config_tbl ";
                    cmd += "SET config_key = {0}, config_value = {1}, ";
                    cmd += "allow_change_sync_config_flag = {2}, update_date = {3} ";
                    cmd += "WHERE config_key = {4};";
                    entity.Database.ExecuteSqlCommand(cmd, cgTbl.configKey, cgTbl.configValue,
                                                      cgTbl.allowChangeSyncConfigFlag, cgTbl.updateDate, cgTbl.configKey);

                }
                else
                {
                    // With syncing off for this key only update_date moves, so a locally set
                    // config_value survives the download.
                    cmd = "UPDATE config_tbl ";
                    cmd += "SET update_date = {0} ";
                    cmd += "WHERE config_key = {1};";
                    entity.Database.ExecuteSqlCommand(cmd, cgTbl.updateDate, cgTbl.configKey);
                }
                entity.SaveChanges();
            }
        }


        /// <summary>
        /// No work is done after the commit for this package type.
        /// </summary>
        public void FinalizePackage(BriviRen.WSProxy.WcfSyncService.lastDownload infLastUpdate)
        {

        }
    }

}
