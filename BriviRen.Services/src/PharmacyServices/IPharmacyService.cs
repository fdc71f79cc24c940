/*
 * Declares an abstract service contract, derived from ISSMBussinessService, for operations on POD
 * records and photos, competitors, inventory locations, mobile devices and sales targets. Every
 * member is abstract, so a concrete subclass supplies all behaviour. Most parameter and return
 * types resolve against the WcfPharmacyService proxy namespace imported below.
 */
using BriviRen.Security;

namespace BriviRen.Services.PharmacyServices
{
    using BriviRen.WSProxy.WcfPharmacyService;

    public abstract class IPharmacyService : ISSMBussinessService
    {
        #region POD

        public abstract void AddPOD(podVO pod);
        public abstract podVO[] SearchPOD(podSCO sco);
        /// <summary>
        /// Returns int, while CountSalesTarget below returns long, so callers combining these
        /// counts must handle both widths.
        /// </summary>
        public abstract int CountPOD(podSCO sco);
        public abstract void DeletePODPhoto(int podId, string resourceId);

        public abstract mobileResourceVO[] SearchMobleResource(mobileResourceSCO sco);
        public abstract void DeletePOD(int podId);

        #endregion

        #region Competitor

        public abstract competitorVO[] SearchCompetitor(competitorSCO sco);
        public abstract int CountCompetitor(competitorSCO sco);
        public abstract competitorVO GetCompetitor(long id);
        public abstract void UpdateCompetitor(competitorVO vo);
        public abstract bool DeleteCompetitor(long id);
        #endregion

        #region KPO
        /// <summary>
        /// Import takes a whole array of locations, and the matching export takes no search
        /// criteria.
        /// </summary>
        public abstract void ImportInventoryLocation(inventoryLocationVO[] ivlocationVO);
        public abstract inventoryLocationVO[] ExportInventoryLocation();
        #endregion KPO

        #region Device

        #region Device

        /// <summary>
        /// These device members use types qualified with WSProxy.WcfMasterDataService rather than
        /// the WcfPharmacyService namespace imported at the top.
        /// </summary>
        public abstract WSProxy.WcfMasterDataService.mobileVO[] SearchMobileDevices(WSProxy.WcfMasterDataService.mobileSCO sco);

        public abstract string AddDevice(WSProxy.WcfMasterDataService.mobileVO vo);

        public abstract void UpdateDevice(WSProxy.WcfMasterDataService.mobileVO vo);
        /// <summary>
        /// Activation, deactivation and password reset are keyed by the emei string, not by a
        /// mobileVO.
        /// </summary>
        public abstract void ActiveDevice(string emei);

        public abstract void DeactiveDevice(string emei);

        public abstract string ResetPasswordDevice(string emei);

        #endregion

        /// <summary>
        /// Takes several emei values at once, together with the target app version and database
        /// version strings.
        /// </summary>
        public abstract void UpgradePOS(string[] emeis, string nextAppVersion, string nextDBVersion);

        #endregion
        #region SalesTarget
        public abstract mSaleTargetVO[] SearchSalesTarget(saleTargetSCO sco);

        public abstract long CountSalesTarget(saleTargetSCO sco);

        public abstract byte[] GetSalesTargetFile(long saleTargetId);

        public abstract bool DeleteSalesTarget(long saleTargetId);
        #endregion
    }
}
