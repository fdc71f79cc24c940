using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.WSProxy.WcfCatalogService;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace BriviRen.Common.Procurement
{
    public class ProcurementUtils
    {
        /// <summary>
        /// Function use to project Generic type list to string list
        /// </summary>
        /// <typeparam name="ItemClass"></typeparam>
        /// <param name="list"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static List<string> GetGenericItem<ItemClass>(IList list, string property = "Code")
                                where ItemClass : class, new()
        {
            var result = new List<string>();
            if (list == null || property == null)
            {
                return result;
            }

            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i] as ItemClass;
                if (item == null)
                {
                    continue;
                }
                // The named property must exist on the runtime type or this throws; a non-string
                // value gives null.
                var code = (item.GetType().GetProperty(property).GetValue(item, null)) as string;
                result.Add(code);
            }
            return result;
        }

        /// <summary>
        /// Compare of two list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sources">Source collection</param>
        /// <param name="target">Target collection</param>
        /// <param name="comparator">Callback function which will compare two object together</param>
        /// <returns>True if two list is different</returns>
        public static bool CompareCollection<T>(List<T> sources, List<T> target, Func<T, T, bool> comparator)
        {
            if (sources == null)
            {
                throw new System.NullReferenceException("sources");
            }

            if (target == null)
            {
                throw new System.NullReferenceException("target");
            }

            // Lists of different length count as different without calling the comparator.
            if (sources.Count != target.Count)
            {
                return true;
            }

            // Both lists are empty here, so they count as equal.
            if ((sources.Count + sources.Count) == 0)
            {
                return false;
            }

            var pairResults = new List<bool>();
            for (int i = 0; i < sources.Count; i++)
            {
                var result = comparator(sources[i], target[i]);
                pairResults.Add(result);
            }
            // Pairs are matched by index, so the same items in another order count as different.
            return pairResults.Any(x => x == false);
        }
        /// <summary>
        /// Compare of two string
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool StringComparator(string source, string target)
        {
            if (source == null)
            {
                throw new System.NullReferenceException("source");
            }

            if (target == null)
            {
                throw new System.NullReferenceException("target");
            }

            return source.Equals(target);
        }

        /// <summary>
        /// Abstract function to get generic list by source generic list and compare list
        /// </summary>
        /// <typeparam name="ItemClass"></typeparam>
        /// <param name="sources">Source collection</param>
        /// <param name="keys">Compare string collection</param>
        /// <param name="CompareCallback">Callback which will be used to compare. Usually compare will base on object property</param>
        /// <returns></returns>
        public static IList AbsGetSelectItem<ItemClass>
            (IEnumerable<ItemClass> sources, IEnumerable<string> keys, Func<IEnumerable<ItemClass>, string, IEnumerable<ItemClass>> CompareCallback)
            where ItemClass : class, new()
        {
            var result = new List<ItemClass>();
            if (keys != null)
            {
                foreach (var key in keys)
                {
                    // Matches for each key are appended, so an item found by two keys appears
                    // twice.
                    var matches = CompareCallback(sources, key);
                    if (matches != null)
                    {
                        result.AddRange(matches);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// store info item do not need call catalog
        /// </summary>
        private static List<item_tbl> listItem = new List<item_tbl>();
        private static List<item_detail_tbl> listItemDetail = new List<item_detail_tbl>();

        /// <summary>
        /// Load item detail from catalog unless it is already cached
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool GetDetail(Item item)
        {
            bool status = false;
            if (item != null && !string.IsNullOrEmpty(item.ItemCode))
            {
                Random random = new Random();
                // Matches either SKU or barcode against ItemCode.
                var cachedSku = listItem.Where(i => i.SKU.Equals(item.ItemCode) || item.ItemCode.Equals(i.Barcode)).Select(i => i.SKU).FirstOrDefault();
                if (cachedSku == null)
                {
                    var searchItem = CatalogUtils.SearchItemBySku(item.ItemCode, false);
                    if (searchItem != null)
                    {
                        item.UPC = searchItem.upc;
                        item.ItemCode = searchItem.sku;
                        item.ItemName = searchItem.itemNameEn;
                        item.Price = searchItem.currentPrice.price;
                        // ProposeQty is a random number from 100 to 149 and changes on each
                        // catalog fetch.
                        item.ProposeQty = random.Next(100, 150);

                        // Save to list
                        listItem.Add(new item_tbl() { SKU = item.ItemCode, Barcode = item.UPC });
                        listItemDetail.Add(new item_detail_tbl() { SKU = item.ItemCode, item = item });
                        status = true;
                    }
                }
                else
                {
                    var result = listItem.Where(i => i.SKU == cachedSku).Join(listItemDetail, i => i.SKU, d => d.SKU, (i, d) => d.item);
                    // Copy the cached detail for the matched SKU into the caller's item.
                    var cached = result.FirstOrDefault();
                    if (cached != null)
                    {
                        item.UPC = cached.UPC;
                        item.ItemCode = cached.ItemCode;
                        item.ItemName = cached.ItemName;
                        item.Price = cached.Price;
                        item.ProposeQty = cached.ProposeQty;
                    }
                    status = true;
                }
            }
            // True for a cache hit or an item the catalog found, false otherwise.
            return status;
        }

    }

    internal struct item_tbl
    {
        public string SKU { get; set; }

        public string Barcode { get; set; }
    }

    internal struct item_detail_tbl
    {
        public string SKU { get; set; }

        public Item item { get; set; }
    }
}
