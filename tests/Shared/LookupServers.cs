using System;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;

namespace BriviRen.Tests.Shared
{
    /// <summary>
    /// The master data server of the tests. The report and spreadsheet helpers
    /// (BriviRen.Common.Report.ReportUtils) load the counter brands and the report customer types
    /// when they are first used; this server has none. The procurement condition editors list the
    /// product classes set in Categories. Every other call is not part of the tested jobs.
    /// </summary>
    public class MasterDataServer : ISSMMasterDataService
    {
        /// <summary>
        /// Every member is declared override. Any abstract member of ISSMMasterDataService must
        /// therefore appear here, or this class will not compile.
        /// </summary>
        public override int AddCardType(global::BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO addCardType) { throw new NotSupportedException(); }
        /// <summary>
        /// The add members throw before reading their argument, so a caller gets
        /// NotSupportedException instead of a made-up id such as 0.
        /// </summary>
        public override int AddCategory(global::BriviRen.WSProxy.WcfMasterDataService.categoryVO addCategory) { throw new NotSupportedException(); }
        /// <summary>
        /// Country, district, province, street and ward additions return text codes rather than
        /// numbers, but they throw all the same, so no caller receives a code.
        /// </summary>
        public override string AddCountry(global::BriviRen.WSProxy.WcfMasterDataService.countryVO addCountry) { throw new NotSupportedException(); }
        public override int AddCustomerGroup(global::BriviRen.WSProxy.WcfMasterDataService.customerGroupVO addCustomerGroup) { throw new NotSupportedException(); }
        public override string AddDistrict(global::BriviRen.WSProxy.WcfMasterDataService.districtVO addDistrict) { throw new NotSupportedException(); }
        /// <summary>
        /// No job id is ever handed out. The job lookups by id further down (GetJob,
        /// GetJobDataFile, GetJobErrorData) throw as well.
        /// </summary>
        public override long addJob() { throw new NotSupportedException(); }
        public override string AddMembership(global::BriviRen.WSProxy.WcfMasterDataService.membershipVO addMembership) { throw new NotSupportedException(); }
        public override long AddMembershipLevel(global::BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO addMembershipLevel) { throw new NotSupportedException(); }
        public override int AddPaymentType(global::BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO addPaymentType) { throw new NotSupportedException(); }
        public override string AddProvince(global::BriviRen.WSProxy.WcfMasterDataService.provinceVO addProvince) { throw new NotSupportedException(); }
        public override string AddStreet(global::BriviRen.WSProxy.WcfMasterDataService.streetVO addStreet) { throw new NotSupportedException(); }
        public override int AddType(global::BriviRen.WSProxy.WcfMasterDataService.typeVO addType) { throw new NotSupportedException(); }
        public override string AddWard(global::BriviRen.WSProxy.WcfMasterDataService.wardVO addWard) { throw new NotSupportedException(); }
        /// <summary>
        /// The counts throw rather than return 0. Code that counts before it searches therefore
        /// fails at the count, not with an empty result.
        /// </summary>
        public override long CountCategories(global::BriviRen.WSProxy.WcfMasterDataService.categorySCO searchCriteria) { throw new NotSupportedException(); }
        public override long countCountry(global::BriviRen.WSProxy.WcfMasterDataService.countrySCO searchCriteria) { throw new NotSupportedException(); }
        public override long CountDistrict(global::BriviRen.WSProxy.WcfMasterDataService.districtSCO countDistrict) { throw new NotSupportedException(); }
        public override long CountMemberShip(global::BriviRen.WSProxy.WcfMasterDataService.membershipSCO searchCriteria) { throw new NotSupportedException(); }
        public override long CountMemberShipLevel(global::BriviRen.WSProxy.WcfMasterDataService.membershipLevelSCO searchCriteria) { throw new NotSupportedException(); }
        public override long CountProvince(global::BriviRen.WSProxy.WcfMasterDataService.provinceSCO countProvince) { throw new NotSupportedException(); }
        public override long CountStreet(global::BriviRen.WSProxy.WcfMasterDataService.streetSCO countStreet) { throw new NotSupportedException(); }
        public override long CountTerminal(global::BriviRen.WSProxy.WcfMasterDataService.terminalSCO pTerminalSCO) { throw new NotSupportedException(); }
        public override long CountWard(global::BriviRen.WSProxy.WcfMasterDataService.wardSCO countWard) { throw new NotSupportedException(); }
        /// <summary>
        /// The deletions throw before their ids or codes are looked at, so a null or empty array
        /// gives the same exception as a full one.
        /// </summary>
        public override void DeleteCardType(int[] ids) { throw new NotSupportedException(); }
        public override void DeleteCategory(int categoryId) { throw new NotSupportedException(); }
        public override void DeleteCountry(string countryId) { throw new NotSupportedException(); }
        public override void deleteCustomerGroup(int customerGroupId) { throw new NotSupportedException(); }
        public override void DeleteDistrict(string districtId) { throw new NotSupportedException(); }
        public override void DeleteMembership(string[] codes) { throw new NotSupportedException(); }
        public override void DeleteMembershipLevel(int[] ids) { throw new NotSupportedException(); }
        public override void DeletePaymentType(int[] ids) { throw new NotSupportedException(); }
        public override void DeleteProvince(string provinceId) { throw new NotSupportedException(); }
        public override void DeleteStreet(string streetId) { throw new NotSupportedException(); }
        public override void DeleteTerminal(string terminalCode) { throw new NotSupportedException(); }
        public override void DeleteType(int deleteType) { throw new NotSupportedException(); }
        public override void DeleteWard(string wardId) { throw new NotSupportedException(); }
        /// <summary>
        /// Throws before path or dates are used, so nothing is written to the file system whatever
        /// range is passed.
        /// </summary>
        public override void ExportBoostData(string path, DateTime? exportFrom, DateTime? exportTo) { throw new NotSupportedException(); }
        /// <summary>
        /// The name is spelled getAllAssocition, as declared. Unlike GetCounterBrands and
        /// GetTypeByClass, this list call throws instead of returning an empty array.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[] getAllAssocition() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[] getAllCustomerGroup() { throw new NotSupportedException(); }
        /// <summary>
        /// The product hierarchy lookups, here and by brand or class below, all throw.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] GetAllProductHierarChyMapping() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.boostConfigVO[] GetBoostConfig() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO[] GetCardType(global::BriviRen.WSProxy.WcfMasterDataService.creditCardTypeSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// Categories are only handed out by SearchCategory; asking for them by class or by id
        /// throws.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[] GetCategoryByClass(string categoryClass) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.categoryVO GetCategoryById(int categoryId) { throw new NotSupportedException(); }
        /// <summary>
        /// The config reads throw for every key. None of them falls back to a default value, so any
        /// code path that reads a config fails at that call.
        /// </summary>
        public override bool GetConfigBooleanByKey(string configKey) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.configVO GetConfigByKey(string configKey) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.configVO[] GetConfigs() { throw new NotSupportedException(); }
        public override string GetConfigSaleOrgValue() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.configVO[] GetConfigsForWizard() { throw new NotSupportedException(); }
        /// <summary>
        /// The wrapper that returns configs as a dictionary throws like the array versions around
        /// it.
        /// </summary>
        public override global::System.Collections.Generic.Dictionary<string, string> GetConfigsForWizardWrapper() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.configVO[] GetConfigsFromDB() { throw new NotSupportedException(); }
        public override string GetConfigValue() { throw new NotSupportedException(); }
        public override string GetConfigValueByKey(string configKey) { throw new NotSupportedException(); }
        public override string GetConfigValueForWizard() { throw new NotSupportedException(); }
        /// <summary>
        /// Always returns a new empty array, never null. A caller iterating the counter brands sees
        /// none and needs no null check.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.counterBrandVO[] GetCounterBrands() { return new global::BriviRen.WSProxy.WcfMasterDataService.counterBrandVO[0]; }
        public override global::BriviRen.WSProxy.WcfMasterDataService.countryVO[] GetCountriesList(global::BriviRen.WSProxy.WcfMasterDataService.countrySCO searchCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.countryVO GetCountryByCode(string countryCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.districtVO[] GetDistrictsByProvince(string provinceCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.districtVO[] GetDistrictsList(global::BriviRen.WSProxy.WcfMasterDataService.districtSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The job reads throw whatever id is given.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.jobVO GetJob(long id) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.dataFile GetJobDataFile(long id) { throw new NotSupportedException(); }
        public override string GetJobErrorData(long jobId) { throw new NotSupportedException(); }
        /// <summary>
        /// The return type is the transformer layer's MasterDTO rather than a proxy VO, yet the
        /// call throws like the rest.
        /// </summary>
        public override global::BriviRen.Transformer.MasterData.MasterDTO GetMasterData(global::BriviRen.WSProxy.WcfMasterDataService.inventorySCO sco) { throw new NotSupportedException(); }
        /// <summary>
        /// Sequence lookups for a database and store throw before either argument is used.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.sequenceVO[] GetMaxSequenceOfDB(string p_strDBCode, string storeCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO[] GetPaymentType(global::BriviRen.WSProxy.WcfMasterDataService.paymentTypeSCO searchCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.dataFile GetPoItemMappingFile() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] GetProductHierarchyByBrand(string classCode, string[] brandCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] GetProductHierarchyByClass(string ClassCode) { throw new NotSupportedException(); }
        /// <summary>
        /// The promotion bonus and condition type lookups throw for every type number.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.typeVO[] GetPromotionBonusByType(int type) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.typeVO[] GetPromotionConditionByType(int type) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.provinceVO[] GetProvincesByCountry(string countryCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.provinceVO[] GetProvincesList(global::BriviRen.WSProxy.WcfMasterDataService.provinceSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The scheduler config read throws, as does its update further down.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.schedulerVO GetSchedulerConfig(string schedulerKey) { throw new NotSupportedException(); }
        public override string[] GetStaffTiltesFromConfig(string configKey) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.streetVO[] GetStreetsByWard(string wardCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.streetVO[] GetStreetsList(global::BriviRen.WSProxy.WcfMasterDataService.streetSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The terminal lookups (history, list and by database) all throw.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.terminalVO GetTerminalHistory(int TerminalID) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.terminalVO[] GetTerminalList(global::BriviRen.WSProxy.WcfMasterDataService.terminalSCO pTerminalSCO) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.terminalVO[] GetTerminalsOfDB(string p_strDBCode) { throw new NotSupportedException(); }
        /// <summary>
        /// Returns a new empty array whatever typeClass is, so every class of type appears to have
        /// no entries.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.typeVO[] GetTypeByClass(string typeClass) { return new global::BriviRen.WSProxy.WcfMasterDataService.typeVO[0]; }
        /// <summary>
        /// A caller that first lists types by class gets nothing back to look up here; direct
        /// lookups by class and code, or by id, throw.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.typeVO GetTypeByClassAndCode(string typeClass, string typeCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.typeVO GetTypeById(int typeId) { throw new NotSupportedException(); }
        /// <summary>
        /// The MasterItemDTO form of the by-class lookup throws, even though GetTypeByClass answers
        /// with an empty list.
        /// </summary>
        public override global::BriviRen.Transformer.MasterData.MasterItemDTO[] GetTypeByTypeClass(string typeClass) { throw new NotSupportedException(); }
        /// <summary>
        /// The ward, street, district and province list lookups all throw; none returns an empty
        /// list.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.wardVO[] GetWardsByDistrict(string districtCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfMasterDataService.wardVO[] GetWardsList(global::BriviRen.WSProxy.WcfMasterDataService.wardSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The imports throw before their data is read, so no error rows are produced.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.errorImportVO[] ImportPoItemMapping(global::BriviRen.WSProxy.WcfMasterDataService.poItemMappingVO pItemMapping) { throw new NotSupportedException(); }
        public override bool ImportProductHierarChyMapping(global::BriviRen.WSProxy.WcfMasterDataService.itemClassVO[] items) { throw new NotSupportedException(); }
        public override void RestoreCategory(int categoryId) { throw new NotSupportedException(); }
        /// <summary>
        /// Saving configs, normally or in the wizard, throws before the array is read, so a null or
        /// empty array fails the same way.
        /// </summary>
        public override void SaveConfigs(global::BriviRen.WSProxy.WcfMasterDataService.configVO[] configs) { throw new NotSupportedException(); }
        public override void SaveConfigsInWizard(global::BriviRen.WSProxy.WcfMasterDataService.configVO[] configs) { throw new NotSupportedException(); }
        /// <summary>
        /// Terminal saving throws.
        /// </summary>
        public override void SaveTerminal(global::BriviRen.WSProxy.WcfMasterDataService.terminalVO terminalVO) { throw new NotSupportedException(); }
        /// <summary>
        /// The categories that the condition editors ask for; the last criteria are kept.
        /// </summary>
        public static global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[] Categories = new global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[0];
        /// <summary>
        /// Null until SearchCategory first runs, then replaced on each call with the exact criteria
        /// object the caller passed. Like Categories it is static and keeps its value from one test
        /// to the next.
        /// </summary>
        public static global::BriviRen.WSProxy.WcfMasterDataService.categorySCO LastCategorySearch;
        /// <summary>
        /// The criteria only get recorded; the result is the array now held in Categories whatever
        /// the criteria say. That array is returned as the same reference, so a caller that changes
        /// an element changes Categories for later searches.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[] SearchCategory(global::BriviRen.WSProxy.WcfMasterDataService.categorySCO searchCriteria) { LastCategorySearch = searchCriteria; return Categories; }
        /// <summary>
        /// The membership and membership level searches throw, as do their counts above.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.membershipVO[] SearchMembership(global::BriviRen.WSProxy.WcfMasterDataService.membershipSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The level search throws before its criteria are read.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO[] SearchMembershipLevel(global::BriviRen.WSProxy.WcfMasterDataService.membershipLevelSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The payment type search throws like GetPaymentType above.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO[] SearchPaymentType(global::BriviRen.WSProxy.WcfMasterDataService.paymentTypeSCO searchSCO) { throw new NotSupportedException(); }
        /// <summary>
        /// Throws rather than returning false, so a caller reporting its version gets an exception,
        /// not a refusal.
        /// </summary>
        public override bool SendAppVersion(string pAppVersion, string pTerminalCode, string pDBVersion) { throw new NotSupportedException(); }
        /// <summary>
        /// Boost config updates throw, as does GetBoostConfig.
        /// </summary>
        public override void UpdateBoostConfig(global::BriviRen.WSProxy.WcfMasterDataService.boostConfigVO[] boostConfigVOs) { throw new NotSupportedException(); }
        /// <summary>
        /// The updates, single or batched, throw before reading their argument, so no test changes
        /// master data through this server.
        /// </summary>
        public override void UpdateCardType(global::BriviRen.WSProxy.WcfMasterDataService.creditCardTypeVO[] updateCardType) { throw new NotSupportedException(); }
        public override void UpdateCategories(global::BriviRen.WSProxy.WcfMasterDataService.categoryVO[] updateCategories) { throw new NotSupportedException(); }
        public override void UpdateCategory(global::BriviRen.WSProxy.WcfMasterDataService.categoryVO updateCategory) { throw new NotSupportedException(); }
        public override void UpdateCountries(global::BriviRen.WSProxy.WcfMasterDataService.countryVO[] updateCountries) { throw new NotSupportedException(); }
        public override void UpdateCountry(global::BriviRen.WSProxy.WcfMasterDataService.countryVO updateCountry) { throw new NotSupportedException(); }
        public override void updateCustomerGroup(global::BriviRen.WSProxy.WcfMasterDataService.customerGroupVO editCustomerGroup) { throw new NotSupportedException(); }
        public override void UpdateDistrict(global::BriviRen.WSProxy.WcfMasterDataService.districtVO updateDistrict) { throw new NotSupportedException(); }
        public override void UpdateDistricts(global::BriviRen.WSProxy.WcfMasterDataService.districtVO[] updateDistricts) { throw new NotSupportedException(); }
        public override void UpdateMembership(global::BriviRen.WSProxy.WcfMasterDataService.membershipVO updateMembership) { throw new NotSupportedException(); }
        public override void UpdateMembershipLevel(global::BriviRen.WSProxy.WcfMasterDataService.membershipLevelVO updateMembershipLevel) { throw new NotSupportedException(); }
        public override void UpdatePaymentType(global::BriviRen.WSProxy.WcfMasterDataService.paymentTypeVO[] updatePaymentType) { throw new NotSupportedException(); }
        public override void UpdateProvince(global::BriviRen.WSProxy.WcfMasterDataService.provinceVO updateProvince) { throw new NotSupportedException(); }
        public override void UpdateProvinces(global::BriviRen.WSProxy.WcfMasterDataService.provinceVO[] updateProvinces) { throw new NotSupportedException(); }
        /// <summary>
        /// The scheduler config update throws before schedulerObj is read.
        /// </summary>
        public override void UpdateSchedulerConfig(global::BriviRen.WSProxy.WcfMasterDataService.schedulerVO schedulerObj) { throw new NotSupportedException(); }
        public override void UpdateStreet(global::BriviRen.WSProxy.WcfMasterDataService.streetVO updateStreet) { throw new NotSupportedException(); }
        public override void UpdateStreets(global::BriviRen.WSProxy.WcfMasterDataService.streetVO[] updateStreets) { throw new NotSupportedException(); }
        /// <summary>
        /// Throws rather than returning false for the terminal note.
        /// </summary>
        public override bool UpdateTerminalNote(string pTerminalCode, global::BriviRen.WSProxy.WcfMasterDataService.terminalNoteVO noteVO) { throw new NotSupportedException(); }
        public override void UpdateType(global::BriviRen.WSProxy.WcfMasterDataService.typeVO updateType) { throw new NotSupportedException(); }
        public override void UpdateWard(global::BriviRen.WSProxy.WcfMasterDataService.wardVO updateWard) { throw new NotSupportedException(); }
        public override void UpdateWards(global::BriviRen.WSProxy.WcfMasterDataService.wardVO[] updateWards) { throw new NotSupportedException(); }
        /// <summary>
        /// Throws before the file is read, so no log content is sent and no text comes back.
        /// </summary>
        public override string UploadLogfile(global::BriviRen.WSProxy.WcfMasterDataService.dataFile pDataFile, string pCounterCode, string pTerminalCode) { throw new NotSupportedException(); }
        /// <summary>
        /// The upload throws rather than returning false, so a caller cannot take the throw for a
        /// rejected file.
        /// </summary>
        public override bool UploadPoItemMappingFile(global::BriviRen.WSProxy.WcfMasterDataService.dataFile pFile) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The inventory server of the tests: the spreadsheet helpers look up the counters of their
    /// brand when they are first used, and this server has none. Every other call is not part of
    /// the tested jobs.
    /// </summary>
    public class InventoryServer : ISSMInventoryService
    {
        /// <summary>
        /// Every member is declared override. Any abstract member of ISSMInventoryService must
        /// appear here, or this class will not compile.
        /// </summary>
        public override int addCounter(global::BriviRen.WSProxy.WcfInventoryService.counterVO inventory) { throw new NotSupportedException(); }
        /// <summary>
        /// The inventory check, return order and return request additions throw before their
        /// argument is read, so no id is returned.
        /// </summary>
        public override long addInventoryCheck(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck) { throw new NotSupportedException(); }
        public override long addReturnOrder(global::BriviRen.WSProxy.WcfInventoryService.returnOrderVO returnOrder) { throw new NotSupportedException(); }
        public override long addReturnRequest(global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest) { throw new NotSupportedException(); }
        /// <summary>
        /// Transfers, whether added alone or added and then confirmed, throw before any transfer
        /// number is produced.
        /// </summary>
        public override string addTransfer(global::BriviRen.WSProxy.WcfInventoryService.transferVO transfer) { throw new NotSupportedException(); }
        public override long addTransferRequest(global::BriviRen.WSProxy.WcfInventoryService.transferRequestVO transferRequest) { throw new NotSupportedException(); }
        public override string addTransferThenConfirm(global::BriviRen.WSProxy.WcfInventoryService.transferVO transfer) { throw new NotSupportedException(); }
        /// <summary>
        /// Stock adjustment throws before the list is read, so no stock items come back.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.stockItemVO[] adjustStock(global::BriviRen.WSProxy.WcfInventoryService.adjustStockVO[] adjustStockItemList) { throw new NotSupportedException(); }
        /// <summary>
        /// Approval throws whatever approver code is given.
        /// </summary>
        public override void approvalReturnRequest(global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO transfer, string approverStaffCode) { throw new NotSupportedException(); }
        public override bool confirmTransfer(global::BriviRen.WSProxy.WcfInventoryService.transferVO transfer) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferVO copyTransfer(long transferId) { throw new NotSupportedException(); }
        /// <summary>
        /// The counts throw rather than returning 0.
        /// </summary>
        public override long countAvailableQuantityForStockItem(global::BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria) { throw new NotSupportedException(); }
        public override long countInventory(global::BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria) { throw new NotSupportedException(); }
        public override long countInventoryCheck(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO searchCriteria) { throw new NotSupportedException(); }
        public override long countInventoryCheckItem(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemSCO searchCriteria) { throw new NotSupportedException(); }
        public override long countReturnRequest(global::BriviRen.WSProxy.WcfInventoryService.returnRequestSCO sco) { throw new NotSupportedException(); }
        public override long countStockItem(global::BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria) { throw new NotSupportedException(); }
        public override long countStockService(global::BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria) { throw new NotSupportedException(); }
        public override long countTransferHistory(global::BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria) { throw new NotSupportedException(); }
        public override long countTransferHistoryForExport(global::BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria) { throw new NotSupportedException(); }
        public override long countTransferRequest(global::BriviRen.WSProxy.WcfInventoryService.transferRequestSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// Creating a transfer or a transfer request from a transferVO throws.
        /// </summary>
        public override string CreateTransferFromRequest(global::BriviRen.WSProxy.WcfInventoryService.transferVO transferVO) { throw new NotSupportedException(); }
        public override long CreateTransferRequest(global::BriviRen.WSProxy.WcfInventoryService.transferVO transferVO) { throw new NotSupportedException(); }
        /// <summary>
        /// Stock deduction throws before the request, the staff id or the images are read.
        /// </summary>
        public override void deductStockRR(global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest, string currentStaffID, global::BriviRen.WSProxy.WcfInventoryService.dataFile[] uploadImages) { throw new NotSupportedException(); }
        /// <summary>
        /// The deletions throw before their ids are used.
        /// </summary>
        public override void deleteInventory(int id) { throw new NotSupportedException(); }
        public override long deleteInventoryCheck(long id) { throw new NotSupportedException(); }
        public override void deleteReturnRequest(long returnRequestId) { throw new NotSupportedException(); }
        public override long doInventoryCheck(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck) { throw new NotSupportedException(); }
        /// <summary>
        /// The return type comes from the services layer rather than the WCF proxy, yet the call
        /// still throws for every sku and inventory code.
        /// </summary>
        public override global::BriviRen.Services.InventoryServices.inventoryDetailVO DoSearchInventory(string sku, string inventoryCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferItemVO[] exportTransferHistory(global::BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The counter lookups by code throw, so counters can only ever come back empty through
        /// searchInventory.
        /// </summary>
        public override string[] getBriefNameByCounterCode(string[] counterCodes) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.counterVO getCounter(string counterCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryVO getInventory(int id) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryVO getInventoryByCode(string inventoryCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO getInventoryCheck(long id) { throw new NotSupportedException(); }
        /// <summary>
        /// The transfer receipt count throws rather than returning 0.
        /// </summary>
        public override int getNumberOfTransferReceipt() { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO getReturnRequest(long returnRequestId) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO getReturnRequestByNumber(string requestNumber) { throw new NotSupportedException(); }
        /// <summary>
        /// Stock item lookups by sku or by UPC throw before the inventory code is used.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.stockItemVO getStockItem(string inventoryCode, string sku) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.stockItemVO getStockItemByUPC(string inventoryCode, string upc) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferVO getTransfer(long transferId) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferVO getTransferByTransferNumber(string transferNumber) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferRequestVO getTransferRequest(long id) { throw new NotSupportedException(); }
        /// <summary>
        /// Despite its name this is an ordinary void method. It throws at the call itself, so no
        /// task or later callback is involved.
        /// </summary>
        public override void importAdjustStockAsync(global::BriviRen.WSProxy.WcfInventoryService.dataFile dataFile) { throw new NotSupportedException(); }
        /// <summary>
        /// The reorder point import throws before the file or the job id is read.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.dataFile importReorderPoints(global::BriviRen.WSProxy.WcfInventoryService.dataFile dataFile, long jobId) { throw new NotSupportedException(); }
        /// <summary>
        /// Overwriting the system quantity throws before the check id, order or staff code is read.
        /// </summary>
        public override void OverwriteSysQuantity(long inventoryCheckId, int checkOrder, string staffCode) { throw new NotSupportedException(); }
        /// <summary>
        /// Both rejection calls throw before the note is read.
        /// </summary>
        public override void RejectTransferByTransferId(long transferId, string note) { throw new NotSupportedException(); }
        public override void rejectTransferRequest(string transferRequestNumber, string notes) { throw new NotSupportedException(); }
        /// <summary>
        /// The name is spelled retoreInventory, as declared; it throws like the other write
        /// members.
        /// </summary>
        public override void retoreInventory(int id) { throw new NotSupportedException(); }
        /// <summary>
        /// Returns a new empty array whatever the criteria, so every search sees no inventories and
        /// no counters.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryVO[] searchInventory(global::BriviRen.WSProxy.WcfInventoryService.inventorySCO searchCriteria) { return new global::BriviRen.WSProxy.WcfInventoryService.inventoryVO[0]; }
        /// <summary>
        /// The base-info search throws, although the plain searchInventory answers with an empty
        /// array.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryVO[] searchInventoryBaseInfo(global::BriviRen.WSProxy.WcfInventoryService.inventorySCO invenSearchFrom) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO[] searchInventoryCheck(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckSCO searchCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemVO[] searchInventoryCheckItem(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckItemSCO searchCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.returnOrderVO[] searchReturnOrder(global::BriviRen.WSProxy.WcfInventoryService.returnOrderSCO seachCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO[] searchReturnRequest(global::BriviRen.WSProxy.WcfInventoryService.returnRequestSCO sco) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.stockItemVO[] searchServiceItem(global::BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The sku search throws for every prefix and inventory code.
        /// </summary>
        public override string[] searchSku(string prefix, string inventoryCode) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.stockItemVO[] searchStockItem(global::BriviRen.WSProxy.WcfInventoryService.stockItemSCO searchCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferVO[] searchTransferHistory(global::BriviRen.WSProxy.WcfInventoryService.transferHistorySCO searchCriteria) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.transferRequestVO[] searchTransferRequest(global::BriviRen.WSProxy.WcfInventoryService.transferRequestSCO searchCriteria) { throw new NotSupportedException(); }
        /// <summary>
        /// The stock scheduler throws at once.
        /// </summary>
        public override void StockScheduler() { throw new NotSupportedException(); }
        /// <summary>
        /// Submitting a return request or a transfer throws before any data file is produced.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.dataFile submitReturnRequest(global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO transfer) { throw new NotSupportedException(); }
        public override global::BriviRen.WSProxy.WcfInventoryService.dataFile submitTransfer(global::BriviRen.WSProxy.WcfInventoryService.transferVO transfer) { throw new NotSupportedException(); }
        /// <summary>
        /// The inventory transfer throws rather than returning false.
        /// </summary>
        public override bool transferInventory(global::BriviRen.WSProxy.WcfInventoryService.transactionVO transaction) { throw new NotSupportedException(); }
        /// <summary>
        /// Counter updates and counter mapping updates throw before the counters are read.
        /// </summary>
        public override void updateCounter(global::BriviRen.WSProxy.WcfInventoryService.counterVO inventory) { throw new NotSupportedException(); }
        public override bool updateCounterMapping(global::BriviRen.WSProxy.WcfInventoryService.counterVO[] counterVO) { throw new NotSupportedException(); }
        public override bool UpdateInventoryCheck(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck) { throw new NotSupportedException(); }
        public override void updateReturnRequest(global::BriviRen.WSProxy.WcfInventoryService.returnRequestVO returnRequest, string approverCode) { throw new NotSupportedException(); }
        public override void updateTransferRequest(global::BriviRen.WSProxy.WcfInventoryService.transferRequestVO transferRequest) { throw new NotSupportedException(); }
        /// <summary>
        /// The upload throws before the check is read, so no updated check is returned.
        /// </summary>
        public override global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO UploadInventoryCheck(global::BriviRen.WSProxy.WcfInventoryService.inventoryCheckVO inventoryCheck) { throw new NotSupportedException(); }
    }
}
