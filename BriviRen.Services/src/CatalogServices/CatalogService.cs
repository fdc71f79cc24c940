/*
 * Forwards catalog operations on items, item history, prices, imports and exports, item mappings,
 * related services and substitution requests to the WCF catalog web service, and returns the
 * service's replies to callers of ICatalogService. Each forwarding method gets a proxy from the
 * inherited GetWsProxy, stores it in the shared ws field and makes one service call with its own
 * arguments; GetPriceRuleByPriceId is the only method that filters a reply locally.
 * EndpointNotFoundException always propagates untouched. Many reads, counts and deletes pass other
 * exceptions to the Enterprise Library "Server Policy" and return a default value when the policy
 * does not ask for a rethrow. Adds, updates, imports, exports and single substitution-request
 * calls rethrow every exception, while the mapping search and related-service lookup log failures
 * and return null; progress goes to category "General" at priority 2.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System.Collections.Generic;
using System.Linq;
using BriviRen.WSProxy.WcfCatalogService;

namespace BriviRen.Services.CatalogServices
{
    /// <summary>
    /// 
    /// </summary>
    public class CatalogService : ICatalogService
    {
        #region properties
        /// <summary>
        /// The field initializer runs before the constructor body, so the LogWriter is resolved
        /// from the Enterprise Library container each time an instance is created, and logging must
        /// be configured before any CatalogService is constructed. The mapping, hierarchy and
        /// related-service methods write through the static Logger facade instead of this field.
        /// </summary>
        LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        /// <summary>
        /// 
        /// </summary>
        private CatalogWSClient ws;
        private List<itemVO> itemsList;
        #endregion

        #region constructor
        /// <summary>
        /// 
        /// </summary>
        public CatalogService()
        {
            Init();
        }
        #endregion


        #region private methods
        /// <summary>
        /// Inits this instance.
        /// </summary>
        private void Init()
        {
            itemsList = new List<itemVO>();
            itemVO i = new itemVO() { sku = "10001" };
            itemsList.Add(i);
            i = new itemVO() { sku = "10002" };
            itemsList.Add(i);
        }
        #endregion

        #region overriding methods
        public override itemHistoryVO SearchItemHistory(itemHistorySCO itemSearch)
        {
            itemHistoryVO ItemList = null;

            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Server Policy");
                throw ex;
            }
            return ItemList;
        }
        /// <summary>
        /// Searches the Item
        /// </summary>
        /// <param name="itemSearch"></param>
        /// <returns></returns>
        public override itemVO[] GetItemsList(itemSCO itemSearch)
        {
            // In this method the matching "End" entry is written only from the catch block, so a
            // successful call leaves just this "Begin" entry in the log.
            logWriter.Write("Begin get ItemsList", "General", 2);
            itemVO[] ItemList = null;
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                logWriter.Write(string.Format("CatalogService.GetItemsList({0}) begin.", itemSearch));
                // The service's array is handed back as it arrives, null or empty included, with
                // no filtering or copying in between.
                itemVO[] Items = ws.searchItem(itemSearch);
                ItemList = Items;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get ItemsList", "General", 2);
                // The policy runs for its handling side effects, but the next line rethrows
                // whatever HandleException returns, so every failure in GetItemsList reaches the
                // caller.
                ExceptionPolicy.HandleException(ex, "Server Policy");
                throw ex;
            }
            return ItemList;
        }

        /// <summary>
        /// Searches the item by its code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public override itemVO GetItemByCode(string code)
        {
            logWriter.Write("Begin get item by Code", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // Whatever getItemByCode returns, null included, goes straight to the caller.
                return ws.getItemByCode(code);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // This catch sits before the general one, so an unreachable endpoint skips the log
                // entry and the policy and reaches the caller as EndpointNotFoundException.
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get item by Code", "General", 2);
                // HandleException applies "Server Policy" and returns true when the policy's
                // post-handling action asks for a rethrow; the bare throw then rethrows the
                // original exception with its stack trace. If the policy replaces the exception,
                // HandleException throws the replacement itself. If the action is None it returns
                // false, control leaves the catch and the caller gets the null below instead of an
                // exception.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // Reached only after a failure the policy absorbed; a successful call has already
            // returned the service's reply.
            return null;
        }

        /// <summary>
        /// Countss the item.
        /// </summary>
        /// <param name="itemSearch">The item search.</param>
        /// <returns></returns>
        public override long CountItem(itemSCO itemCount)
        {
            logWriter.Write("Begin count item", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The count from countItem is returned unchanged; the criteria object is passed
                // through as given.
                return ws.countItem(itemCount);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End count item", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // Returned only after a failure the policy absorbed; a successful call returns the
            // service's count, which may itself be 0.
            return 0;
        }

        /// <summary>
        /// Add new item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override itemVO AddItem(itemVO item)
        {
            logWriter.Write("Begin add item", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                return ws.addItem(item);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // The as-cast picks out business faults sent by the service. Both this branch and
                // the next rethrow, so AddItem never consults the policy and every exception
                // reaches the caller.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void UpdateItem(itemVO item)
        {
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                ws.updateItem(item);

            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // As in AddItem, business faults and all other exceptions propagate; UpdateItem
                // writes no log entry on any path.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }
        #region deleted
        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public override bool DeleteItem(long id)
        {
            logWriter.Write("Begin delete item", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                ws.deleteItem(id);
                // true means only that deleteItem returned without throwing.
                return true;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete item", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // Every other path returns true or throws, so false signals exactly one case: a
            // failure the policy absorbed.
            return false;
        }

        /// <summary>
        /// Deletes the items.
        /// </summary>
        /// <param name="ids">The ids.</param>
        public override void DeleteItems(long[] ids)
        {
            logWriter.Write("Begin delete items", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                ws.deleteItems(ids);

            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete items", "General", 2);
                // When the policy absorbs a failure the method just returns, and the caller gets
                // no signal that the delete did not complete.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Countss the item history detail.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override long CountItemHistoryDetail(itemHistorySCO searchCriteria)
        {
            logWriter.Write("Begin count Item History", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // Returns the service's history count unchanged.
                return ws.countItemHistory(searchCriteria);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End count Item History", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // 0 after a failure the policy absorbed, as in CountItem.
            return 0;
        }

        /// <summary>
        /// Gets the item history detail.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override itemHistoryVO GetItemHistoryDetail(itemHistorySCO searchCriteria)
        {
            logWriter.Write("Begin get Item History", "General", 2);
            try 
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                logWriter.Write("End get Item History", "General", 2);
                return ws.searchItemHistory(searchCriteria);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Logged in category "General" with the library's default priority; the policy is
                // not consulted here and every failure is rethrown.
                logWriter.Write("Exception thrown when get Item History", "General");
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// Adds the price.
        /// </summary>
        /// <param name="addPrice">The add price.</param>
        /// <returns></returns>
        public override priceVO AddPrice(priceVO addPrice)
        {
            logWriter.Write("End add price", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The priceVO returned by addPrice is passed to the caller.
                return ws.addPrice(addPrice);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // As in AddItem, every exception propagates without going through the policy.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        /// <summary>
        /// Updates the price.
        /// </summary>
        /// <param name="updatePrice">The update price.</param>
        public override void UpdatePrice(priceVO updatePrice)
        {
            logWriter.Write("End add price", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                ws.updatePrice(updatePrice);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Same handling as AddPrice: business faults and all other exceptions reach the
                // caller.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }
        #region
        /// <summary>
        /// Countss the price rules.
        /// </summary>
        /// <param name="priceRuleSearch">The price rule search.</param>
        /// <returns></returns>
        public override long CountPriceRules(priceSCO priceRuleSearch)
        {
            logWriter.Write("Begin count pricerule", "General", 2);
            return 0;
        }

        /// <summary>
        /// The rules of a price code are the prices of its SKU: the price with this id is found
        /// among the prices that are not deleted, and every price of the same SKU is returned. An
        /// unknown id gives no rules.
        /// </summary>
        public override priceVO[] GetPriceRuleByPriceId(long priceId)
        {
            logWriter.Write("Begin get pricerule by id", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // Fetches every non-deleted price in one call. The proxy is generated for XML
                // serialization, where an optional value such as deleteFlag is sent only when its
                // Specified flag is true, so leaving deleteFlagSpecified unset would drop the
                // filter. A null reply becomes an empty array so the lookups below never see null.
                priceVO[] prices = ws.searchPrice(new priceSCO { deleteFlag = false, deleteFlagSpecified = true }) ?? new priceVO[0];
                // Takes the first price whose priceId matches; if an id appears more than once,
                // only the first match's SKU is used.
                priceVO priceCode = prices.FirstOrDefault(p => p.priceId == priceId);
                // The SKU filter runs here over the whole non-deleted list. Example: the service
                // returns ids 1 (sku A), 2 (sku B) and 3 (sku A); priceId 3 finds sku A, so ids 1
                // and 3 come back in the service's order, the requested price included. priceId 9
                // matches nothing and yields an empty array, not null.
                return priceCode == null ? new priceVO[0] : prices.Where(p => p.sku == priceCode.sku).ToArray();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get pricerule by id", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed; a successful call always returns an
            // array.
            return null;
        }

        /// <summary>
        /// Countss the price code.
        /// </summary>
        /// <returns></returns>
        public override long CountPriceCode(priceSCO searchCriteria)
        {
            logWriter.Write("Begin get count price code", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // Returns the service's count for the given criteria unchanged.
                return ws.countPrice(searchCriteria);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get count price code", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // 0 after a failure the policy absorbed.
            return 0;
        }

        /// <summary>
        /// Searches the price code.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override priceVO[] SearchPriceCode(priceSCO searchCriteria)
        {
            logWriter.Write("Begin get search price code", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The caller's criteria go through as given, unlike GetPriceRuleByPriceId, which
                // builds its own.
                return ws.searchPrice(searchCriteria);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get search price code", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed.
            return null;
        }
        #endregion
        /// <summary>
        /// Imports the price.
        /// </summary>
        /// <param name="priceFile">The price file.</param>
        public override void ImportPrice(dataFile priceFile, long jobId)
        {
            logWriter.Write("Begin import price", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The price file and jobId are forwarded unchanged; the method adds no processing
                // of its own.
                ws.importPriceRules(priceFile, jobId);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Every exception reaches the caller, business faults included; the policy is not
                // used.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }
        /// <summary>
        /// Imports the class and base sell out.
        /// </summary>
        /// <param name="data">The data.</param>
        public override errorImportVO[] ImportClassAndBaseSellOut(itemExternalInfoVO[] data)
        {
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The service's list of import errors is returned as is, and this method writes no
                // log entry.
                return ws.importItemInfo(data);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // As in ImportPrice, every failure propagates to the caller.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }
        /// <summary>
        /// Imports the items.
        /// </summary>
        /// <param name="dataFile">The items file.</param>
        public override void ImportItems(dataFile dataFile, long jobId)
        {
            logWriter.Write("Begin import items", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The items file and jobId are forwarded unchanged to importItems.
                ws.importItems(dataFile, jobId);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Every exception reaches the caller, as in the other import methods.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        private static void ImportItemsCallBack(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Error when import items: {0}", e.Error);
        }
        private static void ImportPriceCallBack(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            Console.WriteLine("Error when import price: {0}", e.Error);
        }
        #region deleted
        /// <summary>
        /// Gets the current price rule by price code.
        /// </summary>
        /// <param name="priceCode">The price code.</param>
        /// <returns></returns>
        public override priceVO GetCurrentPriceRuleByPriceCode(string priceCode)
        {
            logWriter.Write("Begin get current price rule", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get current price rule", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Searches the price for report.
        /// </summary>
        /// <param name="priceRule">The price rule.</param>
        /// <returns></returns>
        public override priceVO[] SearchPriceForReport(priceSCO priceRule)
        {
            logWriter.Write("Begin get all price rule for report", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get all price rule for report", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return null;
        }
        /// <summary>
        /// Counts the price for report.
        /// </summary>
        /// <param name="priceRule">The price rule.</param>
        /// <returns></returns>
        public override long CountPriceForReport(priceSCO priceRule)
        {
            logWriter.Write("Begin get all price rule for report", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get all price rule for report", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return -1;
        }

        public override priceVO[] GetPriceRulesList(priceSCO priceRuleSearch)
        {
            // Always throws NotSupportedException without contacting the service.
            throw new NotSupportedException();
        }

        public override itemDetailVO[] searchItem(itemSCO itemSearchCodition)
        {
            logWriter.Write("Begin get search item", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // Passes the criteria straight to searchItem and returns its itemDetailVO array;
                // GetItemsList calls the same service operation.
                return ws.searchItem(itemSearchCodition);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get search search item", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed.
            return null;
        }
        /// <summary>
        /// Searches the item by its code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public override itemDetailVO GetItemDetailByCode(string code)
        {
            logWriter.Write("Begin get item detail by Code", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The code is sent as the SKU argument of getItemDetailBySku, and the reply is
                // returned unchanged.
                return ws.getItemDetailBySku(code);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get item detail by Code", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed.
            return null;
        }

        /// <summary>
        /// Gets the price by code.
        /// </summary>
        /// <param name="sku">The SKU code.</param>
        /// <returns></returns>
        public override priceVO getPriceByCode(string sku)
        {
            logWriter.Write("Begin get price by Code", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // getCurrentPrice receives the SKU as given; its reply is returned unchanged.
                return ws.getCurrentPrice(sku);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End get item by Code", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed.
            return null;
        }

        /// <summary>
        /// Searches the item mapping.
        /// </summary>
        /// <returns></returns>
        public override itemMappingVO[] SearchItemMapping()
        {
            itemMappingVO[] mapping = null;
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                mapping = ws.searchItemMapping();
            }
            catch (Exception ex)
            {
                // Every failure, an unreachable endpoint included, is logged with message and
                // stack trace and then absorbed, so the caller receives null and no exception.
                Logger.Write(string.Format("An exception in WcfCatalogService::SearchItemMapping() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            return mapping;
        }

        /// <summary>
        /// Imports the item mapping.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        public override errorImportVO[] ImportItemMapping(itemMappingVO[] items)
        {
            errorImportVO[] error = null;
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The service's import errors are returned as is.
                error = ws.importItemMapping(items);
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown to the caller.
                Logger.Write(string.Format("An exception in WcfCatalogService::SearchItemMapping() {0}\n{1}", ex.Message, ex.StackTrace), "General");
                throw;
            }

            return error;
        }

        /// <summary>
        /// Imports the MP hierarchy.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="jobID">The job identifier.</param>
        /// <returns></returns>
        public override dataFile ImportMPHierarchy(dataFile file, long jobID)
        {
            dataFile newFile = null;

            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // Returns the dataFile the service sends back for this file and jobID.
                newFile = ws.importMarketingPH(file, jobID);
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown to the caller.
                Logger.Write(string.Format("An exception in WcfCatalogService::SearchItemMapping() {0}\n{1}", ex.Message, ex.StackTrace), "General");
                throw;
            }

            return newFile;
        }

        /// <summary>
        /// Gets the related services.
        /// </summary>
        /// <param name="sku">The sku.</param>
        /// <returns></returns>
        public override itemVO[] getRelatedServices(string sku)
        {
            itemVO[] relatedItem = null;

            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                relatedItem = ws.getRelatedServices(sku);
            }
            catch (Exception ex)
            {
                // As in SearchItemMapping, any failure is logged and absorbed, so callers get null
                // instead of an exception.
                Logger.Write(string.Format("An exception in WcfCatalogService::getRelatedServices() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            return relatedItem;
        }


        /// <summary>
        /// Imports the product class.
        /// </summary>
        /// <param name="dataFile">The product class file.</param>
        /// <returns></returns>
        public override void ImportProductClass(dataFile dataFile, long jobId)
        {
            logWriter.Write("Begin import product class", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // The product class file and jobId are forwarded unchanged.
                ws.importProductClass(dataFile, jobId);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Every exception propagates, business faults included.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        /// <summary>
        /// exports the product class.
        /// </summary>
        /// <returns></returns>
        public override dataFile ExportProductClass()
        {
            dataFile datafile = null;
            logWriter.Write("Begin export product class", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                // No arguments are sent; the exported file comes entirely from the service.
                datafile = ws.exportProductClass();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
            // Every failure rethrows above, so this is always the service's reply.
            return datafile;
        }
        #endregion

        #region substitution

        /// <summary>
        /// Search substitution requests.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override substitutionRequestVO[] SearchSubstitutionRequest(substitutionRequestSCO searchCriteria)
        {
            logWriter.Write("Begin search substitution requests", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                substitutionRequestVO[] result = ws.searchSubstitutionRequest(searchCriteria);
                // Unlike most item methods, the "End" entry is written on success as well as in
                // the catch.
                logWriter.Write("End search substitution requests", "General", 2);
                return result;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End search substitution requests", "General", 2);
                // Same policy handling as GetItemByCode: rethrow on request, otherwise fall
                // through to null.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed.
            return null;
        }

        /// <summary>
        /// Count substitution requests.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override long CountSubstitutionRequest(substitutionRequestSCO searchCriteria)
        {
            logWriter.Write("Begin count substitution requests", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                long result = ws.countSubstitutionRequest(searchCriteria);
                // The "End" entry is written before returning the service's count.
                logWriter.Write("End count substitution requests", "General", 2);
                return result;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End count substitution requests", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // 0 after a failure the policy absorbed.
            return 0;
        }

        /// <summary>
        /// Get substitution request.
        /// </summary>
        public override substitutionRequestVO GetSubstitutionRequest(long id)
        {
            logWriter.Write("Begin get substitution request", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                return ws.getSubstitutionRequest(id);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Single substitution-request calls rethrow every exception rather than using the
                // policy, like the add and update methods.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        /// <summary>
        /// Save substitution request.
        /// </summary>
        public override void SaveSubstitutionRequest(substitutionRequestVO request)
        {
            logWriter.Write("Begin save substitution request", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                ws.saveSubstitutionRequest(request);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller, business faults included.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        /// <summary>
        /// Delete substitution request.
        /// </summary>
        public override void DeleteSubstitutionRequest(long id)
        {
            logWriter.Write("Begin delete substitution request", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                ws.deleteSubstitutionRequest(id);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller, business faults included.
                var fe = ex as System.ServiceModel.FaultException<BusinessException>;
                if (fe != null) { throw fe; }
                throw ex;
            }
        }

        /// <summary>
        /// Search item substitutions.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override itemSubstitutionVO[] SearchItemSubstitution(itemSubstitutionSCO searchCriteria)
        {
            logWriter.Write("Begin search item substitutions", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                itemSubstitutionVO[] result = ws.searchItemSubstitution(searchCriteria);
                // The "End" entry is written on success as well as in the catch.
                logWriter.Write("End search item substitutions", "General", 2);
                return result;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End search item substitutions", "General", 2);
                // Rethrows when the policy asks for it; otherwise falls through to null.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // null only after a failure the policy absorbed.
            return null;
        }

        /// <summary>
        /// Count item substitutions.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public override long CountItemSubstitution(itemSubstitutionSCO searchCriteria)
        {
            logWriter.Write("Begin count item substitutions", "General", 2);
            try
            {
                ws = (CatalogWSClient)GetWsProxy<CatalogWS>();
                long result = ws.countItemSubstitution(searchCriteria);
                // The "End" entry is written before returning the service's count.
                logWriter.Write("End count item substitutions", "General", 2);
                return result;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                logWriter.Write("End count item substitutions", "General", 2);
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // 0 after a failure the policy absorbed.
            return 0;
        }
        #endregion
    }
}
