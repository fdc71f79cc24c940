using System.Collections.Generic;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfMasterDataService;
namespace BriviRen.Services.LocalService {
    /// <summary>
    /// Provide the interface for all services of master can be called from local db
    /// </summary>
    public interface IMasterLocalService {
        /// <summary>
        /// LoadConfig
        /// </summary>
        /// <returns> Config Dictionary[Key, Value] </returns>
        Dictionary<string, string> LoadConfig();

        /// <summary>
        /// Save the system config
        /// </summary>
        /// <param name="key"> config key </param>
        /// <param name="value"> config value </param>
        void SaveConfig(string key, string value, bool allowOverideFromServer = true);

        /// <summary>
        /// SearchType
        /// </summary>
        /// <param name="typeClass"> type class </param>
        /// <returns> List of Type </returns>
        List<type_tbl> SearchType(string typeClass, bool? deleteFlag = false);

        /// <summary>
        /// SearchCategory
        /// </summary>
        /// <param name="categoryClass"> category class </param>
        /// <returns> List of Category </returns>
        List<category_tbl> SearchCategory(string categoryClass, bool? deleteFlag = false);

        /// <summary>
        /// Get Counter info
        /// </summary>
        db_server_tbl getCounterInfo();

        /// <summary>
        /// Get Configuration value by key
        /// </summary>
        /// <param name="configKey">Configuration key</param>
        /// <returns>Configuration value</returns>
        string getConfigByKey(string configKey);

        /// <summary>
        /// Get Configuration value by key
        /// </summary>
        /// <param name="configKey">Configuration key</param>
        /// <returns>Configuration value</returns>
        string[] GetConfigArrayValueByKey(string configKey);

        /// <summary>
        /// Runs a raw SQL statement against the local database with no parameters, so any value
        /// placed in the text must already be formatted and quoted by the caller. Nothing in the
        /// contract returns a row count or a result set, so it suits commands rather than queries.
        /// </summary>
        void ExecuteSQL(string sql);

        /// <summary>
        /// Returns the server-side category shape for a class, unlike SearchCategory, which returns
        /// local category rows and can filter on the delete flag.
        /// </summary>
        categoryVO[] GetCategoryByClass(string categoryClass);

        /// <summary>
        /// Takes a category class and returns the product hierarchy for it as item class objects.
        /// </summary>
        itemClassVO[] GetProductHierarchyByClass(string categoryClass);

        /// <summary>
        /// Server-shaped counterpart of SearchType; it has no delete flag parameter, so any
        /// filtering on deleted types is left to the implementation.
        /// </summary>
        typeVO[] GetTypeByClass(string typeClass);

        /// <summary>
        /// Builds an identifier from a prefix and a database code, with codeLength setting the size
        /// of the generated code. The relation to the sequences kept by GetMaxSequenceByPrefix and
        /// AddSequence is not stated here.
        /// </summary>
        string GenerateID(string prefix, string dbCode, int codeLength);

        /// <summary>
        /// Lists the memberships as server-shaped objects.
        /// </summary>
        List<membershipVO> SearchMembership();

        /// <summary>
        /// Lists the levels that belong to one membership code.
        /// </summary>
        List<membershipLevelVO> SearchMembershipLevel(string membershipCode);
        /// <summary>
        /// Resolves category names under a class to their codes. The result is a plain list, so it
        /// cannot be assumed to line up one to one with the names passed in.
        /// </summary>
        List<string> GetCodeProductHierarchyByClass(string categoryClass, string[] categoryName);

        /// <summary>
        /// Get country
        /// </summary>
        /// <returns> Country  <see cref="country_tbl"/> </returns>
        List<country_tbl> GetCountry();

        /// <summary>
        /// Get country with provinces
        /// </summary>
        /// <param name="code"> Country code </param>
        /// <returns> List of province  <see cref="province_tbl"/> </returns>
        List<province_tbl> GetProvinceByCountry(string code);

        /// <summary>
        /// Get districts with provinces
        /// </summary>
        /// <param name="code">province code</param>
        /// <returns> List of district <see cref="district_tbl"/> </returns>
        List<district_tbl> GetDistrictByProvince(string code);

        /// <summary>
        /// Get wards with districts
        /// </summary>
        /// <param name="code">district code</param>
        /// <returns> List of ward<see cref="ward_tbl"/> </returns>
        List<ward_tbl> GetWardByDistrict(string code);

        /// <summary>
        /// Get Streets with Ward
        /// </summary>
        /// <param name="code"> ward code </param>
        /// <returns> List of Streets<see cref="street_tbl"/> </returns>
        List<street_tbl> GetStreetByWard(string code);

        /// <summary>
        /// Returns the highest sequence value stored for the prefix, as text. A prefix that has no
        /// sequence yet is meant to be seeded through AddSequence.
        /// </summary>
        string GetMaxSequenceByPrefix(string prefix);

        /// <summary>
        /// Generate a new sequence with given prefix and base value
        /// </summary>
        /// <param name="prefix">prefix</param>
        /// <param name="value">base value</param>
        void AddSequence(string prefix, string value);

        /// <summary>
        /// List form of GetConfigArrayValueByKey; both read one configuration key as several
        /// values.
        /// </summary>
        List<string> GetArrayConfigByKey(string configKey);

        /// <summary>
        /// Add new configuration on local
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="val">Value</param>
        void AddConfig(string key, string val);

        /// <summary>
        /// Update configuration on local
        /// </summary>
        /// <param name="key">Key of configuration</param>
        /// <param name="val">Value of configuration</param>
        void UpdateConfig(string key, string val);
    }
}
