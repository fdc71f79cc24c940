/*
 * Looks up catalog items by UPC or SKU and decides whether a quantity still fits within a
 * promotion's allocation. The item lookups either call the catalog service or query the local
 * entity tables, then cache the first match under the search key. The promotion checks combine
 * three numbers: quantities already given away on receipts, stock on hand in the store, and
 * per-store limits read from a spreadsheet named after the promotion code. All static methods
 * share one lazily resolved cache, keyed by UPC, by SKU, or by spreadsheet path plus "_" plus SKU.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Cache.MemCache;
using BriviRen.Common.FileUtils;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.CatalogServices;
using BriviRen.WSProxy.WcfCatalogService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace BriviRen.Common
{
    public class CatalogUtils
    {
        /// <summary>
        /// Resolved from the IoC container by whichever method first needs it, then shared by all
        /// callers. UPC, SKU and spreadsheet-based entries all live in this one store.
        /// </summary>
        static ICache cache;

        /// <summary>
        /// Returns null when the UPC is null or empty, or when an offline search finds nothing. An
        /// online search returns whatever array the service gives back.
        /// </summary>
        public static itemDetailVO[] SearchItems(string upc, bool searchOffline = false)
        {
            itemDetailVO[] items = null;
            if (!string.IsNullOrEmpty(upc))
            {
                if (!searchOffline)
                {
                    ICatalogService catalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                    // Searches for an exact UPC match and sets deleteFlagSpecified so that the
                    // deleteFlag = false condition is actually sent. Without it, deleted items
                    // could be returned.
                    itemSCO filter = new itemSCO
                    {
                        upc = new searchTextVO()
                        {
                            eq = upc
                        },
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    };

                    items = catalogService.searchItem(filter);
                }
                else
                {
                    using (var rmsEntites = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {

                        // Offline search excludes deleted rows, the same as the online filter.
                        var query = rmsEntites.item_tbl.Where(it => it.upc.Equals(upc) && !it.delete_flag);

                        // The Any check leaves items null rather than an empty array when no rows
                        // match.
                        if (query != null && query.Any())
                        {
                            // Copies only type, names, UPC and volume; other fields of the result
                            // stay at their defaults. A null volume becomes 0.
                            var result = query.Select(x => new itemDetailVO()
                            {
                                itemType = x.item_type
                                , itemNameEn = x.item_name_en
                                , itemNameVn = x.item_name_vn
                                , upc = x.upc
                                , volume = x.volume.HasValue ? x.volume.Value : 0


                            }).ToArray();
                            items = result;
                        }
                    }
                }
            }



            return items;
        }

        /// <summary>
        /// Looks in the shared cache first, keyed by the raw UPC, and falls back to SearchItems on
        /// a miss.
        /// </summary>
        public static itemDetailVO SearchItem(string upc, bool searchOffline = false)
        {
            itemDetailVO itemDetail = null;

            // The cache is resolved lazily here because the field is static and may not be set
            // yet.
            if (cache == null)
            {
                cache = IoC.Get<ICache>();
            }

            if (cache != null && !string.IsNullOrEmpty(upc))
            {

                // The cast yields null for a missing entry or one of another type, which sends
                // control to the search.
                itemDetail = cache.Pop(upc) as itemDetailVO;
            }

            if (itemDetail == null)
            {
                itemDetailVO[] itemVOs = SearchItems(upc, searchOffline);

                if (itemVOs != null)
                {
                    // Keeps only the first match. An empty array gives null, and that null is
                    // still pushed under the UPC.
                    itemDetail = itemVOs.FirstOrDefault();

                    cache.Push(upc, itemDetail);
                }
            }

            if (itemDetail != null && !string.IsNullOrEmpty(itemDetail.itemNameVn))
            {
                // Removes every single and double quote from the Vietnamese name on each return,
                // whether the item came from the cache or from a search. For example, Rượu "Đỏ"
                // becomes Rượu Đỏ.
                itemDetail.itemNameVn = itemDetail.itemNameVn.Replace("\'", "").Replace("\"", "");

            }

            return itemDetail;
        }

        /// <summary>
        /// Same flow as SearchItems, but matches on SKU. The offline projection here also copies
        /// the SKU.
        /// </summary>
        public static itemDetailVO[] SearchItemsBySku(string sku, bool searchOffline = false)
        {
            itemDetailVO[] items = null;
            if (!string.IsNullOrEmpty(sku))
            {
                if (!searchOffline)
                {
                    ICatalogService catalogService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                    itemSCO filter = new itemSCO
                    {
                        sku = new searchTextVO()
                        {
                            eq = sku
                        },
                        deleteFlag = false,
                        deleteFlagSpecified = true
                    };

                    items = catalogService.searchItem(filter);
                }
                else
                {
                    using (var rmsEntites = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {

                        var query = rmsEntites.item_tbl.Where(it => it.sku.Equals(sku) && !it.delete_flag);

                        if (query != null && query.Any())
                        {
                            var result = query.Select(x => new itemDetailVO()
                            {
                                itemType = x.item_type
                                , itemNameEn = x.item_name_en
                                , itemNameVn = x.item_name_vn
                                , upc = x.upc
                                , sku = x.sku
                                , volume = x.volume.HasValue ? x.volume.Value : 0


                            }).ToArray();

                            items = result;
                        }
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Same flow as SearchItem, keyed by SKU. Because UPC and SKU entries share one cache, a
        /// SKU equal to some UPC would read the other's entry.
        /// </summary>
        public static itemDetailVO SearchItemBySku(string sku, bool searchOffline = false)
        {
            itemDetailVO itemDetail = null;

            if (cache == null)
            {
                cache = IoC.Get<ICache>();
            }

            if (cache != null && !string.IsNullOrEmpty(sku))
            {

                itemDetail = cache.Pop(sku) as itemDetailVO;
            }

            if (itemDetail == null)
            {
                itemDetailVO[] itemVOs = SearchItemsBySku(sku, searchOffline);

                if (itemVOs != null)
                {
                    itemDetail = itemVOs.FirstOrDefault();

                    // Stores the first match, which may be null, under the SKU.
                    cache.Push(sku, itemDetail);
                }
            }

            if (itemDetail != null && !string.IsNullOrEmpty(itemDetail.itemNameVn))
            {
                itemDetail.itemNameVn = itemDetail.itemNameVn.Replace("\'", "").Replace("\"", "");

            }
            return itemDetail;
        }

        #region * Promotion *

        /// <summary>
        /// A zero in freeItem, avaiableItem or allocated means "look it up": the value is then
        /// computed by GetFreeQty, GetAvaiableQty or GetMaxQty. Each lookup is timed and logged
        /// even when the value was passed in.
        /// </summary>
        public static bool Calculator(decimal Qty, ItemWrapper item, string Code, decimal freeItem = 0, decimal avaiableItem = 0, decimal allocated = 0)
        {
            var stopWatcher = new Stopwatch();
            stopWatcher.Start();
            if (freeItem == 0)
            {
                freeItem = GetFreeQty(item, Code);
            }
            stopWatcher.Stop();
            LogUtil.WriteLog(string.Format("CatalogUtils.GetFreeQty execute with time: {0}, Promotion Code: {1} , SKU: {2}", stopWatcher.ElapsedMilliseconds, Code, item.SKU), LogCategory.General, TraceEventType.Information);
            stopWatcher.Reset();

            stopWatcher.Start();
            if (avaiableItem == 0)
            {
                avaiableItem = GetAvaiableQty(item);
            }
            stopWatcher.Stop();
            LogUtil.WriteLog(string.Format("CatalogUtils.GetAvaiableQty execute with time: {0}, Promotion Code: {1}, SKU: {2}", stopWatcher.ElapsedMilliseconds, Code, item.SKU), LogCategory.General, TraceEventType.Information);
            stopWatcher.Reset();

            stopWatcher.Start();
            if (allocated == 0)
            {
                allocated = GetMaxQty(item, Code);
            }
            stopWatcher.Stop();
            LogUtil.WriteLog(string.Format("CatalogUtils.GetMaxQty execute with time: {0}, Promotion Code: {1}, SKU: {2}", stopWatcher.ElapsedMilliseconds, Code, item.SKU), LogCategory.General, TraceEventType.Information);

            var result = false;
            // All four conditions must hold. For example, freeItem 3, allocated 5, Qty 2 and
            // available 10 gives true. With freeItem 5 and allocated 5, the allocation is used up
            // and the result is false.
            if (freeItem < allocated && Qty <= avaiableItem && avaiableItem > 0 && allocated > 0)
            {
                result = true;
            }

            LogUtil.WriteLog(string.Format("{0} <= {1} && {2} <= {3} && {3} >=0 && {1} >= 0, result is : {4}", freeItem, allocated, Qty, avaiableItem, result), LogCategory.General, TraceEventType.Information);
            return result;
        }

        /// <summary>
        /// Returns 0 when no spreadsheet exists for the code. Otherwise it returns the store/SKU
        /// limit from ReadFile, cached per path and SKU.
        /// </summary>
        public static int GetMaxQty(ItemWrapper item, string Code)
        {
            var stopWatcher = new Stopwatch();
            stopWatcher.Start();

            var isFreeVoucher = item.SKU.Contains("FREEVOUCHER");
            var allocated = 0;
            // The spreadsheet is found by file name: promotion code plus ".xlsx", passed through
            // GeneratePath.
            var path = FileUtils.FileUtils.GeneratePath(Code + ".xlsx");
            if (new System.IO.FileInfo(path).Exists)
            {
                if (cache == null)
                {
                    cache = IoC.Get<ICache>();
                }
                // The cache key combines the file path and the SKU, so each promotion file caches
                // each SKU separately.
                var result = cache.Pop(path + "_" + item.SKU);
                if (result == null)
                {
                    result = ReadFile(item, path);
                    cache.Push(path + "_" + item.SKU, result);
                }
                // The cached object is converted to int, since CountPromotionAllocated stores a
                // double under the same key format for the same code and SKU.
                allocated = Convert.ToInt32(result);
                Logger.Write("Allocated qty..." + allocated, "Promotion");
            }

            stopWatcher.Stop();
            LogUtil.WriteLog(string.Format("CatalogUtils.GetMaxQty execute with time: {0}, Promotion Code: {1}, SKU: {2}", stopWatcher.ElapsedMilliseconds, Code, item.SKU), LogCategory.General, TraceEventType.Information);
            return allocated;
        }

        /// <summary>
        /// Reads the first worksheet as text. Row 0 holds store headers, column 0 holds SKUs, and
        /// column 1 holds a per-row fallback quantity. It returns the number at the intersection of
        /// the matching row and the matching store column.
        /// </summary>
        public static int ReadFile(ItemWrapper item, string path)
        {
            var isFreeVoucher = item.SKU.Contains("FREEVOUCHER");
            var workbook = SpreadsheetGear.Factory.GetWorkbook(path);
            var worksheet = workbook.Worksheets[0];
            var xIndex = 0;
            var yIndex = 0;
            DataTable used = worksheet.UsedRange.GetDataTable(GetDataFlags.FormattedText | GetDataFlags.AllText);
            int total = 0, promotionAllocate = 0;
            // Both loops start at index 1, skipping the header row and the SKU column.
            if (used.Rows.Count > 0 || used.Columns.Count > 0)
            {
                for (var i = 1; i < used.Columns.Count; i++)
                {
                    // Matches a header that starts with the part of the item's store before the
                    // first '/'. For example, store "S01/A" matches a header "S01 North".
                    if (used.Rows[0][i].ToString().StartsWith(item.Store.Split('/')[0]))
                    {
                        yIndex = i;
                        break;
                    }
                }

                for (var j = 1; j < used.Rows.Count; j++)
                {
                    // Parsed before the match test, so when the loop breaks, promotionAllocate
                    // holds column 1 of the matched row. A non-number parses as 0.
                    int.TryParse(used.Rows[j][1].ToString(), out promotionAllocate);
                    if (!string.IsNullOrEmpty(used.Rows[j][0].ToString()))
                    {
                        // Free-voucher SKUs match any row starting with "FREEVOUCHER". Other SKUs
                        // match rows that start with the item's SKU.
                        if (isFreeVoucher)
                        {
                            if (used.Rows[j][0].ToString().StartsWith("FREEVOUCHER"))
                            {
                                xIndex = j;
                                break;
                            }
                        }
                        else if (used.Rows[j][0].ToString().StartsWith(item.SKU))
                        {
                            xIndex = j;
                            break;
                        }
                    }
                }
                // With no matching row, the value left over from the last row scanned is
                // discarded.
                if (xIndex == 0)
                {
                    promotionAllocate = 0;
                }
                // If no store column matched, yIndex stays 0, so this reads the SKU cell itself,
                // which usually does not parse as a number.
                int.TryParse(used.Rows[xIndex][yIndex].ToString(), out total);
            }

            // Falls back to the value in column 1 of the last row visited when the store/SKU cell
            // parses to zero, is negative or is not a number. If no row matched, the fallback is 0.
            return total <= 0 ? promotionAllocate : total;
        }

        /// <summary>
        /// Free vouchers and item types 4 and 5 report an available quantity of 1 without querying
        /// stock.
        /// </summary>
        public static int GetAvaiableQty(ItemWrapper item)
        {
            decimal allocatedAvaiable = Decimal.Zero;
            if (!(item.SKU.Contains("FREEVOUCHER") || item.itemType == 4 || item.itemType == 5))
            {
                using (var rmsEntity = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Joins inventory details to inventories to find the item's SKU in the
                    // inventory whose code equals item.Store, then takes the first real_qty found.
                    // No row gives 0.
                    allocatedAvaiable = rmsEntity
                               .inventory_detail_tbl.SelectMany(it => rmsEntity.inventory_tbl, (it, i) => new { it, i })
                               .Where(h => h.it.sku.Equals(item.SKU) && !h.it.delete_flag && h.it.inventory_id == h.i.inventory_id && h.i.inventory_code.Equals(item.Store))
                               .Select(h => h.it.real_qty).FirstOrDefault();
                }
            }
            else
            {
                allocatedAvaiable = 1;
            }

            Logger.Write("Available qty: " + allocatedAvaiable.ToString(), "Promotion");
            // The cast drops any fraction: 7.9 becomes 7.
            return (int)allocatedAvaiable;
        }

        /// <summary>
        /// Sums quantities on receipt lines carrying this promotion code. All free-voucher SKUs are
        /// counted together; other SKUs are counted by exact match.
        /// </summary>
        public static int GetFreeQty(ItemWrapper item, string Code)
        {
            if (item == null)
                return 0;

            var freeItem = 0;
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Limits the lines to those with a non-empty promotion code before the per-SKU
                // filtering below.
                IQueryable<sale_receipt_detail_tbl> details = entities.sale_receipt_detail_tbl.Where(s => s.promotion_code.Length > 0);
                if (item.SKU.Contains("FREEVOUCHER"))
                {
                    Logger.Write("This is free voucher product... " + item.Note, "Promotion");

                    // The Count check means Sum only runs when at least one line matches;
                    // otherwise freeItem stays 0.
                    if (details.Where(x => x.promotion_code.Equals(Code) && x.sku.Contains("FREEVOUCHER")).Count() > 0)
                    {
                        freeItem = (int)details.Where(x => x.promotion_code.Equals(Code) && x.sku.Contains("FREEVOUCHER")).Sum(x => x.quantity);
                    }
                }
                else
                {
                    Logger.Write("Count free item... " + item.SKU, "Promotion");
                    if (details.Where(x => x.promotion_code.Equals(Code) && x.sku.Equals(item.SKU)).Count() > 0)
                    {
                        freeItem = (int)details.Where(x => x.promotion_code.Equals(Code) && x.sku.Equals(item.SKU)).Sum(x => x.quantity);
                    }
                }
            }
            Logger.Write("Free qty: ..." + freeItem, "Promotion");
            return freeItem;
        }

        /// <summary>
        /// Passes Qty 0 and leaves all three limits to be looked up.
        /// </summary>
        public static bool Calculator(ItemWrapper item, string Code)
        {
            return Calculator(0, item, Code);
        }

        /// <summary>
        /// Checks whether the qty is within the promotion allocation of the item for the current store.
        /// </summary>
        /// <param name="Qty">Item qty</param>
        /// <param name="sku">Item SKU</param>
        /// <param name="Code">Promotion code</param>
        /// <returns></returns>
        public static bool CountPromotionAllocated(decimal Qty, string sku, string Code)
        {
            // Same lazy resolution of the shared cache as in the lookup methods.
            if (cache == null)
            {
                cache = IoC.Get<ICache>();
            }
            var allocated = 0.0;
            var path = FileUtils.FileUtils.GeneratePath(Code + ".xlsx");
            Logger.Write(string.Format("Start calculator item {0} with qty {1} at path {2}:..... :D", sku, Qty, path), "Promotion");
            // With no spreadsheet, or no cache, allocated stays 0. The result is then true only
            // for quantities whose integer part is 0 or below.
            if (new FileInfo(path).Exists && cache != null)
            {
                // Uses the same path-plus-SKU key as GetMaxQty, so an entry stored by either
                // method is read back by the other.
                var result = cache.Pop(path + "_" + sku);
                if (result == null)
                {
                    var newWorkBook = new Workbook();
                    newWorkBook.LoadDocument(path);
                    var newWorkSheet = newWorkBook.Worksheets[0];
                    var rowIndex = 0;
                    var colIndex = 0;
                    var rang = newWorkSheet.GetDataRange();
                    for (var i = 1; i < rang.ColumnCount; i++)
                    {
                        // The store column is matched against the configured store ID, not an
                        // item's store. A null text value, such as a numeric cell, counts as
                        // empty.
                        if ((newWorkSheet[0, i].Value.TextValue ?? string.Empty).StartsWith(Config.GetInstance.Store.ID))
                        {
                            colIndex = i;
                            break;
                        }
                    }

                    // Unlike ReadFile, there is no free-voucher rule and no column 1 fallback:
                    // only the SKU prefix in column 0 is matched.
                    for (int i = 1; i < rang.RowCount; i++)
                    {
                        if ((newWorkSheet[i, 0].Value.TextValue ?? string.Empty).StartsWith(sku))
                        {
                            rowIndex = i;
                            break;
                        }
                    }
                    // An unmatched row or column leaves its index at 0, so the value is read from
                    // the header row or the SKU column.
                    result = newWorkSheet[rowIndex, colIndex].Value.NumericValue;
                    Logger.Write(string.Format("Get row[{0}] and col[{1}].. is {2}.", rowIndex, colIndex, result), "Promotion");
                    cache.Push(path + "_" + sku, result);
                }
                allocated = Convert.ToDouble(result);
                Logger.Write("Get total promotion allocated..." + allocated, "Promotion");
            }

            // Both sides are truncated before comparing. For example, Qty 2.7 against an
            // allocation of 2.0 compares 2 with 2 and returns true.
            return (int)Qty <= (int)allocated;
        }
        #endregion
    }
}
