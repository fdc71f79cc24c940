using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;

namespace BriviRen.Services.LocalService.Impl
{
    /// <summary>
    /// InventoryLocalService
    /// </summary>
    public partial class InventoryLocalService : IInventoryLocalService
    {
        #region Implementation of IInventoryLocalService

        /*POS Web Interface*/
        #region For POS Web Interface

        /// <summary>
        /// Search for All counter inventory.
        /// </summary>
        /// <returns>inventoryVI</returns>
        public inventory_tbl[] SearchCounterInventory()
        {
            inventory_tbl[] returnInventory = null;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Inventory type 1 is what the methods here treat as a counter; rows marked
                // deleted are excluded.
                returnInventory = entities.inventory_tbl.Where(x => x.inventory_type == 1 && !x.delete_flag).ToArray();
            }
            // Releases the shared connections after the context is disposed; most methods here end
            // this way.
            SQLConnectionManager.CloseSharedConnections();
            return returnInventory;
        }

        /// <summary>
        /// Search for counter inventory by counter code.
        /// </summary>
        /// <returns>inventoryVI</returns>
        public inventory_tbl GetCounter(string counterCode)
        {
            inventory_tbl returnInventory;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // SingleOrDefault throws if more than one undeleted counter shares the code, and
                // returns null if none does.
                returnInventory = entities.inventory_tbl.Where(x => x.inventory_type == 1 && x.counter_code == counterCode && !x.delete_flag).SingleOrDefault();
            }
            SQLConnectionManager.CloseSharedConnections();
            return returnInventory;
        }

         /// <summary>
        /// Search for counter inventory by brand codes.
        /// </summary>
        /// <returns>inventoryVI</returns>
        public inventory_tbl[] SearchCounterInventoryByBrands(string[] brandCodes)
        {
            inventory_tbl[] counter = null;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                counter =
                    entities.inventory_tbl.Where(
                        x => x.inventory_type == 1 && brandCodes.Contains(x.brand_code) && !x.delete_flag).ToArray();
            }
            SQLConnectionManager.CloseSharedConnections();
            return counter;
        }

        /// <summary>
        /// Search for counter inventory by region code.
        /// </summary>
        /// <returns>inventoryVI</returns>
        public inventory_tbl[] SearchCounterInventoryByRegions(string[] regionCodes)
        {
            inventory_tbl[] returnInventory = null;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Regions are matched against association_code. Unlike the other lookups, this one
                // does not close the shared connections.
                returnInventory = entities.inventory_tbl.Where(x => x.inventory_type == 1 && regionCodes.Contains(x.association_code) && !x.delete_flag).ToArray();
            }

            return returnInventory;
        }

        /// <summary>
        /// Get All inventory
        /// </summary>
        /// <returns></returns>
        public inventoryVO[] GetAllInventory()
        {
            inventoryVO[] results = null;

            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Projects only these fields in the query, so whole rows are not loaded.
                results = entities.inventory_tbl.Where(x => x.delete_flag == false).Select(i => new inventoryVO()
                {
                    inventoryId = i.inventory_id,
                    inventoryCode = i.inventory_code,
                    inventoryName = i.inventory_name,
                    inventoryType = i.inventory_type,
                    brandCode = i.brand_code
                }).ToArray();
            }
            SQLConnectionManager.CloseSharedConnections();
            return results;
        }

        public inventoryVO[] GetInventoryByCounter(string counterCode)
        {
            inventoryVO[] results = null;

            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Unlike GetAllInventory, brandCode is left unset here.
                results = entities.inventory_tbl.Where(x => x.delete_flag == false && x.counter_code == counterCode).Select(i => new inventoryVO()
                {
                    inventoryId = i.inventory_id,
                    inventoryCode = i.inventory_code,
                    inventoryName = i.inventory_name,
                    inventoryType = i.inventory_type
                }).ToArray();
            }
            SQLConnectionManager.CloseSharedConnections();
            return results;
        }

        /// <summary>
        /// Search for stock item by some specific criteria.
        /// </summary>
        /// <param name="condition">The search criteria.</param>
        /// <returns></returns>
        public stockItemVO[] SearchStockItem(stockItemSCO condition)
        {
            ICatalogLocalService localCatalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>();
            stockItemVO[] results = null;
            // build criteria
            var querySearch = BuildSearchCriteria(condition);
            Dictionary<string, Dictionary<string, string>> dicCategory = new Dictionary<string, Dictionary<string, string>>();
            // When the criteria return null or nothing, the method returns null rather than an
            // empty array.
            if (querySearch != null && querySearch.Count > 0)
            {
                dicCategory = BuildDicCategory();
                // paging
                if (condition.currentPage != -1)
                {
                    // currentPage is 1-based; with MAX_RECORD of 20, page 3 skips 40 rows and
                    // takes the next 20. A currentPage of -1 returns every match unpaged.
                    int skip = (condition.currentPage - 1) * BriviRen.Framework.Constants.MAX_RECORD;
                    int take = BriviRen.Framework.Constants.MAX_RECORD;

                    // Newest updates come first, so the page order follows UpdateDate descending.
                    querySearch = querySearch.OrderByDescending(x => x.UpdateDate).Skip(skip).Take(take).ToList();
                }

                // The result array is sized after paging, so it holds one page at most.
                results = new stockItemVO[querySearch.Count()];
                int i = 0;
                foreach (StockItemVO stockitem in querySearch)
                {
                    stockItemVO item = new stockItemVO();
                    item.itemVO = new itemDetailVO();
                    item.itemVO.sku = stockitem.SKU;
                    item.itemVO.upc = stockitem.Upc;
                    item.itemVO.elredexCode = stockitem.ElredexCode;
                    item.itemVO.itemNameVn = stockitem.ItemNameVN;
                    item.itemVO.itemNameEn = stockitem.ItemNameEN;
                    item.itemVO.brandDescription = GetCategoryNameValue(dicCategory, "BRAND", stockitem.BrandCode);
                    item.itemVO.axeDescription = GetCategoryNameValue(dicCategory, "AXE", stockitem.AxeCode);
                    item.itemVO.franchiseDescription = GetCategoryNameValue(dicCategory, "FRANCHISE", stockitem.FranchiseCode);
                    item.itemVO.categoryDescription = GetCategoryNameValue(dicCategory, "CATEGORY", stockitem.CategoryCode);
                    item.itemVO.functionDescription = GetCategoryNameValue(dicCategory, "FUNCTION", stockitem.FunctionCode);
                    item.itemVO.nuanceDescription = GetCategoryNameValue(dicCategory, "NUANCE", stockitem.NuanceCode); //nuance_code
                    item.totalQty = stockitem.TotalQty;
                    // get real price
                    item.itemVO.currentPrice = new priceVO();
                    // The price is looked up per item at the current time, one catalog call per
                    // row on the page.
                    item.itemVO.currentPrice.price = localCatalogService.GetPrice(stockitem.SKU, DateTime.Now);
                    // add inventoryCode and inventoryName
                    item.inventoryCode = stockitem.InventoryCode;
                    item.inventoryName = stockitem.InventoryName;
                    results[i] = item;
                    i++;
                }
            }

            return results;
        }

        /// <summary>
        /// BUILD DICTIONARY CATEOGRY
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> BuildDicCategory()
        {
            IMasterLocalService localMasterService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            string[] cateNames = new string[] {
                "BRAND", "AXE", "FRANCHISE",
                "FUNCTION", "CATEGORY", "NUANCE"
            };
            Dictionary<string, Dictionary<string, string>> dicCategory = new Dictionary<string, Dictionary<string, string>>();
            foreach (string cateName in cateNames)
            {
                itemClassVO[] itemClasses = localMasterService.GetProductHierarchyByClass(cateName);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // A class with no entries still gets an empty dictionary, so later lookups fall
                // back to the raw code instead of failing.
                if (itemClasses != null && itemClasses.Count() > 0)
                {
                    foreach (itemClassVO itemClass in itemClasses)
                    {
                        // Dictionary.Add throws on a repeated sapCode within one class, so each
                        // class must have unique codes.
                        dic.Add(itemClass.sapCode, itemClass.posName);
                    }
                }
                dicCategory.Add(cateName, dic);
            }
            return dicCategory;
        }

        /// <summary>
        /// Returns the posName for s_Key within catClass; when the class, the key, or either
        /// argument is empty, the code itself is returned unchanged, e.g. an unknown brand code
        /// "X1" shows as "X1".
        /// </summary>
        private string GetCategoryNameValue(Dictionary<string, Dictionary<string, string>> dicCat, string catClass, string s_Key)
        {
            string s_CateName = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string value = string.Empty;
            if (!string.IsNullOrEmpty(catClass) && !string.IsNullOrEmpty(s_Key))
            {
                if (dicCat.TryGetValue(catClass, out dic))
                {
                    if (dic.TryGetValue(s_Key, out value))
                    {
                        // Reads the same entry that TryGetValue already put into value.
                        s_CateName = dicCat[catClass][s_Key];
                    }
                    else
                    {
                        s_CateName = s_Key;
                    }
                }
                else
                {
                    s_CateName = s_Key;
                }
            }
            else
            {
                s_CateName = s_Key;
            }
            return s_CateName;
        }

        /// <summary>
        /// Count the result rows after searching for stock item.
        /// </summary>
        /// <param name="condition">The search criteria.</param>
        public int CountStockItem(stockItemSCO condition)
        {
            int resultRows = 0;

            // build criteria
            var querySearch = BuildSearchCriteria(condition);
            if (querySearch != null && querySearch.Count > 0)
            {
                // The count covers all matches with no paging applied, so it serves as the total
                // for the paged list.
                resultRows = querySearch.Count();
            }

            return resultRows;
        }

        /// <summary>
        /// Sums TotalQty over every match, ignoring paging, and truncates the decimal total to a
        /// long; e.g. 10.5 + 2.25 gives 12.
        /// </summary>
        public long CountAvailableQuantiyStockItem(stockItemSCO condition)
        {
            decimal totalItemQty = 0;
            // build criteria
            var querySearch = BuildSearchCriteria(condition);
            if (querySearch != null && querySearch.Count > 0)
            {
                // Runs only when there are matches, so an empty search returns 0.
                totalItemQty = querySearch.Select(x => x.TotalQty).Sum(x => x);
            }
            return decimal.ToInt64(totalItemQty);
        }

        /// <summary>
        /// Search for inventory by some specific criteria.
        /// </summary>
        /// <param name="condition">The search criteria.</param>
        /// <returns>inventory array</returns>
        public inventoryVO[] SearchInventory(inventorySCO condition)
        {
            inventoryVO[] results = null;

            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<inventory_tbl> querySearch = entities.inventory_tbl;
                if (condition.belongCounterCodes != null && condition.belongCounterCodes.Count() > 0)
                {
                    // Empty code lists are ignored rather than filtering everything out.
                    querySearch = querySearch.Where(x => condition.belongCounterCodes.Contains(x.counter_code));
                }
                if (condition.brandCodes != null && condition.brandCodes.Count() > 0)
                {
                    querySearch = querySearch.Where(x => condition.brandCodes.Contains(x.brand_code));
                }
                // Filters on the eq value of the type condition; no deleted-flag filter is applied
                // here, unlike the other lookups.
                if (condition.inventoryType != null)
                {
                    querySearch = querySearch.Where(x => x.inventory_type == condition.inventoryType.eq);
                }

                // Nothing is returned (null, not an empty array) when no inventory matches.
                if (querySearch != null && querySearch.Count() > 0)
                {
                    // Sort by counter code then inventory code
                    var returnInventory = querySearch.OrderBy(it => it.counter_code).ThenBy(it => it.inventory_code).Select(it => new inventoryVO()
                    {
                        inventoryId = it.inventory_id,
                        inventoryCode = it.inventory_code,
                        inventoryName = it.inventory_name,
                        inventoryType = it.inventory_type
                    });

                    if (returnInventory.Count() > 0)
                    {
                        results = returnInventory.ToArray();
                    }
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return results;
        }

        /// <summary>
        /// GetIDByInventoryCode
        /// </summary>
        public int GetIDByInventoryCode(string inventoryCode)
        {
            int inventoryID = -1;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<int> queryFindInventoryId = entities.inventory_tbl.Where(iv => iv.inventory_code == inventoryCode && iv.delete_flag == false)
                                                             .Select(iv => iv.inventory_id);
                // Returns -1 when no undeleted inventory has the code; with several matches the
                // first one wins.
                if (queryFindInventoryId != null && queryFindInventoryId.Count() > 0)
                {
                    inventoryID = queryFindInventoryId.FirstOrDefault();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return inventoryID;
        }

        /// <summary>
        /// GetCodeByInventoryID
        /// </summary>
        public string GetCodeByInventoryID(int inventoryID)
        {
            string inventoryCode = string.Empty;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // No deleted-flag filter, so a deleted inventory's code is still found; an unknown
                // id yields an empty string.
                IQueryable<string> queryFindInventoryCode = entities.inventory_tbl.Where(iv => iv.inventory_id == inventoryID)
                                                             .Select(iv => iv.inventory_code);
                if (queryFindInventoryCode != null && queryFindInventoryCode.Count() > 0)
                {
                    inventoryCode = queryFindInventoryCode.FirstOrDefault();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return inventoryCode;
        }

        /// <summary>
        /// AddTransaction
        /// </summary>
        /// <param name="tran"></param>
        /// <param name="tranDetails"></param>
        /// <returns></returns>
        public long AddTransaction(transaction_tbl tran, List<transaction_detail_tbl> tranDetails)
        {
            long tranID = -1;
            string query;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The transaction row, every stock update or insert and every detail row commit
                // together; if anything throws before Complete, disposing the scope rolls all of
                // it back, including the raw SQL commands.
                using (TransactionScope trans = new TransactionScope())
                {
                    DbSet<transaction_tbl> TransactionTbl = entities.transaction_tbl;
                    DbSet<transaction_detail_tbl> tblTransactionDetail = entities.transaction_detail_tbl;
                    DbSet<inventory_detail_tbl> inventoryDetailTbl = entities.inventory_detail_tbl; ;
                    int? inventoryId = tran.inventory_id;
                    string sku = string.Empty;
                    decimal qty = 0;

                    // The header row is saved first so its generated transaction_id exists before
                    // any detail row is linked to it.
                    TransactionTbl.Add(tran);
                    entities.SaveChanges();
                    tranID = tran.transaction_id;
                    foreach (var item in tranDetails)
                    {
                        sku = item.sku;
                        qty = item.qty;
                        // Adds the quantity in the database itself (real_qty = real_qty + qty)
                        // rather than reading and writing back, so the store applies the increment
                        // in a single statement; a negative qty lowers the on-hand count. The
                        // {0}..{2} placeholders are sent as parameters, not pasted into the text.
                        query = "UPDATE inventory_detail_tbl SET real_qty = real_qty+ {0} ";
                        query += " WHERE sku = {1} AND inventory_id = {2};";
                        int result = entities.Database.ExecuteSqlCommand(query, qty, sku, inventoryId);
                        entities.SaveChanges();
                        // Zero affected rows means no inventory_detail_tbl row exists yet for this
                        // sku and inventory, so the first transaction for a pair creates it with
                        // qty as the starting real_qty. A sku repeated within tranDetails updates
                        // the row the earlier line inserted.
                        if (result == 0)
                        {
                            //INSERT NEW
                            query = "INSERT INTO inventory_detail_tbl(real_qty,sku,inventory_id,update_date) VALUES({0},{1},{2},{3})";
                            entities.Database.ExecuteSqlCommand(query, qty, sku, inventoryId, tran.update_date);
                            entities.SaveChanges();
                        }
                        // Each detail is stamped with the new header id just before it is added;
                        // the caller's detail objects are changed in place.
                        item.transaction_id = tranID;
                        tblTransactionDetail.Add(item);
                        entities.SaveChanges();
                    }
                    trans.Complete();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return tranID;
        }

        /// <summary>
        /// AddTransaction
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="tranTbl"></param>
        /// <param name="transDetailTbls"></param>
        /// <returns></returns>
        public long AddTransaction(RmsEntities dbContext, transaction_tbl tranTbl, transaction_detail_tbl[] transDetailTbls)
        {
            // Same steps as the other overload but on a caller-supplied context, with no
            // transaction scope and no connection cleanup; whether the work is atomic depends on
            // the caller.
            long tranID = -1;
            string query;
            DbSet<transaction_tbl> TransactionTbl = dbContext.transaction_tbl;
            DbSet<transaction_detail_tbl> tblTransactionDetail = dbContext.transaction_detail_tbl;
            DbSet<inventory_detail_tbl> tblInventoryDetail = dbContext.inventory_detail_tbl; ;
            int? inventoryId = tranTbl.inventory_id;
            string sku = string.Empty;
            decimal qty = 0;

            TransactionTbl.Add(tranTbl);
            dbContext.SaveChanges();
            tranID = tranTbl.transaction_id;
            foreach (var item in transDetailTbls)
            {
                sku = item.sku;
                qty = item.qty;
                query = "UPDATE inventory_detail_tbl SET real_qty = real_qty+ {0} ";
                query += " WHERE sku = {1} AND inventory_id = {2};";
                int result = dbContext.Database.ExecuteSqlCommand(query, qty, sku, inventoryId);
                dbContext.SaveChanges();
                if (result == 0)
                {
                    //INSERT NEW
                    query = "INSERT INTO inventory_detail_tbl(real_qty,sku,inventory_id,update_date) VALUES({0},{1},{2},{3})";
                    dbContext.Database.ExecuteSqlCommand(query, qty, sku, inventoryId, tranTbl.update_date);
                    dbContext.SaveChanges();
                }
                item.transaction_id = tranID;
                tblTransactionDetail.Add(item);
                dbContext.SaveChanges();
            }

            return tranID;
        }

        /// <summary>
        /// Reset Local Inventory Data
        /// </summary>
        public void ResetLocalInventory() 
        {
            string query;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Detail rows are deleted before their header rows so that rows referencing
                // transaction_tbl are gone first.
                query = "DELETE FROM transaction_detail_tbl;";
                entities.Database.ExecuteSqlCommand(query);
                query = "DELETE FROM transaction_tbl;";
                entities.Database.ExecuteSqlCommand(query);
                query = "DELETE FROM inventory_detail_tbl;";
                entities.Database.ExecuteSqlCommand(query);
                // Clearing the last download markers for the two transaction tables makes the next
                // synchronisation fetch them from the start, matching the now empty local tables.
                // Each statement runs on its own, so a failure part way leaves the earlier deletes
                // in place.
                query = "UPDATE synchronization_tbl SET last_down_date = NULL, last_down_id = NULL " +
                        "WHERE table_name IN ('transaction_tbl','transaction_detail_tbl');";
                entities.Database.ExecuteSqlCommand(query);
                entities.SaveChanges();
            }
        }

        #endregion For POS Web Interface

        #endregion Implementation of IInventoryLocalService
    }
}
