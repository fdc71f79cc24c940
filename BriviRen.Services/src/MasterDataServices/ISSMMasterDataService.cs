/*
 * Declares an abstract master-data service contract derived from ISSMBussinessService. It has no
 * bodies or state: every member is abstract, so a concrete subclass must override all of them with
 * matching names, casing and signatures. The members pass value objects (the VO types),
 * search-criteria objects (the SCO types) and a few data-file and DTO types, grouped by regions
 * for configuration, categories, customer groups, a country-to-street address chain, types,
 * payment and card types, membership, terminals, product hierarchy mapping and PO item mapping
 * jobs. Several groups share one shape: a search or list method taking a criteria object, a count
 * over the same criteria type, then add, single and batch update, and delete.
 */
using System;
using System.Collections.Generic;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Transformer.MasterData;

namespace BriviRen.Services.MasterDataServices
{
    public abstract class ISSMMasterDataService : ISSMBussinessService
    {
        #region Customer Attribute
        // Maintenance
        public abstract configVO[] GetConfigs();
        /// <summary>
        /// Configuration reads come back as configVO arrays, except GetConfigsForWizardWrapper,
        /// which returns a string-to-string dictionary; both save methods take a whole configVO
        /// array rather than one entry.
        /// </summary>
        public abstract configVO[] GetConfigsFromDB();
        public abstract configVO[] GetConfigsForWizard();
        public abstract Dictionary<string, string> GetConfigsForWizardWrapper();
        public abstract void SaveConfigs(configVO[] configs);
        public abstract void SaveConfigsInWizard(configVO[] configs);
        /// <summary>
        /// These three take no key and return a single string, unlike the key-based lookups below.
        /// </summary>
        public abstract string GetConfigValue();
        public abstract string GetConfigValueForWizard();
        public abstract string GetConfigSaleOrgValue();
        public abstract configVO GetConfigByKey(string configKey);
        /// <summary>
        /// The key-based lookups all take the same configKey string but differ in result type
        /// (configVO, bool, string array, string), so converting a stored value to that type is the
        /// implementation's job.
        /// </summary>
        public abstract bool GetConfigBooleanByKey(string configKey);
        public abstract string[] GetStaffTiltesFromConfig(string configKey);
        public abstract string GetConfigValueByKey(string configKey);

        /// <summary>
        /// Categories are keyed by int: AddCategory returns an int, and GetCategoryById,
        /// DeleteCategory and RestoreCategory all take one.
        /// </summary>
        public abstract categoryVO GetCategoryById(int categoryId);
        public abstract categoryVO[] GetCategoryByClass(string categoryClass);
        public abstract int AddCategory(categoryVO addCategory);
        public abstract void UpdateCategory(categoryVO updateCategory);
        public abstract void UpdateCategories(categoryVO[] updateCategories);
        public abstract void DeleteCategory(int categoryId);
        public abstract void RestoreCategory(int categoryId);
        /// <summary>
        /// CountCategories takes the same categorySCO type as SearchCategory, so one criteria
        /// object can drive both a long count and the matching search.
        /// </summary>
        public abstract long CountCategories(categorySCO searchCriteria);
        public abstract categoryVO[] SearchCategory(categorySCO searchCriteria);

        /// <summary>
        /// The customer-group reads return categoryVO arrays, while AddCustomerGroup and
        /// updateCustomerGroup take customerGroupVO; the lowercase names here and at countCountry
        /// must be overridden exactly as written, since C# names are case-sensitive.
        /// </summary>
        public abstract categoryVO[] getAllCustomerGroup();
        public abstract categoryVO[] getAllAssocition();
        public abstract int AddCustomerGroup(customerGroupVO addCustomerGroup);
        public abstract void updateCustomerGroup(customerGroupVO editCustomerGroup);
        public abstract void deleteCustomerGroup(int customerGroupId);

        /// <summary>
        /// Countries, provinces, districts, wards and streets are keyed by strings: each Add
        /// returns a string and each Delete takes one.
        /// </summary>
        public abstract countryVO[] GetCountriesList(countrySCO searchCriteria);
        public abstract countryVO GetCountryByCode(string countryCode);
        public abstract string AddCountry(countryVO addCountry);
        public abstract void UpdateCountry(countryVO updateCountry);
        public abstract void UpdateCountries(countryVO[] updateCountries);
        public abstract void DeleteCountry(string countryId);
        public abstract long countCountry(countrySCO searchCriteria);

        public abstract provinceVO[] GetProvincesList(provinceSCO searchCriteria);
        /// <summary>
        /// Each address level can be fetched by its parent's code (provinces by country, districts
        /// by province, wards by district, streets by ward), so a caller walks the chain one level
        /// at a time.
        /// </summary>
        public abstract provinceVO[] GetProvincesByCountry(string countryCode);
        public abstract string AddProvince(provinceVO addProvince);
        public abstract void UpdateProvince(provinceVO updateProvince);
        public abstract void UpdateProvinces(provinceVO[] updateProvinces);
        public abstract void DeleteProvince(string provinceId);
        public abstract long CountProvince(provinceSCO countProvince);

        public abstract districtVO[] GetDistrictsList(districtSCO searchCriteria);
        public abstract districtVO[] GetDistrictsByProvince(string provinceCode);
        public abstract string AddDistrict(districtVO addDistrict);
        public abstract void UpdateDistrict(districtVO updateDistrict);
        public abstract void UpdateDistricts(districtVO[] updateDistricts);
        public abstract void DeleteDistrict(string districtId);
        public abstract long CountDistrict(districtSCO countDistrict);

        public abstract wardVO[] GetWardsList(wardSCO searchCriteria);
        public abstract wardVO[] GetWardsByDistrict(string districtCode);
        public abstract string AddWard(wardVO addWard);
        public abstract void UpdateWard(wardVO updateWard);
        public abstract void UpdateWards(wardVO[] updateWards);
        public abstract void DeleteWard(string wardId);
        public abstract long CountWard(wardSCO countWard);

        public abstract streetVO[] GetStreetsList(streetSCO searchCriteria);
        public abstract streetVO[] GetStreetsByWard(string wardCode);
        public abstract string AddStreet(streetVO addStreet);
        public abstract void UpdateStreet(streetVO updateStreet);
        public abstract void UpdateStreets(streetVO[] updateStreets);
        public abstract void DeleteStreet(string streetId);
        public abstract long CountStreet(streetSCO countStreet);

        /// <summary>
        /// A type can be found by class plus code, by int id, or by class alone; GetTypeByTypeClass
        /// takes the same class string but returns MasterItemDTO items instead of typeVO.
        /// </summary>
        public abstract typeVO GetTypeByClassAndCode(string typeClass,string typeCode);
        public abstract typeVO GetTypeById(int typeId);
        public abstract typeVO[] GetTypeByClass(string typeClass);
        public abstract MasterItemDTO[] GetTypeByTypeClass(string typeClass);
        public abstract int AddType(typeVO addType);
        public abstract void UpdateType(typeVO updateType);
        public abstract void DeleteType(int deleteType);

        /// <summary>
        /// For payment types, add takes one item and returns an int, while update and delete take
        /// arrays, so one call can change or remove several.
        /// </summary>
        public abstract paymentTypeVO[] GetPaymentType(paymentTypeSCO searchCriteria);
        public abstract int AddPaymentType(paymentTypeVO addPaymentType);
        public abstract void UpdatePaymentType(paymentTypeVO[] updatePaymentType);
        public abstract void DeletePaymentType(int[] ids);

        /// <summary>
        /// Card types follow the same shape as payment types: int on add, arrays for update and
        /// delete.
        /// </summary>
        public abstract creditCardTypeVO[] GetCardType(creditCardTypeSCO searchCriteria);
        public abstract int AddCardType(creditCardTypeVO addCardType);
        public abstract void UpdateCardType(creditCardTypeVO[] updateCardType);
        public abstract void DeleteCardType(int[] ids);

        /// <summary>
        /// SearchPaymentType takes the same paymentTypeSCO type as GetPaymentType.
        /// </summary>
        public abstract paymentTypeVO[] SearchPaymentType(paymentTypeSCO searchSCO);

        //Promotion------------------------------------------------
        public abstract typeVO[] GetPromotionConditionByType(int type);
        /// <summary>
        /// Both promotion lookups take an int type and return typeVO arrays.
        /// </summary>
        public abstract typeVO[] GetPromotionBonusByType(int type);
        #endregion

        #region Membership
        /// <summary>
        /// Memberships are keyed by string codes: AddMembership returns a string and
        /// DeleteMembership takes a string array.
        /// </summary>
        public abstract membershipVO[] SearchMembership(membershipSCO searchCriteria);
        public abstract long CountMemberShip(membershipSCO searchCriteria);
        public abstract string AddMembership(membershipVO addMembership);
        public abstract void UpdateMembership(membershipVO updateMembership);
        public abstract void DeleteMembership(string[] codes);
        public abstract membershipLevelVO[] SearchMembershipLevel(membershipLevelSCO searchCriteria);
        public abstract long CountMemberShipLevel(membershipLevelSCO searchCriteria);
        /// <summary>
        /// Membership levels are deleted by int ids, yet AddMembershipLevel returns a long.
        /// </summary>
        public abstract long AddMembershipLevel(membershipLevelVO addMembershipLevel);
        public abstract void UpdateMembershipLevel(membershipLevelVO updateMembershipLevel);
        public abstract void DeleteMembershipLevel(int[] ids);

        #endregion Membership

        #region Terminals

        /// <summary>
        /// Terminal note and version calls identify the terminal by a string code and report the
        /// outcome as a bool.
        /// </summary>
        public abstract counterBrandVO[] GetCounterBrands();
        public abstract bool UpdateTerminalNote(string pTerminalCode, terminalNoteVO noteVO);
        public abstract bool SendAppVersion(string pAppVersion, string pTerminalCode, string pDBVersion);


        /// <summary>
        /// CountTerminal and GetTerminalList take the same terminalSCO type.
        /// </summary>
        public abstract long CountTerminal(terminalSCO pTerminalSCO);

        public abstract terminalVO[] GetTerminalList(terminalSCO pTerminalSCO);

        /// <summary>
        /// GetTerminalHistory takes an int id rather than the string terminal code the other
        /// terminal calls use.
        /// </summary>
        public abstract terminalVO GetTerminalHistory(int TerminalID);

        #endregion

        #region Large Customization - Product hierarchy Mapping
        public abstract itemClassVO[] GetAllProductHierarChyMapping();

        /// <summary>
        /// The import takes the whole itemClassVO array in one call and reports the outcome as a
        /// single bool.
        /// </summary>
        public abstract bool ImportProductHierarChyMapping(itemClassVO[] items);

        public abstract itemClassVO[] GetProductHierarchyByClass(string ClassCode);
        #endregion

        #region Large Customization - PO Item Mapping
        /// <summary>
        /// Jobs are identified by a long; addJob returns a long, the same type GetJob,
        /// GetJobErrorData and GetJobDataFile take.
        /// </summary>
        public abstract jobVO GetJob(long id);
        public abstract string GetJobErrorData(long jobId);
        /// <summary>
        /// Uploading the mapping file returns only a bool, while ImportPoItemMapping returns an
        /// errorImportVO array for per-item problems.
        /// </summary>
        public abstract bool UploadPoItemMappingFile(dataFile pFile);
        public abstract dataFile GetPoItemMappingFile();
        public abstract errorImportVO[] ImportPoItemMapping(poItemMappingVO pItemMapping);
        /// <summary>
        /// Scheduler settings are written as a whole schedulerVO and read back by a string
        /// schedulerKey.
        /// </summary>
        public abstract void UpdateSchedulerConfig(schedulerVO schedulerObj);
        public abstract schedulerVO GetSchedulerConfig(string schedulerKey);
        #endregion
        /// <summary>
        /// One class code is combined with an array of brand codes.
        /// </summary>
        public abstract itemClassVO[] GetProductHierarchyByBrand(string classCode, string[] brandCode);


        public abstract long addJob();

        public abstract MasterDTO GetMasterData(inventorySCO sco);

        /// <summary>
        /// Both take a string database code; GetMaxSequenceOfDB also takes a store code.
        /// </summary>
        public abstract sequenceVO[] GetMaxSequenceOfDB(string p_strDBCode, string storeCode);
        public abstract terminalVO[] GetTerminalsOfDB(string p_strDBCode);

        /// <summary>
        /// A terminal is deleted by its string code but saved as a full terminalVO.
        /// </summary>
        public abstract void DeleteTerminal(string terminalCode);
        public abstract void SaveTerminal(terminalVO terminalVO);
        public abstract dataFile GetJobDataFile(long id);
        public abstract string UploadLogfile(dataFile pDataFile, string pCounterCode, string pTerminalCode);
        /// <summary>
        /// Both date bounds are nullable DateTime, so a caller may pass null for either; how a null
        /// bound is applied is left to the override.
        /// </summary>
        public abstract void ExportBoostData(string path, DateTime? exportFrom, DateTime? exportTo);
        /// <summary>
        /// Boost configuration is written and read as whole boostConfigVO arrays.
        /// </summary>
        public abstract void UpdateBoostConfig(boostConfigVO[] boostConfigVOs);
        public abstract boostConfigVO[] GetBoostConfig();
    }
}
