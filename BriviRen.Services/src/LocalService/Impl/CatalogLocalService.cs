/*
 * Reads catalog items and prices from the database through an entities context, and turns item
 * rows into itemVO objects for callers. Each method opens its own context from
 * CALDAVIOCommonServicesProvider.Current, runs one LINQ query and materializes the rows before the
 * using block disposes the context. Most methods then call
 * SQLConnectionManager.CloseSharedConnections. Item lookups return either whole arrays, filtered
 * arrays, single items or lists. GetPrice walks the price rows for a SKU, newest update first, and
 * returns the first one that is in effect on the given date.
 */
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCatalogService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Services.LocalService.Impl
{
    /// <summary>
    /// Holds no state of its own apart from the Logger field, so each call stands alone and needs
    /// no set-up order.
    /// </summary>
    public class CatalogLocalService : ICatalogLocalService
    {
        public CatalogLocalService()
        {
        }

        /// <summary>
        /// Returns every item row, including rows with delete_flag set, with only the id, SKU,
        /// type, description and both names filled in.
        /// </summary>
        public itemVO[] GetAllItems()
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // ToArray runs the query while the context is still open; a deferred query
                // enumerated after the using block would fail on the disposed context.
                result = rmsEntities.item_tbl
                .Select(i => new itemVO
                {
                    itemId = i.item_id,
                    sku = i.sku,
                    itemType = i.item_type,
                    description = i.description,
                    itemNameEn = i.item_name_en,
                    itemNameVn = i.item_name_vn
                })
                .ToArray();
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Combines each given code filter with AND, and a filter is applied only when its in list
        /// is non-null and non-empty. The condition object itself is dereferenced without a check,
        /// so it must not be null.
        /// </summary>
        public itemVO[] SearchItem(itemSCO condition)
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query = rmsEntities.item_tbl.AsQueryable();

                if (condition.brandCode != null && condition.brandCode.@in != null
                    && condition.brandCode.@in.Count() > 0)
                {
                    // Contains on the local collection becomes an SQL IN list, so the filter runs
                    // in the database.
                    query = query.Where(x => (condition.brandCode.@in.Contains(x.brand_code)));
                }
                if (condition.axeCode != null && condition.axeCode.@in != null
                    && condition.axeCode.@in.Count() > 0)
                {
                    query = query.Where(x => (condition.axeCode.@in.Contains(x.axe_code)));
                }
                if (condition.franchiseCode != null && condition.franchiseCode.@in != null
                    && condition.franchiseCode.@in.Count() > 0)
                {
                    query = query.Where(x => (condition.franchiseCode.@in.Contains(x.franchise_code)));
                }
                if (condition.functionCode != null && condition.functionCode.@in != null
                    && condition.functionCode.@in.Count() > 0)
                {
                    query = query.Where(x => (condition.functionCode.@in.Contains(x.function_code)));
                }
                if (condition.categoryCode != null && condition.categoryCode.@in != null
                    && condition.categoryCode.@in.Count() > 0)
                {
                    query = query.Where(x => (condition.categoryCode.@in.Contains(x.category_code)));
                }

                // Count runs a separate query before the projection, so a search with no matches
                // returns null rather than an empty array. With all five filters skipped, every
                // item is returned.
                if (query.Count() > 0)
                {
                    // Unlike GetAllItems, this projection also fills upc. The code fields stay
                    // unset even though they were used for filtering.
                    result = query.Select(x => new itemVO()
                    {
                        itemId = x.item_id,
                        sku = x.sku,
                        upc = x.upc,
                        itemType = x.item_type,
                        description = x.description,
                        itemNameEn = x.item_name_en,
                        itemNameVn = x.item_name_vn,
                    }).ToArray();
                }
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Returns an empty array, not null, when no brand matches. Only brandCode among the code
        /// fields is copied, so callers can group the results by the code they searched on.
        /// </summary>
        public itemVO[] SearchItemByBrands(string[] brandCodes)
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                result = rmsEntities.item_tbl.Where(x => brandCodes.Contains(x.brand_code))
                 .Select(i => new itemVO
                 {
                     itemId = i.item_id,
                     sku = i.sku,
                     itemType = i.item_type,
                     description = i.description,
                     itemNameEn = i.item_name_en,
                     itemNameVn = i.item_name_vn,
                     brandCode = i.brand_code
                 })
                 .ToArray();
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Same pattern as SearchItemByBrands, filtering on axe_code and copying only axeCode into
        /// each result.
        /// </summary>
        public itemVO[] SearchItemByAxis(string[] AxisCodes)
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                result = rmsEntities.item_tbl.Where(x => AxisCodes.Contains(x.axe_code))
                 .Select(i => new itemVO
                 {
                     itemId = i.item_id,
                     sku = i.sku,
                     itemType = i.item_type,
                     description = i.description,
                     itemNameEn = i.item_name_en,
                     itemNameVn = i.item_name_vn,
                     axeCode = i.axe_code
                 })
                 .ToArray();
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Filters on franchise_code and copies only franchiseCode. An empty code array gives an
        /// empty result.
        /// </summary>
        public itemVO[] SearchItemByFranchies(string[] FranchieCodes)
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                result = rmsEntities.item_tbl.Where(x => FranchieCodes.Contains(x.franchise_code))
                 .Select(i => new itemVO
                 {
                     itemId = i.item_id,
                     sku = i.sku,
                     itemType = i.item_type,
                     description = i.description,
                     itemNameEn = i.item_name_en,
                     itemNameVn = i.item_name_vn,
                     franchiseCode = i.franchise_code
                 })
                 .ToArray();
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Filters on category_code and copies only categoryCode into each result.
        /// </summary>
        public itemVO[] SearchItemByCategories(string[] CategoryCodes)
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                result = rmsEntities.item_tbl.Where(x => CategoryCodes.Contains(x.category_code))
                 .Select(i => new itemVO
                 {
                     itemId = i.item_id,
                     sku = i.sku,
                     itemType = i.item_type,
                     description = i.description,
                     itemNameEn = i.item_name_en,
                     itemNameVn = i.item_name_vn,
                     categoryCode = i.category_code
                 })
                 .ToArray();
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Filters on function_code and copies only functionCode into each result.
        /// </summary>
        public itemVO[] SearchItemByFunctions(string[] FunctionCodes)
        {
            itemVO[] result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                result = rmsEntities.item_tbl.Where(x => FunctionCodes.Contains(x.function_code))
                 .Select(i => new itemVO
                 {
                     itemId = i.item_id,
                     sku = i.sku,
                     itemType = i.item_type,
                     description = i.description,
                     itemNameEn = i.item_name_en,
                     itemNameVn = i.item_name_vn,
                     functionCode = i.function_code
                 })
                 .ToArray();
            }

            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Returns the item_tbl entity itself instead of an itemVO, and returns null when no row
        /// has this SKU.
        /// </summary>
        public item_tbl GetItemBySKU(string sku)
        {
            item_tbl result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query = rmsEntities.item_tbl.Where(it => it.sku == sku);
                // The query object is never null. Count costs one database call and FirstOrDefault
                // a second, and if several rows share the SKU, the one returned is whichever the
                // database yields first.
                if (query != null && query.Count() > 0)
                {
                    result = query.FirstOrDefault();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return result;
        }

        /// <summary>
        /// Resolved from the Enterprise Library container each time an instance is constructed, and
        /// used by GetPrice to log every price row it examines.
        /// </summary>
        protected LogWriter Logger = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Returns 0 when the SKU has no price row in effect on currentDate, so callers cannot tell
        /// a missing price from a zero price.
        /// </summary>
        public decimal GetPrice(string sku, DateTime currentDate)
        {
            decimal result = 0;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Joins items to prices by SKU and sorts by update_date descending, so the most
                // recently updated row in effect wins. Example: rows A (deleted), B (starts
                // tomorrow), C (ended yesterday) and D (started last month, no end date) give D's
                // price.
                var query = from i in rmsEntities.item_tbl
                            from p in rmsEntities.price_tbl
                            where i.sku == sku && p.sku == i.sku
                            orderby p.update_date descending
                            select new { price = p.price, PriceDeleted = p.delete_flag, StartDate = p.start_date, EndDate = p.end_date };

                if (query != null)
                {
                    foreach (var prc in query)
                    {
                        // Logged before the checks, so rows that are later skipped appear in the
                        // log too. It uses category "General" and priority 1.
                        Logger.Write(string.Format("[POS] Compare to get price of SKU = '{0}', Start date = '{1}', Currrent date = '{2}', End date = '{3}'", sku, prc.StartDate, currentDate, prc.EndDate), "General", 1);

                        // Match the SKU,start day <= current day && not deleted
                        if (prc.StartDate != null
                          && prc.StartDate.Value.Date.CompareTo(currentDate.Date) <= 0
                          && !prc.PriceDeleted)
                        {
                            // If the end date is not empty
                            if (prc.EndDate != null
                              // Check whether the end day < current day
                              && prc.EndDate.Value.Date.CompareTo(currentDate.Date) < 0)
                            {
                                // Neglect the price if end day < current day
                                continue;
                            }
                            // Only date parts are compared, so a row whose end date is
                            // currentDate's day still applies, whatever the time of day.
                            result = prc.price;
                            break;
                        }
                    }
                }

                // Close shared connections
                SQLConnectionManager.CloseSharedConnections();
            }

            return result;
        }

        /// <summary>
        /// Matches the text against both upc and sku and leaves out rows with delete_flag set. It
        /// returns a list because one value can match several items, for example one item's SKU
        /// equal to another's UPC.
        /// </summary>
        public List<itemVO> GetItemBySkuUpc(string skuOrUpc)
        {
            List<itemVO> result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query = rmsEntities.item_tbl.Where(i => (i.upc.Equals(skuOrUpc) || i.sku.Equals(skuOrUpc)) && !i.delete_flag)
                  .Select(i => new itemVO()
                  {
                      itemId = i.item_id,
                      sku = i.sku,
                      upc = i.upc,
                      itemType = i.item_type,
                      description = i.description,
                      itemNameEn = i.item_name_en,
                      itemNameVn = i.item_name_vn,
                      imagePath1 = i.image_path_1,
                      brandCode = i.brand_code,
                      axeCode = i.axe_code,
                      franchiseCode = i.franchise_code,
                      categoryCode = i.category_code,
                      functionCode = i.function_code,
                      volume = i.volume.HasValue ? i.volume.Value : 0,
                      materialType = i.material_type
                  });

                // A null result means no match; callers get a non-empty list or null, never an
                // empty list.
                if (query != null && query.Count() > 0)
                {
                    result = query.ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Matches either the Vietnamese or the English name exactly, ignoring deleted rows, and
        /// returns one item or null. When several items share the name, the first row the database
        /// returns is used.
        /// </summary>
        public itemVO GetItemByItemName(string itemName)
        {
            itemVO result = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var query = rmsEntities.item_tbl.Where(i => (i.item_name_vn.Equals(itemName) || i.item_name_en.Equals(itemName)) && !i.delete_flag)
                  .Select(i => new itemVO()
                  {
                      itemId = i.item_id,
                      sku = i.sku,
                      itemType = i.item_type,
                      description = i.description,
                      itemNameEn = i.item_name_en,
                      itemNameVn = i.item_name_vn,
                      imagePath1 = i.image_path_1,
                      brandCode = i.brand_code,
                      axeCode = i.axe_code,
                      franchiseCode = i.franchise_code,
                      categoryCode = i.category_code,
                      functionCode = i.function_code,
                      volume = i.volume.HasValue ? i.volume.Value : 0,
                      materialType = i.material_type
                  });

                // A null volume in the row becomes 0 in the itemVO, so zero and unknown volume
                // look the same.
                if (query != null && query.Count() > 0)
                {
                    result = query.FirstOrDefault();
                }
            }

            return result;
        }
    }
}
