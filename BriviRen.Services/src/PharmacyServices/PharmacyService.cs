/*
 * Passes calls through to two WCF proxies: the pharmacy proxy for POD, competitor, inventory
 * location and sales target operations, and the master data proxy for mobile devices. No state is
 * kept between calls; each method gets its proxy from GetWsProxy, casts it to the concrete client,
 * forwards its arguments and returns the proxy's result, or the file bytes in GetSalesTargetFile.
 * Errors follow one of two patterns. Most pharmacy methods rethrow EndpointNotFoundException and
 * let the "Server Policy" decide whether other errors are rethrown or swallowed, in which case a
 * default value is returned. The mobile device methods and three of the sales target methods log
 * begin and end messages, pass errors to the "General" policy and always rethrow.
 */
using BriviRen.Framework;
using BriviRen.Services.Models;
using BriviRen.Services.Models.Import;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPharmacyService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Diagnostics;
using System.ServiceModel;
using dataFile = BriviRen.WSProxy.WcfPharmacyService.dataFile;

namespace BriviRen.Services.PharmacyServices
{
    public class PharmacyService : IPharmacyService
    {
        /// <summary>
        /// Sends one POD record to the pharmacy service and returns nothing, so when the policy
        /// swallows an error the caller sees the same result as a success.
        /// </summary>
        public override void AddPOD(podVO pod)
        {
            try
            {
                // The cast expects GetWsProxy to hand back a PharmacyWSClient; any other
                // PharmacyWS object raises InvalidCastException, which then reaches the catch like
                // any other error.
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.addPOD(pod);                
            }
            catch (Exception ex)
            {
                // Endpoint failures are rethrown before the policy runs, so an unreachable service
                // always reaches the caller. For any other error, HandleException returns true
                // when the policy asks for a rethrow; otherwise the error is swallowed and the
                // method carries on.
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
        }

        #region POD

        public override podVO[] SearchPOD(podSCO sco)
        {
            // Starts as null, so a search whose error the policy swallows returns null rather than
            // an empty array.
            podVO[] podVO = null;
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                podVO = PharmacyWSClient.searchPod(sco);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return podVO;
        }

        public override int CountPOD(podSCO sco)
        {
            // Stays 0 when the policy swallows an error, so the caller cannot tell a failed count
            // from an empty result.
            int total = 0;
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                // The proxy's count gets an explicit cast to int here, while CountSalesTarget
                // keeps the proxy's value as a long.
                total = (int)PharmacyWSClient.countPOD(sco);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return total;
        }

        /// <summary>
        /// Removes one photo from a POD, chosen by the POD id together with the resource id;
        /// nothing is returned, so a swallowed error looks like success.
        /// </summary>
        public override void DeletePODPhoto(int podId, string resourceId)
        {
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.deletePodPhoto(podId, resourceId);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
        }

        public override mobileResourceVO[] SearchMobleResource(mobileResourceSCO sco)
        {
            // Null is returned when the search fails and the policy swallows the error.
            mobileResourceVO[] mobileResourceVO = null;
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                mobileResourceVO = PharmacyWSClient.searchMobileResource(sco);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return mobileResourceVO;
        }

        /// <summary>
        /// Deletes the whole POD by id, with the same error handling as the other POD calls.
        /// </summary>
        public override void DeletePOD(int podId)
        {
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.deletePod(podId);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
        }

        #endregion

        #region Competitor

        public override competitorVO[] SearchCompetitor(competitorSCO sco)
        {
            // Null unless the search call returns normally.
            competitorVO[] competitorVO = null;
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                competitorVO = PharmacyWSClient.searchCompetitor(sco);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return competitorVO;
        }

        public override int CountCompetitor(competitorSCO sco)
        {
            // Stays 0 when a swallowed error ends the call, as in CountPOD.
            int total = 0;
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                total = (int)PharmacyWSClient.countCompetitor(sco);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return total;
        }

        /// <summary>
        /// Returns whatever the proxy returns for the id, or null when the policy swallows the
        /// error.
        /// </summary>
        public override competitorVO GetCompetitor(long id)
        {
            competitorVO competitorVO = null;
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                competitorVO = PharmacyWSClient.getCompetitor(id);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return competitorVO;
        }

        /// <summary>
        /// Sends the edited competitor back to the service; a swallowed error leaves the caller
        /// with no sign of failure.
        /// </summary>
        public override void UpdateCompetitor(competitorVO vo)
        {
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.updateCompetitor(vo);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
        }

        /// <summary>
        /// Reports the outcome as a bool rather than relying only on exceptions.
        /// </summary>
        public override bool DeleteCompetitor(long id)
        {
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.deleteCompetitor(id);
                // True is returned only after deleteCompetitor comes back without throwing.
                return true;
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // Reached only when the policy swallows the error; a rethrown error skips this line.
            return false;
        }
        #endregion

        #region ImportInventoryLocation
        /// <summary>
        /// Sends every location in the array in a single call rather than one call per item.
        /// </summary>
        public override void ImportInventoryLocation(inventoryLocationVO[] ivlocationVO)
        {
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.importInventoryLocation(ivlocationVO);
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
        }

        public override inventoryLocationVO[] ExportInventoryLocation()
        {            
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();                
                // Returns straight from the try, so a successful call never reaches the final
                // return.
                return PharmacyWSClient.getInventoryLocations();
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            // Null here means an error was swallowed, not that the service had no locations.
            return null;
        }
        #endregion

        #region Mobile Device
        /// <summary>
        /// The mobile device methods use the master data proxy, not the pharmacy proxy, and wrap
        /// the call in Begin and End log entries.
        /// </summary>
        public override mobileVO[] SearchMobileDevices(mobileSCO sco)
        {
            mobileVO[] mobileVOs = null;
            LogUtil.WriteLog("Begin SearchMobileDevices", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                mobileVOs = mobileDeviceWSClient.searchMobileDevices(sco);

            }
            catch (Exception ex)
            {
                // The policy's return value is ignored: the "General" policy runs and the
                // exception is then always thrown again, so endpoint errors and all other errors
                // reach the caller alike.
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            // Written only when the search succeeds, because the catch always throws.
            LogUtil.WriteLog("End SearchMobileDevices", LogCategory.General, TraceEventType.Information);
            return mobileVOs;
        }

        public override string AddDevice(mobileVO vo)
        {
            // The caller gets this empty string only if the proxy call completes; a failure throws
            // instead.
            string installPassword = string.Empty;
            LogUtil.WriteLog("Begin AddDevice", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                // The server answers a new registration with an install password, which is passed
                // back to the caller.
                installPassword = mobileDeviceWSClient.addMobileDevice(vo);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End AddDevice", LogCategory.General, TraceEventType.Information);
            return installPassword;
        }

        public override void UpdateDevice(mobileVO vo)
        {
            LogUtil.WriteLog("Begin UpdateDevice", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                mobileDeviceWSClient.updateMobileDevice(vo);

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            finally
            {
                // Because it sits in finally, this End entry is written even when the update
                // throws, unlike the other device methods.
                LogUtil.WriteLog("End UpdateDevice", LogCategory.General, TraceEventType.Information);
            }
        }

        public override void ActiveDevice(string emei)
        {
            LogUtil.WriteLog("Begin ActiveDevice", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                // The device is chosen only by the emei string; no other field of the device is
                // sent.
                mobileDeviceWSClient.activateDevice(emei);

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End ActiveDevice", LogCategory.General, TraceEventType.Information);
        }

        public override void DeactiveDevice(string emei)
        {
            LogUtil.WriteLog("Begin ActiveDevice", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                // The device is chosen by the emei string, as in ActiveDevice, and the End entry
                // is written only on success.
                mobileDeviceWSClient.deactiveDevice(emei);

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End ActiveDevice", LogCategory.General, TraceEventType.Information);
        }

        public override string ResetPasswordDevice(string emei)
        {
            string installPassword = string.Empty;
            LogUtil.WriteLog("Begin ResetPasswordDevice", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the install password the server issues in place of the old one, or
                // nothing at all if the call throws.
                installPassword = mobileDeviceWSClient.resetInstallPassword(emei);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End ResetPasswordDevice", LogCategory.General, TraceEventType.Information);
            return installPassword;
        }

        public override void UpgradePOS(string[] emeis, string nextAppVersion, string nextDBVersion)
        {
            LogUtil.WriteLog("Begin UpgradePOS", LogCategory.General, TraceEventType.Information);
            try
            {
                MasterWSClient mobileDeviceWSClient = (MasterWSClient)GetWsProxy<MasterWS>();
                // All listed devices and both target versions go to the server in one call, so
                // they succeed or fail together from this side.
                mobileDeviceWSClient.upgradePOS(emeis, nextAppVersion, nextDBVersion);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End UpgradePOS", LogCategory.General, TraceEventType.Information);
        }
        #endregion

        #region Sales Target
        public override mSaleTargetVO[] SearchSalesTarget(saleTargetSCO sco)
        {
            mSaleTargetVO[] mSaleTargetVO = null;
            LogUtil.WriteLog("Begin SearchPharmacySalesTarget", LogCategory.General, TraceEventType.Information);
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                // The search criteria go to the pharmacy proxy unchanged; any error is rethrown
                // after the "General" policy runs.
                mSaleTargetVO = PharmacyWSClient.searchSaleTarget(sco);

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End SearchPharmacySalesTarget", LogCategory.General, TraceEventType.Information);
            return mSaleTargetVO;
        }

        public override long CountSalesTarget(saleTargetSCO sco)
        {
            long total = 0;
            LogUtil.WriteLog("Begin CountPharmacySalesTarget", LogCategory.General, TraceEventType.Information);
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                // The count is kept as a long, with no cast, unlike CountPOD and CountCompetitor.
                total = PharmacyWSClient.countSaleTarget(sco);

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End CountPharmacySalesTarget", LogCategory.General, TraceEventType.Information);
            return total;
        }

        public override byte[] GetSalesTargetFile(long saleTargetId)
        {
            byte[] file = null;
            LogUtil.WriteLog("Begin GetSalesTargetFile", LogCategory.General, TraceEventType.Information);
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                // When the service returns no dataFile, the result stays null; otherwise the
                // method returns the file bytes, which may also be null.
                dataFile dataFile = PharmacyWSClient.getMSaleTargetFile(saleTargetId);
                if (dataFile != null)
                    file = dataFile.file;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                throw ex;
            }
            LogUtil.WriteLog("End GetSalesTargetFile", LogCategory.General, TraceEventType.Information);
            return file;
        }

        /// <summary>
        /// Unlike the other sales target methods, this one writes no log entries and uses the
        /// "Server Policy" pattern, returning true on success and false when an error is swallowed.
        /// </summary>
        public override bool DeleteSalesTarget(long saleTargetId)
        {
            try
            {
                PharmacyWSClient PharmacyWSClient = (PharmacyWSClient)GetWsProxy<PharmacyWS>();
                PharmacyWSClient.deleteMSaleTarget(saleTargetId);
                return true;
            }
            catch (Exception ex)
            {
                EndpointNotFoundException endpointEx = ex as EndpointNotFoundException;
                if (endpointEx != null)
                    throw endpointEx;
                else if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                    throw;
            }
            return false;
        }
        #endregion        
    }
}
