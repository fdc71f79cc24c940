/*
 * Reads and updates the local inventory database for the POS web interface through the Entity
 * Framework context from CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities. Most methods
 * open that context in a using block, run one query, materialise the result inside the block and
 * call SQLConnectionManager.CloseSharedConnections afterwards. The stock search methods
 * (SearchStockItem, CountStockItem, CountAvailableQuantiyStockItem) share BuildSearchCriteria,
 * which loads every matching stock line into memory; SearchStockItem then pages that list, turns
 * category codes into names through BuildDicCategory and GetCategoryNameValue, and prices each row
 * through the catalog service. Both AddTransaction overloads save a transaction header, then for
 * each detail raise or create the matching inventory_detail_tbl row with raw SQL and save the
 * detail under the header's id. ResetLocalInventory empties the transaction and stock tables.
 */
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
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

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
            // The context is disposed when the using block ends, so every query below is run with
            // ToArray, SingleOrDefault or ToList before the block closes.
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // inventory_type 1 selects counter inventories, and rows with delete_flag set are
                // left out.
                returnInventory = entities.inventory_tbl.Where(x => x.inventory_type == 1 && !x.delete_flag).ToArray();
            }
            // Runs after the context has been disposed, the same order used by most methods here.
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
                // SingleOrDefault gives null when no live counter has the code and throws
                // InvalidOperationException when more than one does, so a counter code is expected
                // to be unique among live counters.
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
                // brandCodes.Contains becomes an SQL IN list over brand_code, so an empty array
                // matches no counter.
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
                // Region codes are compared with association_code; an empty array matches no
                // counter.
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
                // Every live inventory of any type is returned, and only these five columns are
                // read from the database.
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

        /// <summary>
        /// Lists every live inventory of any type whose counter_code equals counterCode.
        /// </summary>
        public inventoryVO[] GetInventoryByCounter(string counterCode)
        {
            inventoryVO[] results = null;

            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The projection matches GetAllInventory except that brandCode is not filled.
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
            // The catalog service is resolved once per call and then asked for a price once per
            // result row.
            ICatalogLocalService localCatalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>();
            stockItemVO[] results = null;
            // build criteria
            var querySearch = BuildSearchCriteria(condition);
            // If nothing matches, results is never allocated and the method returns null rather
            // than an empty array.
            Dictionary<string, Dictionary<string, string>> dicCategory = new Dictionary<string, Dictionary<string, string>>();
            if (querySearch != null && querySearch.Count > 0)
            {
                // The category names are loaded only when there is at least one row to describe;
                // this makes one master-data call per hierarchy class.
                dicCategory = BuildDicCategory();
                // paging
                if (condition.currentPage != -1)
                {
                    // Paging runs in memory over the full match list, with a 1-based currentPage;
                    // -1 returns every row. If MAX_RECORD were 20, page 3 skips 40 rows and takes
                    // 20. Page 0 gives a negative skip, which Skip treats as zero, so it returns
                    // the first page.
                    int skip = (condition.currentPage - 1) * BriviRen.Framework.Constants.MAX_RECORD;
                    int take = BriviRen.Framework.Constants.MAX_RECORD;

                    // Stock lines are sorted newest update first before slicing, so page 1 holds
                    // the most recently updated lines; with currentPage -1 the rows keep the order
                    // of the query.
                    querySearch = querySearch.OrderByDescending(x => x.UpdateDate).Skip(skip).Take(take).ToList();
                }

                // The array is sized to the page (or to the whole list), and i fills it in the
                // same order as the list.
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
                    // Each code is replaced by its POS name from the master data. A code with no
                    // known name is shown as the code itself, for example brand "B01" with no
                    // entry stays "B01".
                    item.itemVO.brandDescription = GetCategoryNameValue(dicCategory, "BRAND", stockitem.BrandCode);
                    item.itemVO.axeDescription = GetCategoryNameValue(dicCategory, "AXE", stockitem.AxeCode);
                    item.itemVO.franchiseDescription = GetCategoryNameValue(dicCategory, "FRANCHISE", stockitem.FranchiseCode);
                    item.itemVO.categoryDescription = GetCategoryNameValue(dicCategory, "CATEGORY", stockitem.CategoryCode);
                    item.itemVO.functionDescription = GetCategoryNameValue(dicCategory, "FUNCTION", stockitem.FunctionCode);
                    item.itemVO.nuanceDescription = GetCategoryNameValue(dicCategory, "NUANCE", stockitem.NuanceCode); //nuance_code
                    item.totalQty = stockitem.TotalQty;
                    // get real price
                    item.itemVO.currentPrice = new priceVO();
                    // The price is taken for the SKU at the current time, which means one catalog
                    // call per row.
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
            // The six class names are the keys that SearchStockItem passes to
            // GetCategoryNameValue, so the two lists must be changed together.
            IMasterLocalService localMasterService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            string[] cateNames = new string[] {
                "BRAND", "AXE", "FRANCHISE",
                "FUNCTION", "CATEGORY", "NUANCE"
            };
            Dictionary<string, Dictionary<string, string>> dicCategory = new Dictionary<string, Dictionary<string, string>>();
            foreach (string cateName in cateNames)
            {
                // A class with no entries still gets an empty inner dictionary, so a lookup in
                // that class falls back to the code.
                itemClassVO[] itemClasses = localMasterService.GetProductHierarchyByClass(cateName);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                if (itemClasses != null && itemClasses.Count() > 0)
                {
                    foreach (itemClassVO itemClass in itemClasses)
                    {
                        // Dictionary.Add throws ArgumentException for a second entry with the same
                        // sapCode in one class, and ArgumentNullException for a null sapCode.
                        dic.Add(itemClass.sapCode, itemClass.posName);
                    }
                }
                dicCategory.Add(cateName, dic);
            }
            return dicCategory;
        }

        /// <summary>
        /// Returns the name stored under s_Key in the catClass dictionary. It returns s_Key
        /// unchanged when either argument is null or empty, when the class is absent, or when the
        /// key is not listed. For example, ("AXE", "A1") gives the posName of A1 if it is known and
        /// "A1" if it is not; a null key gives null.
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
            // The count covers every match and ignores currentPage, so it gives the total row
            // count for a pager over SearchStockItem.
            int resultRows = 0;

            // build criteria
            var querySearch = BuildSearchCriteria(condition);
            if (querySearch != null && querySearch.Count > 0)
            {
                resultRows = querySearch.Count();
            }

            return resultRows;
        }

        /// <summary>
        /// Sums the real quantity of every matching stock line, without paging, using the same
        /// filters as SearchStockItem.
        /// </summary>
        public long CountAvailableQuantiyStockItem(stockItemSCO condition)
        {
            decimal totalItemQty = 0;
            // build criteria
            var querySearch = BuildSearchCriteria(condition);
            if (querySearch != null && querySearch.Count > 0)
            {
                totalItemQty = querySearch.Select(x => x.TotalQty).Sum(x => x);
            }
            // decimal.ToInt64 truncates toward zero, so lines of 2.5 and 3.75 give 6.25 and return
            // 6. A sum outside the long range throws OverflowException.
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
                // A filter is added only for each criterion that is set. With none set, every
                // inventory row is returned, including deleted ones, because no delete_flag filter
                // is applied here.
                IQueryable<inventory_tbl> querySearch = entities.inventory_tbl;
                if (condition.belongCounterCodes != null && condition.belongCounterCodes.Count() > 0)
                {
                    querySearch = querySearch.Where(x => condition.belongCounterCodes.Contains(x.counter_code));
                }
                if (condition.brandCodes != null && condition.brandCodes.Count() > 0)
                {
                    querySearch = querySearch.Where(x => condition.brandCodes.Contains(x.brand_code));
                }
                // Only the eq part of the inventoryType criterion is applied.
                if (condition.inventoryType != null)
                {
                    querySearch = querySearch.Where(x => x.inventory_type == condition.inventoryType.eq);
                }

                // Count() runs its own COUNT query before the select; when nothing matches,
                // results stays null.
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

                    // The sorted projection is counted again and then read by ToArray, so any
                    // match returns an array ordered by counter code and then by inventory code.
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
            // -1 means no live inventory has the code; when several do, FirstOrDefault takes one
            // of them with no ordering applied.
            int inventoryID = -1;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<int> queryFindInventoryId = entities.inventory_tbl.Where(iv => iv.inventory_code == inventoryCode && iv.delete_flag == false)
                                                             .Select(iv => iv.inventory_id);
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
            // Deleted inventories are matched here too, unlike in GetIDByInventoryCode; an unknown
            // id returns an empty string.
            string inventoryCode = string.Empty;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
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
                // The header, every stock update and every detail commit together when Complete is
                // called; an exception before that rolls all of them back when the scope is
                // disposed.
                using (TransactionScope trans = new TransactionScope())
                {
                    DbSet<transaction_tbl> TransactionTbl = entities.transaction_tbl;
                    DbSet<transaction_detail_tbl> tblTransactionDetail = entities.transaction_detail_tbl;
                    DbSet<inventory_detail_tbl> inventoryDetailTbl = entities.inventory_detail_tbl; ;
                    int? inventoryId = tran.inventory_id;
                    string sku = string.Empty;
                    decimal qty = 0;

                    TransactionTbl.Add(tran);
                    // The header is saved first so that its transaction_id can be read back and
                    // set on each detail.
                    entities.SaveChanges();
                    tranID = tran.transaction_id;
                    foreach (var item in tranDetails)
                    {
                        sku = item.sku;
                        qty = item.qty;
                        // The {0}..{2} placeholders are sent by ExecuteSqlCommand as parameters.
                        // The stock line of the transaction's inventory grows by qty, so a
                        // negative qty lowers it: real_qty 10 with qty -3 becomes 7.
                        query = "UPDATE inventory_detail_tbl SET real_qty = real_qty+ {0} ";
                        query += " WHERE sku = {1} AND inventory_id = {2};";
                        int result = entities.Database.ExecuteSqlCommand(query, qty, sku, inventoryId);
                        entities.SaveChanges();
                        // Zero rows updated means the inventory has no stock line for this SKU
                        // yet, so one is inserted with qty as its quantity and the header's
                        // update_date as its date.
                        if (result == 0)
                        {
                            //INSERT NEW
                            query = "INSERT INTO inventory_detail_tbl(real_qty,sku,inventory_id,update_date) VALUES({0},{1},{2},{3})";
                            entities.Database.ExecuteSqlCommand(query, qty, sku, inventoryId, tran.update_date);
                            entities.SaveChanges();
                        }
                        // Each detail is linked to the header before it is added and saved.
                        item.transaction_id = tranID;
                        tblTransactionDetail.Add(item);
                        entities.SaveChanges();
                    }
                    // This runs only after every detail has been saved; without it, the scope's
                    // dispose rolls back all the work.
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
            // Does the same work as the other overload, but on a context the caller supplies. It
            // opens no transaction scope, does not dispose the context and does not close
            // connections, so atomicity and cleanup are left to the caller.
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
                // A zero count here, as in the other overload, leads to inserting a new stock line
                // for the SKU.
                int result = dbContext.Database.ExecuteSqlCommand(query, qty, sku, inventoryId);
                dbContext.SaveChanges();
                if (result == 0)
                {
                    //INSERT NEW
                    query = "INSERT INTO inventory_detail_tbl(real_qty,sku,inventory_id,update_date) VALUES({0},{1},{2},{3})";
                    dbContext.Database.ExecuteSqlCommand(query, qty, sku, inventoryId, tranTbl.update_date);
                    dbContext.SaveChanges();
                }
                // The header id, read back after the first SaveChanges, links each detail.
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
                // transaction_detail_tbl is emptied before transaction_tbl, the table its
                // transaction_id values refer to. Stock lines are cleared last.
                query = "DELETE FROM transaction_detail_tbl;";
                entities.Database.ExecuteSqlCommand(query);
                query = "DELETE FROM transaction_tbl;";
                entities.Database.ExecuteSqlCommand(query);
                query = "DELETE FROM inventory_detail_tbl;";
                entities.Database.ExecuteSqlCommand(query);
                // Clearing the last download markers for the emptied tables makes the next
                // synchronisation fetch the transactions and the stock from the start, matching the
                // now empty local tables. Each statement runs on its own, so a failure part way
                // leaves the earlier deletes in place.
                query = "UPDATE synchronization_tbl SET last_down_date = NULL, last_down_id = NULL " +
                        "WHERE table_name IN ('transaction_tbl','transaction_detail_tbl','inventory_detail_tbl');";
                entities.Database.ExecuteSqlCommand(query);
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Stock of one item at one inventory. The code matches the item's SKU or its UPC (an exact
        /// SKU match is preferred), and a live stock row is preferred to a deleted one. deleteFlag1
        /// tells whether the inventory is deleted, deleteFlag2 whether the stock row is. Returns
        /// null when the inventory holds no stock row for the item.
        /// </summary>
        public InventoryServices.inventoryDetailVO GetInventoryByUpc(string upc, string inventoryCode)
        {
            InventoryServices.inventoryDetailVO result = null;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The orderby places an exact SKU match before a UPC match, and then false delete
                // flags before true ones. For example, if the code is one item's SKU and another
                // item's UPC, the SKU item wins; among rows of the same item, a live stock line
                // comes first. The inventory is matched by code whether or not it is deleted.
                result = (from d in entities.inventory_detail_tbl
                          join inv in entities.inventory_tbl on d.inventory_id equals inv.inventory_id
                          join i in entities.item_tbl on d.sku equals i.sku
                          where inv.inventory_code == inventoryCode && (i.sku == upc || i.upc == upc)
                          orderby (i.sku == upc ? 0 : 1), d.delete_flag, i.delete_flag
                          select new InventoryServices.inventoryDetailVO
                          {
                              storeCode = inv.inventory_code,
                              sku = i.sku,
                              upc = i.upc,
                              name = i.item_name_en,
                              realQty = d.real_qty,
                              minQty = d.min_qty,
                              deleteFlag1 = inv.delete_flag,
                              deleteFlag2 = d.delete_flag
                          }).FirstOrDefault();
            }
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Ingredients of the item grouped by the allergy they belong to: the key is the allergy
        /// code (the customer's allergies are kept as these codes) and the value lists the names of
        /// the ingredients of that allergy, taken from the INGREDIENT categories, or their codes
        /// when no category names them. Ingredients without an allergy are left out; an item with
        /// none gives an empty dictionary.
        /// </summary>
        public Dictionary<string, List<string>> GetAllergiesInfoByItem(long itemID)
        {
            Dictionary<string, List<string>> allergies = new Dictionary<string, List<string>>();
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Rows with a null or empty allergy code are dropped in SQL, and the remaining
                // code pairs are read into memory once.
                var ingredients = entities.item_ingredient_tbl
                    .Where(x => x.item_id == itemID && x.allergies_code != null && x.allergies_code != "")
                    .Select(x => new { x.allergies_code, x.ingredient_code })
                    .ToList();
                if (ingredients.Count > 0)
                {
                    // The names of all distinct ingredient codes are fetched in one category
                    // query.
                    string[] ingredientCodes = ingredients.Select(x => x.ingredient_code).Distinct().ToArray();
                    Dictionary<string, string> ingredientNames = new Dictionary<string, string>();
                    foreach (var category in entities.category_tbl
                        .Where(c => c.category_class == CategoryConstant.INGREDIENT && ingredientCodes.Contains(c.category_code))
                        .Select(c => new { c.category_code, c.category_name }))
                    {
                        // If a category code appears more than once, the first name read is kept.
                        if (!ingredientNames.ContainsKey(category.category_code))
                        {
                            ingredientNames.Add(category.category_code, category.category_name);
                        }
                    }
                    foreach (var ingredient in ingredients)
                    {
                        string name;
                        // With rows (A1, ING1), (A1, ING2) and (A2, ING1), where ING1 is named
                        // "Peanut" and ING2 has no name, the result is A1 -> [Peanut, ING2] and A2
                        // -> [Peanut].
                        if (ingredient.ingredient_code == null || !ingredientNames.TryGetValue(ingredient.ingredient_code, out name) || string.IsNullOrEmpty(name))
                        {
                            name = ingredient.ingredient_code;
                        }
                        List<string> names;
                        // The allergy key is created even when no name gets added, so a row with a
                        // null ingredient code leaves that allergy with an empty list.
                        if (!allergies.TryGetValue(ingredient.allergies_code, out names))
                        {
                            names = new List<string>();
                            allergies.Add(ingredient.allergies_code, names);
                        }
                        // Each name is listed once per allergy, even when several rows give it.
                        if (!string.IsNullOrEmpty(name) && !names.Contains(name))
                        {
                            names.Add(name);
                        }
                    }
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return allergies;
        }

        /// <summary>
        /// Runs the stock search of the criteria on the local stock: one row per stock line
        /// (inventory_detail_tbl) with its item and inventory, every match, unpaged. Each text
        /// criterion matches by eq (exact), like (contains) and in (one of the list); the axis,
        /// franchise, function and category criteria match either the name or the code. The
        /// quantity criterion compares the real quantity (eq, gt, lt as specified). Deleted items
        /// and inventories are left out, and so are deleted stock lines unless deleteFlag is
        /// specified, which then selects the stock lines by their flag.
        /// </summary>
        private List<StockItemVO> BuildSearchCriteria(stockItemSCO condition)
        {
            List<StockItemVO> results = new List<StockItemVO>();
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // The query stays an IQueryable, so every filter below is added to the same SQL
                // statement. Each name column comes from a subquery that takes the first matching
                // name, or null when there is none.
                IQueryable<StockRow> query = from d in entities.inventory_detail_tbl
                                             join i in entities.item_tbl on d.sku equals i.sku
                                             join inv in entities.inventory_tbl on d.inventory_id equals inv.inventory_id
                                             where !i.delete_flag && !inv.delete_flag
                                             select new StockRow
                                             {
                                                 SKU = i.sku,
                                                 Upc = i.upc,
                                                 ElredexCode = i.elredex_code,
                                                 ItemNameVN = i.item_name_vn,
                                                 ItemNameEN = i.item_name_en,
                                                 ItemStatus = i.item_status,
                                                 ItemType = i.item_type,
                                                 InventoryCode = inv.inventory_code,
                                                 InventoryName = inv.inventory_name,
                                                 BrandCode = i.brand_code,
                                                 AxeCode = i.axe_code,
                                                 AxeName = entities.axis_tbl.Where(a => a.axis_code == i.axe_code).Select(a => a.axis_name).FirstOrDefault(),
                                                 FranchiseCode = i.franchise_code,
                                                 FranchiseName = entities.franchise_tbl.Where(f => f.franchise_code == i.franchise_code).Select(f => f.franchise_name).FirstOrDefault(),
                                                 FunctionCode = i.function_code,
                                                 FunctionName = entities.function_tbl.Where(f => f.function_code == i.function_code).Select(f => f.function_name).FirstOrDefault(),
                                                 CategoryCode = i.category_code,
                                                 CategoryName = entities.class_tbl.Where(c => c.class_code == i.category_code).Select(c => c.class_name).FirstOrDefault(),
                                                 NuanceCode = i.nuance_code,
                                                 TotalQty = d.real_qty,
                                                 UpdateDate = d.update_date,
                                                 Deleted = d.delete_flag
                                             };

                // With deleteFlagSpecified, deleteFlag true returns only deleted stock lines and
                // false only live ones; without it, only live lines are returned.
                if (condition.deleteFlagSpecified)
                {
                    bool deleteFlag = condition.deleteFlag;
                    query = query.Where(x => x.Deleted == deleteFlag);
                }
                else
                {
                    query = query.Where(x => !x.Deleted);
                }
                // The item type filter applies only when itemTypeSpecified is set.
                if (condition.itemTypeSpecified)
                {
                    int itemType = condition.itemType;
                    query = query.Where(x => x.ItemType == itemType);
                }
                // The string arguments are StockRow property names, so renaming a property means
                // changing these strings as well.
                query = LocalQueryHelper.WhereText(query, condition.inventoryCode, "InventoryCode");
                query = LocalQueryHelper.WhereText(query, condition.sku, "SKU");
                query = LocalQueryHelper.WhereText(query, condition.upc, "Upc");
                query = LocalQueryHelper.WhereText(query, condition.itemName, "ItemNameEN");
                query = LocalQueryHelper.WhereText(query, condition.itemNameVN, "ItemNameVN");
                query = LocalQueryHelper.WhereText(query, condition.itemStatus, "ItemStatus");
                query = LocalQueryHelper.WhereText(query, condition.brandCode, "BrandCode");
                query = LocalQueryHelper.WhereText(query, condition.axeName, "AxeName", "AxeCode");
                query = LocalQueryHelper.WhereText(query, condition.franchiseName, "FranchiseName", "FranchiseCode");
                query = LocalQueryHelper.WhereText(query, condition.functionName, "FunctionName", "FunctionCode");
                query = LocalQueryHelper.WhereText(query, condition.categoryName, "CategoryName", "CategoryCode");
                // Every specified bound is joined with AND; for example, gt 0 with lt 10 keeps
                // quantities strictly between 0 and 10.
                if (condition.quantity != null)
                {
                    if (condition.quantity.eqSpecified)
                    {
                        decimal eq = (decimal)condition.quantity.eq;
                        query = query.Where(x => x.TotalQty == eq);
                    }
                    if (condition.quantity.gtSpecified)
                    {
                        decimal gt = (decimal)condition.quantity.gt;
                        query = query.Where(x => x.TotalQty > gt);
                    }
                    if (condition.quantity.ltSpecified)
                    {
                        decimal lt = (decimal)condition.quantity.lt;
                        query = query.Where(x => x.TotalQty < lt);
                    }
                }

                // ToList runs the SQL. Only the fields read later are copied; ItemStatus,
                // ItemType, the four name columns and Deleted serve only for filtering.
                foreach (StockRow row in query.ToList())
                {
                    StockItemVO stockItem = new StockItemVO();
                    stockItem.SKU = row.SKU;
                    stockItem.Upc = row.Upc;
                    stockItem.ElredexCode = row.ElredexCode;
                    stockItem.ItemNameVN = row.ItemNameVN;
                    stockItem.ItemNameEN = row.ItemNameEN;
                    stockItem.InventoryCode = row.InventoryCode;
                    stockItem.InventoryName = row.InventoryName;
                    stockItem.BrandCode = row.BrandCode;
                    stockItem.AxeCode = row.AxeCode;
                    stockItem.FranchiseCode = row.FranchiseCode;
                    stockItem.CategoryCode = row.CategoryCode;
                    stockItem.FunctionCode = row.FunctionCode;
                    stockItem.NuanceCode = row.NuanceCode;
                    stockItem.TotalQty = row.TotalQty;
                    stockItem.UpdateDate = row.UpdateDate;
                    results.Add(stockItem);
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return results;
        }

        /// <summary>
        /// One stock line as read by BuildSearchCriteria, before it becomes a StockItemVO.
        /// </summary>
        private class StockRow
        {
            public string SKU { get; set; }
            public string Upc { get; set; }
            public string ElredexCode { get; set; }
            public string ItemNameVN { get; set; }
            public string ItemNameEN { get; set; }
            public string ItemStatus { get; set; }
            /// <summary>
            /// ItemType is compared with condition.itemType when itemTypeSpecified is set.
            /// </summary>
            public int ItemType { get; set; }
            public string InventoryCode { get; set; }
            public string InventoryName { get; set; }
            public string BrandCode { get; set; }
            public string AxeCode { get; set; }
            public string AxeName { get; set; }
            public string FranchiseCode { get; set; }
            public string FranchiseName { get; set; }
            public string FunctionCode { get; set; }
            public string FunctionName { get; set; }
            public string CategoryCode { get; set; }
            public string CategoryName { get; set; }
            public string NuanceCode { get; set; }
            /// <summary>
            /// TotalQty holds real_qty of the stock line. It is what SearchStockItem reports and
            /// what CountAvailableQuantiyStockItem sums.
            /// </summary>
            public decimal TotalQty { get; set; }
            public DateTime UpdateDate { get; set; }
            /// <summary>
            /// Deleted is the stock line's own delete_flag, the only delete flag that the
            /// deleteFlag criterion can select on.
            /// </summary>
            public bool Deleted { get; set; }
        }

        #endregion For POS Web Interface

        #endregion Implementation of IInventoryLocalService
    }
}
