/*
 * Defines the XML shape of a catalog sync package (items, item mappings and prices) and writes it
 * into the database through Entity Framework. CatalogUpdateTables holds the deserialized lists.
 * ItemTbl maps one item onto item_tbl and carries that item's service detail and ingredient
 * children. DoUpdateToDatabase writes items, then mappings, then prices inside one new
 * transaction. It passes OnUpdateItemTable as a callback for item rows, so each item's child rows
 * are rewritten against the item's database id. Every list starts empty, so a package without a
 * section simply skips that table.
 */
using System;
using System.Linq;
using System.Collections;
using System.Xml.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

using BriviRen.Synchronizer.Serialization.Tables;
using BriviRen.Synchronizer.Serialization;
using BriviRen.DBEntity;

using BriviRen.WSProxy.WcfSyncService;
using BriviRen.Framework;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// The XmlArrayItem type tells the serializer which class to create for each element of the
    /// untyped ArrayList, and the other members rely on those element types.
    /// </summary>
    [Serializable]
    public class CatalogUpdateTables
    {
        [XmlArray("ItemTbls")]
        [XmlArrayItem("ItemTbl", typeof(ItemTbl))]
        public ArrayList ItemTbls = new ArrayList();

        [XmlArray("ItemMappingTbls")]
        [XmlArrayItem("ItemMappingTbl", typeof(ItemMappingTbl))]
        public ArrayList ItemMappingTbls = new ArrayList();

        [XmlArray("PriceTbls")]
        [XmlArrayItem("PriceTbl", typeof(PriceTbl))]
        public ArrayList PriceTbls = new ArrayList();
    }

    /// <summary>
    /// Table "item_tbl".
    /// </summary>
    [Serializable]
    public class ItemTbl : EntityTableMapBase<item_tbl>
    {
        /// <summary>
        /// Used only for KeyID; CopyTo does not write it, and stored rows are matched by sku
        /// instead.
        /// </summary>
        public long itemId;

        public int itemType;

        public string sku;

        public string upc;

        public string elredexCode;

        public string itemNameEn;

        public string itemNameVn;

        public string description;

        public string baseUom;

        public string materialType;

        public string countryOrg;

        public string abcIndicator;

        public string itemStatus;

        public string brandCode;

        public string franchiseCode;

        public string subFranchiseCode;

        public string referenceCode;

        public string nuanceCode;

        public string axeCode;

        public string subAxeCode;

        public string functionCode;

        public string categoryCode;

        public string imagePath1;

        public string imagePath2;

        public string imagePath3;

        public decimal volume;

        public string note;

        public int defaultMinQty;

        public int defaultMaxQty;

        /// <summary>
        /// Children nested under each item; OnUpdateItemTable sets their itemId to the database id
        /// of the parent before writing them.
        /// </summary>
        [XmlArray("serviceDetailTbls")]
        [XmlArrayItem("ServiceDetailTbl", typeof(ServiceDetailTbl))]
        public ArrayList serviceDetailTbls = new ArrayList();

        // ingredient tbl
        [XmlArray("itemIngredientTbls")]
        [XmlArrayItem("ItemIngredientTbl", typeof(ItemIngredientTbl))]
        public ArrayList itemIngredientTbls = new ArrayList();


        [XmlIgnore]
        override public string KeyID
        {
            get { return this.itemId.ToString(); }
        }

        /// <summary>
        /// Writes every field whatever the stored values are and always returns true; item_id is
        /// left to the row itself.
        /// </summary>
        public override bool CopyTo(item_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            obj.sku = this.sku;
            obj.item_type = this.itemType;
            obj.upc = this.upc;
            obj.elredex_code = this.elredexCode;
            obj.item_name_en = this.itemNameEn;
            obj.item_name_vn = this.itemNameVn;
            obj.description = this.description;
            obj.base_uom = this.baseUom;
            obj.material_type = this.materialType;
            obj.country_org = this.countryOrg;
            obj.abc_indicator = this.abcIndicator;
            obj.item_status = this.itemStatus;
            obj.brand_code = this.brandCode;
            obj.franchise_code = this.franchiseCode;
            obj.sub_franchise_code = this.subFranchiseCode;
            obj.reference_code = this.referenceCode;
            obj.nuance_code = this.nuanceCode;
            obj.axe_code = this.axeCode;
            obj.sub_axe_code = this.subAxeCode;
            obj.function_code = this.functionCode;
            obj.category_code = this.categoryCode;
            obj.image_path_1 = this.imagePath1;
            obj.image_path_2 = this.imagePath2;
            obj.image_path_3 = this.imagePath3;
            obj.volume = this.volume;
            obj.note = this.note;
            obj.default_min_qty = this.defaultMinQty;
            obj.default_max_qty = this.defaultMaxQty;
            // LastUpdateDate and deleteFlag come from the base class rather than from this item's
            // own fields.
            obj.update_date = LastUpdateDate;
            obj.delete_flag = this.deleteFlag;
                     
            return true;
        }

        public override IQueryable<item_tbl> GetQuery(DbSet<item_tbl> tables, RmsEntities pEntity)
        {
            // Matching is by sku, so two package items with the same sku target the same stored
            // row.
            return tables.Where(tbl => tbl.sku == this.sku);
        }
    }

    [XmlRoot("Sync", Namespace = "", IsNullable = false)]
    public class CatalogUpdate : TableUpdate<CatalogUpdateTables>, ITableUpdate
    {
        // IMPLEMENT: ITableUpdate interface
        public void OnAddNewItemRecord(ItemTbl itemTbl, LogSyncInfo logSyncReport, RmsEntities p_Entity)
        {            
        }

        /// <summary>
        /// Clears the item's stored service detail and ingredient rows, then writes the package's
        /// children with item_id set to the stored item's id.
        /// </summary>
        private void OnUpdateItemTable(item_tbl dbObj, ItemTbl mapObj, LogSyncInfo logSyncReport, Boolean bUpdateExiting, RmsEntities p_Entity)
        {
            // Children get this local value by ref, so their updates never touch the caller's
            // infLastUpdate.
            lastDownload localUpdate = null;

            try
            {
                // Removing the old children first means the child rows left afterwards are the
                // ones written below from the package.
                DeleteRecords(p_Entity.service_detail_tbl.Where(o => o.item_id == dbObj.item_id), "service_detail_tbl", logSyncReport, p_Entity);
                DeleteRecords(p_Entity.item_ingredient_tbl.Where(o => o.item_id == dbObj.item_id), "item_ingredient_tbl", logSyncReport, p_Entity);
            }
            catch (UpdateException exp)
            {
                // On UpdateException the error goes to the "Sync" policy, and the method still
                // goes on to write the new children.
                ExceptionPolicy.HandleException(exp, "Sync");
                p_Entity.Entry(p_Entity.service_detail_tbl).Reload();
            }

            // When bUpdateExiting is false, dbObj is re-read from the database, replacing its
            // in-memory values, before its item_id is used below.
            if (!bUpdateExiting)
            {
                p_Entity.Entry(dbObj).Reload();
            }

            // Overwriting itemId ties each child to the stored item, and
            // ItemIngredientTbl.GetQuery matches on that id.
            foreach (ServiceDetailTbl serviceDetailTbl in mapObj.serviceDetailTbls)
            {
                serviceDetailTbl.itemId = dbObj.item_id;
            }
            UpdateTable<service_detail_tbl, ServiceDetailTbl>(mapObj.serviceDetailTbls, p_Entity.service_detail_tbl, "service_detail_tbl", null, null, ref localUpdate, logSyncReport, p_Entity);

            foreach (ItemIngredientTbl itemIngredientTbl in mapObj.itemIngredientTbls)
            {
                itemIngredientTbl.itemId = dbObj.item_id;
            }
            UpdateTable<item_ingredient_tbl, ItemIngredientTbl>(mapObj.itemIngredientTbls, p_Entity.item_ingredient_tbl, "item_ingredient_tbl", null, null, ref localUpdate, logSyncReport, p_Entity);            
        }

        /// <summary>
        /// Returns the first non-zero code from UpdateTable; once a table fails, the tables after
        /// it are skipped.
        /// </summary>
        public Int32 DoUpdateToDatabase(ref lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            Int32 nErrorCode = 0;


            LogUtil.WriteLog("BEGIN - Enter committing data of 'CATALOG' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            // The context comes from the base class and is disposed when this block ends.
            using (RmsEntities p_Entity = DBEntities)
            {
                // RequiresNew opens a transaction of its own, apart from any ambient one, and
                // gives it a 20-minute timeout.
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(20)))
                {
                    // Update item_tbl
                    if (nErrorCode == 0 && tables.ItemTbls.Count > 0)
                    {
                        // The callback makes every item row also rewrite its service detail and
                        // ingredient children.
                        nErrorCode = UpdateTable<item_tbl, ItemTbl>(tables.ItemTbls, p_Entity.item_tbl, "item_tbl", null, OnUpdateItemTable, ref infLastUpdate, logSyncReport, p_Entity);
                    }

                    // Update item_mapping_tbl
                    if (nErrorCode == 0 && tables.ItemMappingTbls.Count > 0)
                    {
                        nErrorCode = UpdateTable<item_mapping_tbl, ItemMappingTbl>(tables.ItemMappingTbls, p_Entity.item_mapping_tbl, "item_mapping_tbl", null, null, ref infLastUpdate, logSyncReport, p_Entity);
                    }

                    //Update prices_tbl
                    if (nErrorCode == 0 && tables.PriceTbls.Count > 0)
                    {
                        nErrorCode = UpdateTable<price_tbl, PriceTbl>(tables.PriceTbls, p_Entity.price_tbl, "price_tbl", null, null, ref infLastUpdate, logSyncReport, p_Entity);
                    }

                    // Complete runs whatever nErrorCode is, so rows written for tables before a
                    // failing one are committed; an exception leaves the scope without Complete
                    // and rolls everything back.
                    trans.Complete();
                }
            }
            LogUtil.WriteLog("END - Enter committing data of 'CATALOG' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            return nErrorCode;
        }

        public void FinalizePackage(lastDownload infLastUpdate)
        {
        }
    }
}
