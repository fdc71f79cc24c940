/*
 * Loads all head-office configuration entries from the master-data service into a key/value
 * dictionary. It passes them to Config.POSInfoNew and also returns them.
 */
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;

namespace MivoLix.Utilities
{
    public class HeadOfficeUtils
    {
        /// <summary>
        /// Always returns a dictionary, never null. If the service or its result is null, or an
        /// exception is logged, the dictionary may be empty or partly filled.
        /// </summary>
        public static Dictionary<string, string> UpdateNewConfigFromServer()
        {
            Dictionary<String, String> allConfigsInOffice = new Dictionary<string, string>();
            try
            {
                CALDAVIOMasterDataService _joMasterDataService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOMasterDataService>();

                if (_joMasterDataService != null)
                {
                    configVO[] _joConfigVO = ((ISSMMasterDataService)_joMasterDataService).GetConfigs();
                    if (_joConfigVO != null)
                    {
                        foreach (configVO oneConfig in _joConfigVO)
                        {
                            // Dictionary.Add throws on a duplicate or null key. The catch then
                            // logs it, SetConfigsInHeadOffice is skipped, and the entries added so
                            // far are still returned.
                            allConfigsInOffice.Add(oneConfig.configKey, oneConfig.configValue);
                        }
                        Config.POSInfoNew.SetConfigsInHeadOffice(allConfigsInOffice);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in GetConfigFromServer() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            return allConfigsInOffice;
        }
    }
}
