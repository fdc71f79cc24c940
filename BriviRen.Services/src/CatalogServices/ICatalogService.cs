using BriviRen.Security;
using BriviRen.WSProxy.WcfCatalogService;

namespace BriviRen.Services.CatalogServices
{
    /// <summary>
    /// 
    /// </summary>
    public abstract class ICatalogService : ISSMBussinessService
    {
        /// <summary>
        /// Searches the Item
        /// </summary>
        /// <param name="itemSearch"></param>
        /// <returns></returns>
        public abstract itemVO[] GetItemsList(itemSCO itemSearch);

        /// <summary>
        /// Searches the Item History
        /// </summary>
        /// <param name="itemSearch"></param>
        /// <returns></returns>
        public abstract itemHistoryVO SearchItemHistory(itemHistorySCO itemSearch);

        /// <summary>
        /// Searches the item by its code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public abstract itemVO GetItemByCode(string code);

        /// <summary>
        /// Searches the item by its code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public abstract itemDetailVO GetItemDetailByCode(string code);

        /// <summary>
        /// Countss the item.
        /// </summary>
        /// <param name="itemSearch">The item search.</param>
        /// <returns></returns>
        public abstract long CountItem(itemSCO itemCount);

        /// <summary>
        /// Add new item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public abstract itemVO AddItem(itemVO item);

        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        public abstract void UpdateItem(itemVO item);


        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public abstract bool DeleteItem(long id);

        /// <summary>
        /// Deletes the items.
        /// </summary>
        /// <param name="ids">The ids.</param>
        public abstract void DeleteItems(long[] ids);

        /// <summary>
        /// Countss the item history detail.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract long CountItemHistoryDetail(itemHistorySCO searchCriteria);

        /// <summary>
        /// Gets the item history detail.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract itemHistoryVO GetItemHistoryDetail(itemHistorySCO searchCriteria);

        /// <summary>
        /// Adds the price.
        /// </summary>
        /// <param name="addPrice">The add price.</param>
        /// <returns></returns>
        public abstract priceVO AddPrice(priceVO addPrice);

        /// <summary>
        /// Updates the price.
        /// </summary>
        /// <param name="updatePrice">The update price.</param>
        public abstract void UpdatePrice(priceVO updatePrice);

        /// <summary>
        /// Counts the price code.
        /// </summary>
        /// <returns></returns>
        public abstract long CountPriceCode(priceSCO searchCriteria);

        /// <summary>
        /// Searches the price code.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract priceVO[] SearchPriceCode(priceSCO searchCriteria);

        /// <summary>
        /// Returns the price rules that belong to one price, found by its numeric id rather than by
        /// its price code.
        /// </summary>
        public abstract priceVO[] GetPriceRuleByPriceId(long priceId);

        /// <summary>
        /// Gets the price rules list.
        /// </summary>
        /// <param name="priceRuleSearch">The price rule search.</param>
        /// <returns></returns>
        public abstract priceVO[] GetPriceRulesList(priceSCO priceRuleSearch);

        /// <summary>
        /// Countss the price rules.
        /// </summary>
        /// <param name="priceRuleSearch">The price rule search.</param>
        /// <returns></returns>
        public abstract long CountPriceRules(priceSCO priceRuleSearch);

        /// <summary>
        /// Imports the price.
        /// </summary>
        /// <param name="priceFile">The price file.</param>
        public abstract void ImportPrice(dataFile priceFile, long jobId);

        /// <summary>
        /// Imports the items.
        /// </summary>
        /// <param name="priceFile">The price file.</param>
        public abstract void ImportItems(dataFile priceFile, long jobId);

        /// <summary>
        /// Imports the class and base sell out.
        /// </summary>
        /// <param name="data">The data.</param>
        public abstract errorImportVO[] ImportClassAndBaseSellOut(itemExternalInfoVO[] data);

        /// <summary>
        /// Gets the current price rule by price code.
        /// </summary>
        /// <param name="priceCode">The price code.</param>
        /// <returns></returns>
        public abstract priceVO GetCurrentPriceRuleByPriceCode(string priceCode);

        /// <summary>
        /// Searches the price rules for report.
        /// </summary>
        /// <param name="priceRule">The price rule search.</param>
        /// <returns></returns>
        public abstract priceVO[] SearchPriceForReport(priceSCO priceRule);

        /// <summary>
        /// Counts the price for report.
        /// </summary>
        /// <param name="priceRule">The price rule search.</param>
        /// <returns></returns>
        public abstract long CountPriceForReport(priceSCO priceRule);

        /// <summary>
        /// Searches the item.
        /// </summary>
        /// <param name="itemSearchCodition">The item search codition.</param>
        /// <returns></returns>
        public abstract itemDetailVO[] searchItem(itemSCO itemSearchCodition);

        /// <summary>
        /// Gets the price by code.
        /// </summary>
        /// <param name="sku">The SKU code.</param>
        /// <returns></returns>
        public abstract priceVO getPriceByCode(string sku);

        /// <summary>
        /// Searches the item mapping.
        /// </summary>
        /// <returns></returns>
        public abstract itemMappingVO[] SearchItemMapping();

        /// <summary>
        /// Imports the item mapping.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        public abstract errorImportVO[] ImportItemMapping(itemMappingVO[] items);

        /// <summary>
        /// Imports the MP hierarchy.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="jobID">The job identifier.</param>
        /// <returns></returns>
        public abstract dataFile ImportMPHierarchy(dataFile file, long jobID);

        /// <summary>
        /// Gets the related services.
        /// </summary>
        /// <param name="sku">The sku.</param>
        /// <returns></returns>
        public abstract itemVO[] getRelatedServices(string sku);

        /// <summary>
        /// Imports the product class.
        /// </summary>
        /// <param name="priceFile">The product class file.</param>
        /// <returns></returns>
        public abstract void ImportProductClass(dataFile priceFile, long jobId);

        /// <summary>
        /// Exports the product class.
        /// </summary>
        /// <returns></returns>
        public abstract dataFile ExportProductClass();

        /// <summary>
        /// Searches the substitution requests.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract substitutionRequestVO[] SearchSubstitutionRequest(substitutionRequestSCO searchCriteria);

        /// <summary>
        /// Counts the substitution requests that SearchSubstitutionRequest pages through.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract long CountSubstitutionRequest(substitutionRequestSCO searchCriteria);

        /// <summary>
        /// Gets a substitution request with its item substitutions.
        /// </summary>
        /// <param name="id">The substitution request id.</param>
        /// <returns></returns>
        public abstract substitutionRequestVO GetSubstitutionRequest(long id);

        /// <summary>
        /// Saves a new or changed substitution request.
        /// </summary>
        /// <param name="request">The substitution request.</param>
        public abstract void SaveSubstitutionRequest(substitutionRequestVO request);

        /// <summary>
        /// Deletes a substitution request.
        /// </summary>
        /// <param name="id">The substitution request id.</param>
        public abstract void DeleteSubstitutionRequest(long id);

        /// <summary>
        /// Searches the item substitutions.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract itemSubstitutionVO[] SearchItemSubstitution(itemSubstitutionSCO searchCriteria);

        /// <summary>
        /// Counts the item substitutions that SearchItemSubstitution pages through.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns></returns>
        public abstract long CountItemSubstitution(itemSubstitutionSCO searchCriteria);
    }
}
