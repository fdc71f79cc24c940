/*
 * Implements the master-data service class by passing each call to a WCF MasterWSClient proxy,
 * plus one read of the report_url row from the local database. Most methods follow one path: write
 * a log entry, store a new proxy in the shared ws field, make one service call and return what it
 * gives. The proxy comes from GetWsProxy, or from GetWsProxyByConfig for the wizard methods.
 * EndpointNotFoundException is usually rethrown as it is, while read and delete methods hand other
 * errors to the Enterprise Library exception policy and return a default such as an empty array,
 * null, 0 or -1 when it absorbs them. Most add and update methods rethrow every error, whereas the
 * terminal-monitoring, product-hierarchy and a few lookup methods log and swallow errors. The Init
 * methods build in-memory sample lists, and GetStreetsList falls back to the street list when its
 * search yields null.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfMasterDataService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Newtonsoft.Json;
using BriviRen.Transformer.MasterData;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;


namespace BriviRen.Services.MasterDataServices
{
    /// <summary>
    /// Service Access MasterData
    /// </summary>
    public class CALDAVIOMasterDataService : ISSMMasterDataService
    {
        /// <summary>
        /// The proxy is held in a field and each call replaces it with a fresh one, so two calls on
        /// one instance at the same time share this field.
        /// </summary>
        private BriviRen.WSProxy.WcfMasterDataService.MasterWSClient ws;
        /// <summary>
        /// Every logWriter.Write in this class passes priority 2 under Category.General,
        /// so these messages are filtered together by the logging configuration.
        /// </summary>
        private LogWriter logWriter = Microsoft.Practices.EnterpriseLibrary.Common.Configuration.EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        /// <summary>
        /// get configs
        /// </summary>
        /// <returns></returns>
        public override configVO[] GetConfigs()
        {
            // Starts as an empty array, so a failure that the policy does not rethrow returns zero
            // configs rather than null.
            configVO[] arrConfigVOs = new configVO[0];
            // Everything from building the proxy to the service call sits inside this try, so a
            // failure to build the proxy is handled exactly like a failed call: routed to the
            // policy unless it is an unreachable endpoint.
            try
            {
                // GetWsProxy is used here, unlike GetConfigsForWizard, which builds its proxy
                // through GetWsProxyByConfig.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The service's array replaces the empty default as it comes, so a null from
                // getConfigs is returned to the caller as null; only a thrown error keeps the
                // zero-length array.
                arrConfigVOs = ws.getConfigs();

            }
            catch (EndpointNotFoundException endpointException)
            {
                // An unreachable endpoint bypasses the exception policy and reaches the caller
                // unchanged, so callers can tell a missing service apart from other failures.
                throw endpointException;
            }
            catch (Exception exception)
            {
                // No Begin entry is written in this method, so this End message appears only when
                // something failed, just before the policy decides whether to rethrow.
                logWriter.Write("End get configs", Category.General, 2);
                // HandleException returns true when the configured policy asks for a rethrow; when
                // it returns false the error is absorbed and the empty array below is returned.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    // A bare throw rethrows the same exception object with its original stack
                    // trace, so callers see where inside the proxy call the failure happened.
                    throw;
                }
            }

            // On success this is the service's own array; after an absorbed failure it is still
            // the zero-length array created at the start of the method.
            return arrConfigVOs;
        }
        /// <summary>
        /// Get configList from local db
        /// </summary>
        /// <returns></returns>
        public override configVO[] GetConfigsFromDB()
        {
            // An empty array is returned if the local database query fails and the policy does not
            // rethrow.
            configVO[] arrConfigVOs = new configVO[0];
            // The using block sits inside the try, so if opening or querying the database fails,
            // the context is disposed first and the catch below runs afterwards.
            try
            {
                // The context is disposed when the using block ends, so the query is materialised
                // with ToArray inside it.
                using (RmsEntities db = BriviRen.Framework.Config.GetInstance.DBEntity)
                {
                    // Only the report_url row is read from the local table, so this method never
                    // returns any other setting.
                    arrConfigVOs = (from i in db.config_tbl
                                    where i.config_key == "report_url"
                                    select new configVO
                                    {
                                        // Each matching row becomes one configVO holding its key
                                        // and value; if the table has several report_url rows,
                                        // every one of them is returned, and GetConfigValue later
                                        // picks the first.
                                        configKey = i.config_key,
                                        configValue = i.config_value
                                    }).ToArray();
                }
            }
            catch (EndpointNotFoundException endpointException)
            {
                // The body does not call the web service, so this branch only applies if the
                // entity layer raises this exception type.
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The message matches the one in GetConfigs, so the log text alone does not show
                // whether the local database or the web service was the source of the failure.
                logWriter.Write("End get configs", Category.General, 2);
                // Policy.Server decides here as well; when it returns false, the database error is
                // dropped and the zero-length array goes back to the caller as if no rows existed.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            // A table with no report_url row gives a zero-length array, which is the same value an
            // absorbed failure produces, so callers cannot tell the two apart.
            return arrConfigVOs;
        }

        /// <summary>
        /// Turns the wizard configs into a key-to-value map and never throws.
        /// </summary>
        public override Dictionary<string, string> GetConfigsForWizardWrapper()
        {
            // Created before the try so that the catch can still return whatever entries were
            // added before a failure happened partway through the loop.
            Dictionary<string, string> result = new Dictionary<string, string>();
            // Any exception from the call below, including one the policy chose to rethrow inside
            // GetConfigsForWizard and an unreachable endpoint, lands in the single catch of this
            // wrapper.
            try
            {
                // This goes through the proxy built by GetWsProxyByConfig, so it can be used
                // before the normal endpoint is in place.
                configVO[] configs = GetConfigsForWizard();
                // GetConfigsForWizard returns null only when the service itself returned null;
                // this check keeps that case from throwing in the foreach and simply leaves the
                // map empty.
                if (configs != null)
                {
                    // A null element in the array throws on config.configKey, which also ends the
                    // loop through the catch, leaving only the entries added before that element.
                    foreach (configVO config in configs)
                    {
                        // Dictionary.Add throws on a duplicate or null key. The catch below then
                        // returns the entries added so far. For example, with keys a, b, a the
                        // result holds only a and b, with the first value of a.
                        result.Add(config.configKey, config.configValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including an unreachable endpoint, ends here, so callers get an
                // empty or partial map instead of an exception.
                Logger.Write(string.Format("An exception in GetConfigsForWizardWrapper() {0}\n{1}", ex.Message, ex.StackTrace), Category.General);
                //Do nothing, just return empty Dictionary
            }
            // An empty map means either that no configs were sent or that the first step failed;
            // the return value alone does not say which, only the log entry does.
            return result;
        }
        /// <summary>
        /// get configs for wizard
        /// </summary>
        /// <returns></returns>
        public override configVO[] GetConfigsForWizard()
        {
            // This zero-length default is what GetConfigValueForWizard ends up looping over when
            // the policy absorbs a failure, so that caller sees no match rather than an error.
            configVO[] arrConfigVOs = new configVO[0];
            try
            {
                // Builds the proxy through GetWsProxyByConfig rather than GetWsProxy, which is
                // what separates the wizard variants from GetConfigs and SaveConfigs.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxyByConfig<MasterWS>();
                // ws now holds a proxy built by GetWsProxyByConfig, replacing whatever proxy an
                // earlier call on this instance stored there.
                arrConfigVOs = ws.getConfigs();

            }
            catch (EndpointNotFoundException endpointException)
            {
                // Rethrown without going through the policy; GetConfigsForWizardWrapper catches it
                // anyway, while GetConfigValueForWizard lets it reach its own caller.
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The same End text as GetConfigs and GetConfigsFromDB, so failures of all three
                // config readers share one message in the log.
                logWriter.Write("End get configs", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    // The rethrown exception passes through GetConfigValueForWizard unhandled,
                    // since that method has no try block of its own.
                    throw;
                }
            }

            // Returns null only if the service sent null; a failure the policy absorbed returns
            // the zero-length array instead.
            return arrConfigVOs;
        }
        /// <summary>
        /// save configs
        /// </summary>
        /// <param name="configs"></param>
        public override void SaveConfigs(configVO[] configs)
        {
            // SaveConfigs returns nothing, so a caller learns of a failure only when it is thrown;
            // an absorbed failure looks exactly like success.
            try
            {
                // Uses the ordinary proxy; SaveConfigsInWizard makes the same saveConfigs call
                // through GetWsProxyByConfig instead.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The whole array goes to the service in one call.
                ws.saveConfigs(configs);

            }
            catch (EndpointNotFoundException endpointException)
            {
                // An unreachable service always reaches the caller, even when the policy is set up
                // to absorb the other save errors.
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The End text is written only when the save failed; a successful save leaves no
                // log entry at all from this method.
                logWriter.Write("End save configs", Category.General, 2);
                // When the policy returns false the method ends normally, so the caller has no way
                // to tell that the configs were not stored.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Get config value saleOrg
        /// </summary>
        /// <returns></returns>
        public override string GetConfigSaleOrgValue()
        {
            // The try covers both building the proxy and the loop, so an exception while reading
            // the returned configs goes to the same policy as a failed call.
            try
            {
                // getConfigs returns every config and the loop below picks one out;
                // GetConfigValueByKey instead asks the service for a single key.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the first config whose key equals sales_org by ordinal, case-sensitive
                // comparison. A null configKey or a null array from the service throws here and is
                // handled by the policy.
                foreach (configVO config in ws.getConfigs())
                {
                    if (config.configKey.Equals("sales_org"))
                    {
                        // Returning from inside the loop stops at the first match, so any later
                        // entry with the same sales_org key is never read.
                        return config.configValue;
                    }
                }
            }
            catch (EndpointNotFoundException endpointException)
            {
                // An unreachable service throws to the caller instead of producing the
                // string.Empty fallback.
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Only failures write a log entry in this method; a lookup that finds no sales_org
                // entry returns string.Empty silently.
                logWriter.Write("End get configs", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Returned when no sales_org entry exists, or when a failure is absorbed by the
            // policy.
            return string.Empty;
        }

        /// <summary>
        /// Returns null when the key is missing or its value is empty. Otherwise it returns the
        /// value split on commas.
        /// </summary>
        public override String[] GetStaffTiltesFromConfig(string configKey)
        {
            // Null, not an empty array, means no titles, so a caller that loops over the result
            // must check for null first.
            string[] result = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Only the requested key is fetched, so no search over all configs is needed here,
                // unlike in GetConfigSaleOrgValue.
                configVO config = ws.getConfigByKey(configKey);
                // Both a missing config and a blank value leave result null. For example, a stored
                // value of "" gives null here, not an array holding one empty string, which is
                // what Split would have produced.
                if (config != null && !string.IsNullOrEmpty(config.configValue))
                {
                    if (config.configValue != null)
                    {
                        // Split does not trim or drop empties. For example, "A, B,,C" gives "A", "
                        // B", "" and "C".
                        result = config.configValue.Split(new char[] { ',' });
                    }
                }
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The End get configs text is shared with the other config readers, so the log
                // entry does not show which key was being read.
                logWriter.Write("End get configs", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Null comes back for a missing key, for a blank value and for an absorbed failure
            // alike.
            return result;
        }

        /// <summary>
        /// Returns string.Empty when the call fails and is absorbed. A found config with a null
        /// value returns null, so callers must handle both.
        /// </summary>
        public override string GetConfigValueByKey(string configKey)
        {
            // This default also stays when getConfigByKey returns null for an unknown key, so an
            // unknown key and an absorbed failure both yield string.Empty.
            string result = string.Empty;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // configKey goes to the service unchanged; a null or empty key is not checked here
                // and is left to the service to handle.
                configVO config = ws.getConfigByKey(configKey);
                if (config != null)
                {
                    // configValue is copied without trimming or conversion, so a value with spaces
                    // around it comes back exactly as the service stored it.
                    result = config.configValue;
                }
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get configs", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Three results reach this line: the stored value, null for a config whose value is
            // null, or string.Empty for a missing key or an absorbed failure.
            return result;
        }

        /// <summary>
        /// Returns the service object itself, or null when the key is unknown or the failure is
        /// absorbed.
        /// </summary>
        public override configVO GetConfigByKey(string configKey)
        {
            // Null is the default that survives both an unknown key and a failure absorbed by the
            // policy.
            configVO result = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                configVO config = ws.getConfigByKey(configKey);
                // Assigning only when the config is non-null leaves result null otherwise, so on
                // success the method returns exactly what getConfigByKey gave.
                if (config != null)
                {
                    result = config;
                }
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get configs", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Callers must check for null before reading configKey or configValue from the
            // returned object.
            return result;
        }

        /// <summary>
        /// Saves through the proxy built by GetWsProxyByConfig, matching GetConfigsForWizard.
        /// </summary>
        public override void SaveConfigsInWizard(configVO[] configs)
        {
            // Like SaveConfigs, this method returns normally when the policy absorbs a failure, so
            // a caller cannot tell from the call that the wizard save did not happen.
            try
            {
                // Every method in this class assigns ws before it uses it, so the config-built
                // proxy stored here is not reused by later calls on this instance.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxyByConfig<MasterWS>();
                ws.saveConfigs(configs);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Shares the End save configs text with SaveConfigs, so wizard save failures and
                // normal save failures look alike in the log.
                logWriter.Write("End save configs", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads report_url from the local database, not the web service. It returns string.Empty
        /// when the row is absent.
        /// </summary>
        public override string GetConfigValue()
        {
            // Returned when no row's key equals CONFIG.ReportUrl.
            string strResult = string.Empty;
            // The empty array set here is replaced on the next statement; GetConfigsFromDB never
            // returns null, since both of its paths yield an array.
            configVO[] arrConfigVOs = new configVO[0];
            // GetConfigsFromDB only yields report_url rows, so this loop matches only if
            // CONFIG.ReportUrl holds that same key.
            arrConfigVOs = GetConfigsFromDB();
            // There is no try in this method, so an error the policy rethrows inside
            // GetConfigsFromDB passes straight to the caller.
            foreach (configVO config in arrConfigVOs)
            {
                // CONFIG.ReportUrl is the receiver of Equals, so a row whose key is null simply
                // fails to match instead of throwing.
                if (CONFIG.ReportUrl.Equals(config.configKey))
                    return config.configValue;
            }
            // string.Empty also results when the database query failed and was absorbed, since the
            // loop then runs over zero rows.
            return strResult;
        }

        /// <summary>
        /// Same lookup as GetConfigValue, but it reads through the wizard proxy. A failure the
        /// policy rethrows propagates from here.
        /// </summary>
        public override string GetConfigValueForWizard()
        {
            // Returned when the wizard configs hold no key equal to CONFIG.ReportUrl, or when a
            // failure was absorbed upstream.
            string strResult = string.Empty;
            // Replaced on the next statement by whatever GetConfigsForWizard returns, including
            // null when the service itself sent null.
            configVO[] arrConfigVOs = new configVO[0];
            // GetConfigsForWizard returns its initial empty array on an absorbed failure. A null
            // from the service itself would make the foreach throw.
            arrConfigVOs = GetConfigsForWizard();
            // Unlike GetConfigValue, this loop runs over every config the service returns, so the
            // first key matching CONFIG.ReportUrl wins.
            foreach (configVO config in arrConfigVOs)
            {
                // A null element in the array throws here when configKey is read, and with no try
                // in this method the exception reaches the caller.
                if (CONFIG.ReportUrl.Equals(config.configKey))
                    return config.configValue;
            }
            return strResult;
        }

        #region category

        /// <summary>
        /// An in-memory list filled only by InitCategory.
        /// </summary>
        private List<categoryVO> listCategories = new List<categoryVO>();

        /// <summary>
        /// Builds fixed sample categories. Ids run from 1 to 22 and deleteFlag is always false.
        /// Entries 5 and 6 carry no categoryCode.
        /// </summary>
        private void InitCategory()
        {
            // One local is reused throughout: each Add stores the current object, and the next new
            // categoryVO gives a fresh instance, so the list ends with 22 separate objects.
            categoryVO categoryVO = new categoryVO();
            categoryVO.categoryId = 1;
            // Entries are grouped by categoryClass, and a categoryCode is only meaningful together
            // with its class, since several classes reuse the same codes.
            categoryVO.categoryClass = "ITEM_UOM";
            categoryVO.categoryCode = "PIE";
            categoryVO.categoryName = "piece";
            categoryVO.description = "Unit of measure";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 2;
            categoryVO.categoryClass = "ITEM_UOM";
            categoryVO.categoryCode = "PAI";
            categoryVO.categoryName = "pair";
            categoryVO.description = "Unit of measure";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 3;
            categoryVO.categoryClass = "DEPT";
            categoryVO.categoryCode = "SG";
            categoryVO.categoryName = "Department";
            categoryVO.description = "Department";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 4;
            categoryVO.categoryClass = "SUB_DEPT";
            categoryVO.categoryCode = "SO";
            categoryVO.categoryName = "Sub Department";
            categoryVO.description = "Sub Department";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 5;
            categoryVO.categoryClass = "CLASS";
            categoryVO.categoryName = "Class";
            categoryVO.description = "Class";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 6;
            categoryVO.categoryClass = "SUB_CLASS";
            categoryVO.categoryName = "Sub Class";
            categoryVO.description = "Sub Class";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 7;
            categoryVO.categoryClass = "CATEGORY";
            categoryVO.categoryCode = "GU";
            // This name appears again below as a BRAND entry with a different code, so lookups
            // must go by class and code, never by name alone.
            categoryVO.categoryName = "Gucci";
            categoryVO.description = "Category";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 8;
            categoryVO.categoryClass = "CATEGORY";
            categoryVO.categoryCode = "MI";
            categoryVO.categoryName = "Milano";
            categoryVO.description = "Category";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 9;
            categoryVO.categoryClass = "BRAND";
            categoryVO.categoryCode = "G";
            categoryVO.categoryName = "Gucci";
            categoryVO.description = "Brand";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 10;
            categoryVO.categoryClass = "BRAND";
            categoryVO.categoryCode = "M";
            categoryVO.categoryName = "Milano";
            categoryVO.description = "Brand";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 11;
            categoryVO.categoryClass = "ASSOCIATION";
            // The ASSOCIATION codes 0 and 1 repeat codes used by CUSTOMER_GROUP and ITEM_GROUP, so
            // a code is unique only within its class.
            categoryVO.categoryCode = "0";
            // Names and descriptions in this class hold non-ASCII text, so any storage or output
            // of these values must keep Unicode characters intact.
            categoryVO.categoryName = "Hà Nội";
            categoryVO.description = "Hà Nội";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 12;
            categoryVO.categoryClass = "ASSOCIATION";
            categoryVO.categoryCode = "1";
            categoryVO.categoryName = "Thành phố Hồ Chí Minh";
            categoryVO.description = "Thành phố Hồ Chí Minh";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 13;
            categoryVO.categoryClass = "ITEM_COLLECTION";
            categoryVO.categoryCode = "2011";
            // From this entry on, description is not set, so entries 13 to 22 keep the default
            // value for that field.
            categoryVO.categoryName = "Year 2011";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 14;
            categoryVO.categoryClass = "ITEM_COLLECTION";
            categoryVO.categoryCode = "2010";
            categoryVO.categoryName = "Year 2010";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 15;
            categoryVO.categoryClass = "CUSTOMER_GROUP";
            categoryVO.categoryCode = "1";
            categoryVO.categoryName = "GROUP 1";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 16;
            categoryVO.categoryClass = "ITEM_GROUP";
            categoryVO.categoryCode = "0";
            categoryVO.categoryName = "Gucci";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 17;
            categoryVO.categoryClass = "ITEM_GROUP";
            categoryVO.categoryCode = "1";
            categoryVO.categoryName = "Milano";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 18;
            categoryVO.categoryClass = "ITEM_GROUP";
            categoryVO.categoryCode = "2";
            categoryVO.categoryName = "Outlet";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 19;
            categoryVO.categoryClass = "UNIFORM_SIZE";
            categoryVO.categoryCode = "S";
            categoryVO.categoryName = "Small";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 20;
            categoryVO.categoryClass = "UNIFORM_SIZE";
            categoryVO.categoryCode = "M";
            categoryVO.categoryName = "Medium";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 21;
            categoryVO.categoryClass = "UNIFORM_SIZE";
            categoryVO.categoryCode = "L";
            categoryVO.categoryName = "Large";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
            categoryVO = new categoryVO();
            categoryVO.categoryId = 22;
            categoryVO.categoryClass = "UNIFORM_SIZE";
            categoryVO.categoryCode = "XL";
            categoryVO.categoryName = "Extra Large";
            categoryVO.deleteFlag = false;
            listCategories.Add(categoryVO);
        }

        /// <summary>
        /// get category by Id
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public override WSProxy.WcfMasterDataService.categoryVO GetCategoryById(int categoryId)
        {
            // The body only builds a proxy and never queries by id, so null is returned unless
            // proxy creation fails and the policy rethrows.
            logWriter.Write("Begin get category by Id", Category.General, 2);
            // The Begin entry is written outside the try, so it appears for every call whatever
            // happens below.
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The End entry is written only on failure; a normal call logs Begin alone.
                logWriter.Write("End get category by Id", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }
        /// <summary>
        /// get category by class
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        public override categoryVO[] GetCategoryByClass(string categoryClass)
        {
            // Never returns null: every failure is logged and swallowed, and a null result becomes
            // an empty array.
            categoryVO[] result = null;
            // Begin is written for every call, and no End entry follows on either the success or
            // the failure path.
            logWriter.Write("Begin get catagory by class", Category.General, 2);
            try
            {
                // Building the proxy is inside the try as well, so a failure to build it also ends
                // in the empty array.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // categoryClass goes to the service unchecked; for an unknown class the service's
                // answer is passed on, and a null answer becomes an empty array below.
                result = ws.getCategoryByClass(categoryClass);
            }
            catch (Exception exception)
            {
                // This catch also takes EndpointNotFoundException, unlike most methods here, so an
                // unreachable service looks the same as a class with no categories.
                Logger.Write(string.Format("Error while try to get GetCategoryByClass\n{0}\n{1}", exception.Message, exception.StackTrace), Category.General);
            }

            // Also covers the service returning null on success.
            if (result == null)
            {
                // A zero-length array lets callers loop over the result without a null check.
                result = new categoryVO[0];
            }
            return result;
        }

        /// <summary>
        /// add category
        /// </summary>
        /// <param name="addCategory"></param>
        /// <returns></returns>
        public override int AddCategory(categoryVO addCategory)
        {
            // Add and update methods skip the exception policy. Every error is rethrown to the
            // caller without being logged by the policy.
            logWriter.Write("Begin add category", Category.General, 2);
            // Only Begin is logged; no End entry is written on success or on failure.
            try
            {
                // A fresh proxy is stored in ws for each add, as in every other method here, so
                // nothing from a previous call on this instance is reused.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the value the service produces for the new category.
                return ws.addCategory(addCategory);
            }
            catch (EndpointNotFoundException endpointException)
            {
                // EndpointNotFoundException is caught here first, so the typed fault check in the
                // next catch never sees it.
                throw endpointException;
            }
            catch (Exception exception)
            {
                // A business fault from the service is rethrown as its typed FaultException so
                // callers can catch it and read its detail.
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                // The as cast gives null for any other exception, including a FaultException
                // without BusinessException detail, which then goes out through the final throw.
                if (e != null)
                {
                    throw e;
                }
                // Any other error is rethrown as well, so callers see every failure.
                throw exception;
            }

        }

        /// <summary>
        /// update category
        /// </summary>
        /// <param name="updateCategory"></param>
        public override void UpdateCategory(categoryVO updateCategory)
        {
            // The error path writes no log entry of its own, unlike the read methods that log an
            // End message before calling the policy.
            logWriter.Write("Begin update category", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The object is sent as given; no field is checked, filled in or normalised here
                // before the call.
                ws.updateCategory(updateCategory);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Update errors never pass through ExceptionPolicy, so no policy setting can
                // absorb them; every failure reaches the caller.
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// update categories
        /// </summary>
        /// <param name="updateCategories"></param>
        public override void UpdateCategories(categoryVO[] updateCategories)
        {
            // The message says End although this runs before the call. Searches of the log should
            // not rely on Begin and End pairing here.
            logWriter.Write("End update categories", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // All categories go in one request, so one error is reported for the whole batch
                // rather than per category.
                ws.updateCategories(updateCategories);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// delete category
        /// </summary>
        /// <param name="categoryId"></param>
        public override void DeleteCategory(int categoryId)
        {
            // End is written here before the call and again on failure, so one failed delete
            // leaves two identical entries in the log.
            logWriter.Write("End delete category", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deleting only marks the category through updateCategoryStatus with true.
                // RestoreCategory sends false for the same id, so a delete can be undone.
                ws.updateCategoryStatus(categoryId, true);
            }
            catch (EndpointNotFoundException endpointException)
            {
                // Thrown even when the policy would absorb other errors, so an unreachable service
                // always reaches the caller.
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete category", Category.General, 2);
                // When the policy absorbs the error, the method returns normally and the caller
                // cannot tell that the category was not marked.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// restore category
        /// </summary>
        /// <param name="categoryId"></param>
        public override void RestoreCategory(int categoryId)
        {
            // As in DeleteCategory, the End text opens the method and is written again on failure.
            logWriter.Write("End Restore category", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Reverses DeleteCategory by sending false for the status flag.
                ws.updateCategoryStatus(categoryId, false);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End Restore category", Category.General, 2);
                // An absorbed failure leaves the category still marked while the caller carries on
                // as if it had been restored.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// getProductHierarchyByBrand
        /// </summary>
        /// <param name="classCode"></param>
        /// <param name="brandCode"></param>
        public override itemClassVO[] GetProductHierarchyByBrand(string classCode, string[] brandCode)
        {
            // Null is only returned if the service itself returns null, because every error is
            // rethrown below.
            itemClassVO[] itemClass = null;
            // Unlike most methods here, there is no separate EndpointNotFoundException catch; an
            // unreachable service is handled below like any other error.
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // classCode and the whole brandCode array go in one request; a null or empty array
                // is passed on unchecked.
                itemClass = ws.getProductHierachyByBrand(classCode, brandCode);
            }
            catch (Exception exception)
            {
                // This passes Category.General as the policy name, not
                // Policy.Server. Whatever the policy decides, the exception is then
                // thrown again.
                ExceptionPolicy.HandleException(exception, Category.General);
                throw exception;
            }
            // A null from the service is returned as it is, so callers must check before looping
            // over the result.
            return itemClass;
        }

        /// <summary>
        /// count categories
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override long CountCategories(categorySCO searchCriteria)
        {
            // Begin is logged before the try; on success the count returns directly from inside
            // it, so no End entry follows.
            logWriter.Write("Begin count categories", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.countCategory(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End count categories", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            // Returns 0 when a failure is absorbed, which cannot be told apart from a real empty
            // count. The province, district, ward and street counts return -1 instead.
            return 0;
        }
        /// <summary>
        /// search category
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override categoryVO[] SearchCategory(categorySCO searchCriteria)
        {
            logWriter.Write("Begin search category", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The service array is returned directly; a null from the service reaches the
                // caller as null, just like an absorbed failure.
                return ws.searchCategory(searchCriteria);

            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End search category", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            // Null, not an empty array, is returned when a failure is absorbed.
            return null;
        }
        #endregion
        #region CustomerGroup
        /// <summary>
        /// The groups are returned sorted by sortOrder. OrderBy is stable, so groups with equal
        /// sortOrder keep the service's order.
        /// </summary>
        public override categoryVO[] getAllCustomerGroup()
        {
            // Stays null if any step in the try fails and the policy absorbs the error.
            categoryVO[] result = null;
            try
            {
                // The Begin entry is written inside the try, so an error while logging would also
                // be routed to the policy.
                String sMessage = "Begin get all customergroup...";
                logWriter.Write(sMessage, Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // A null array from the service makes OrderBy throw ArgumentNullException, which
                // goes to the policy, and null is returned unless the policy rethrows.
                result = ws.getAllCustomerGroup().OrderBy(x => x.sortOrder).ToArray();
                // Reached only after both the call and the sort succeed, so a Begin with no End in
                // the log marks a failure.
                sMessage = "End get all customergroup";
                logWriter.Write(sMessage, Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // This method writes no failure entry of its own before the policy runs, unlike
                // the category readers above it.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Null on an absorbed failure. The End log message is skipped whenever an exception
            // occurs.
            return result;
        }

        /// <summary>
        /// Adds a customer group and returns the id the service gives it. Like AddCategory, every
        /// error goes back to the caller.
        /// </summary>
        public override int AddCustomerGroup(customerGroupVO addCustomerGroup)
        {
            logWriter.Write("Begin add customer group", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The service returns the stored group object, not only its id.
                customerGroupVO added = ws.addCustomerGroup(addCustomerGroup);
                // End is written before the id is read, so it can appear even when the next line
                // then throws on a null object.
                logWriter.Write("End add customer group", Category.General, 2);
                // Only customerGroupId goes back to the caller. A null object from the service
                // throws NullReferenceException here, which the catch then rethrows.
                return added.customerGroupId;
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// update customer group
        /// </summary>
        /// <param name="editCustomerGroup"></param>
        public override void updateCustomerGroup(customerGroupVO editCustomerGroup)
        {
            logWriter.Write("Begin update customer group", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Updates go through a customer-group service method of their own, although
                // deletion uses the category status call.
                ws.updateCustomerGroup(editCustomerGroup);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Customer groups are categories (getAllCustomerGroup returns them as categoryVO), so a
        /// group is deleted the way DeleteCategory deletes a category: marked through
        /// updateCategoryStatus with true.
        /// </summary>
        public override void deleteCustomerGroup(int customerGroupId)
        {
            // Begin is the only entry; neither success nor failure writes an End.
            logWriter.Write("Begin delete customer group", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateCategoryStatus(customerGroupId, true);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // An absorbed failure leaves the group unmarked while the method returns normally
                // to the caller.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }


        #region Association

        /// <summary>
        /// Returns the association categories as the service sends them. Null comes back both when
        /// the service sends null and when the policy absorbs a failure.
        /// </summary>
        public override categoryVO[] getAllAssocition()
        {
            categoryVO[] result = null;
            try
            {
                // Begin and End are written inside the try, so an error while logging is handled
                // like a failed call.
                string sMessage = "Begin get all association...";
                logWriter.Write(sMessage, Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returned unsorted, unlike getAllCustomerGroup.
                result = ws.getAllAssocition();
                // Written only after a successful call, so a Begin with no matching End in the log
                // marks a failure.
                sMessage = "End get all association";
                logWriter.Write(sMessage, Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return result;
        }
        #endregion

        #endregion

        #region Country
        /// <summary>
        /// An in-memory list filled only by InitCountry.
        /// </summary>
        private List<countryVO> listCountries = new List<countryVO>();

        /// <summary>
        /// Adds three fixed sample countries with codes "1" to "3".
        /// </summary>
        private void InitCountry()
        {
            // Each new countryVO is a separate object even though one local is reused for all
            // three.
            countryVO countryVO = new countryVO();
            // Codes are strings, matching the string parameter of GetCountryByCode.
            countryVO.countryCode = "1";
            countryVO.countryName = "Italia";

            listCountries.Add(countryVO);

            countryVO = new countryVO();
            countryVO.countryCode = "2";
            countryVO.countryName = "USA";

            listCountries.Add(countryVO);
            countryVO = new countryVO();
            countryVO.countryCode = "3";
            countryVO.countryName = "England";

            listCountries.Add(countryVO);
        }
        /// <summary>
        /// get country list
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override countryVO[] GetCountriesList(countrySCO searchCriteria)
        {
            // Begin is logged before the try for every call, whatever the outcome.
            logWriter.Write("Begin get countriesList", Category.General, 2);
            // Stays null if the search fails and the policy absorbs it.
            countryVO[] arrCountries = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // No filtering happens here; the criteria object goes to searchCountry unchanged.
                arrCountries = ws.searchCountry(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get countriesList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Null here can mean an absorbed failure or a null result from the service.
            return arrCountries;
        }
        /// <summary>
        /// get country by code
        /// </summary>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        public override countryVO GetCountryByCode(string countryCode)
        {
            logWriter.Write("Begin get country by Code", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns straight from inside the try, so the null at the end is reached only
                // after an absorbed failure.
                return ws.getCountryByCode(countryCode);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get country by Code", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// add country
        /// </summary>
        /// <param name="addCountry"></param>
        public override string AddCountry(countryVO addCountry)
        {
            logWriter.Write("Begin add country", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the value the service produces for the new country.
                return ws.addCountry(addCountry);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// update country
        /// </summary>
        /// <param name="updateCountry"></param>
        public override void UpdateCountry(countryVO updateCountry)
        {
            logWriter.Write("Begin update country", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // One country per call; UpdateCountries sends a batch through updateCountries
                // instead.
                ws.updateCountry(updateCountry);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// update countries
        /// </summary>
        /// <param name="updateCountries"></param>
        public override void UpdateCountries(countryVO[] updateCountries)
        {
            logWriter.Write("Begin update countries", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The array goes in one request, so one error is reported for the whole batch.
                ws.updateCountries(updateCountries);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Delete country
        /// </summary>
        /// <param name="countryId"></param>
        public override void DeleteCountry(string countryId)
        {
            // Begin is written for every call, End only when the delete failed.
            logWriter.Write("Begin delete country", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Countries are removed through deleteCountry by string id, unlike categories,
                // which are only marked through a status flag.
                ws.deleteCountry(countryId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete country", Category.General, 2);
                // An absorbed failure makes the delete look successful to the caller.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Count counry
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override long countCountry(countrySCO searchCriteria)
        {
            logWriter.Write("Begin count country", Category.General, 2);
            // Returns 0 on an absorbed failure, unlike CountProvince, which returns -1.
            Int64 number = 0;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The count replaces the 0 default only when the call succeeds.
                number = ws.countCountry(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The failure message says delete country, so a failed count appears under that
                // text in the log.
                logWriter.Write("End delete country", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            return number;
        }

        #endregion

        #region Province

        /// <summary>
        /// An in-memory list filled only by InitProvince.
        /// </summary>
        private List<provinceVO> listProvinces = new List<provinceVO>();

        /// <summary>
        /// Adds six sample provinces that carry only a name, with no code or country.
        /// </summary>
        private void InitProvince()
        {
            // Only provinceName is set, so these entries carry no code and no link to the sample
            // countries.
            provinceVO provinceVo = new provinceVO();
            provinceVo.provinceName = "Milan";

            listProvinces.Add(provinceVo);

            provinceVo = new provinceVO();
            provinceVo.provinceName = "Roma";
            listProvinces.Add(provinceVo);
            provinceVo = new provinceVO();
            provinceVo.provinceName = "Texas";
            listProvinces.Add(provinceVo);
            provinceVo = new provinceVO();
            provinceVo.provinceName = "New York";
            listProvinces.Add(provinceVo);
            provinceVo = new provinceVO();
            provinceVo.provinceName = "Manchester";
            listProvinces.Add(provinceVo);
            provinceVo = new provinceVO();
            provinceVo.provinceName = "Arsenal";
            listProvinces.Add(provinceVo);
        }

        /// <summary>
        /// get province list
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override provinceVO[] GetProvincesList(provinceSCO searchCriteria)
        {
            logWriter.Write("Begin get provincesList", Category.General, 2);
            provinceVO[] arrProvinces = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The criteria object is passed through unchanged, as in GetCountriesList.
                arrProvinces = ws.searchProvince(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Only failures reach this End entry; a successful search logs Begin alone.
                logWriter.Write("End get provincesList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Null means an absorbed failure or a null result from the service.
            return arrProvinces;
        }
        /// <summary>
        /// Get provinces by country
        /// </summary>
        /// <param name="countryId"></param>
        /// <returns></returns>
        public override provinceVO[] GetProvincesByCountry(string countryId)
        {
            logWriter.Write("Begin get provinces by countryId", Category.General, 2);
            try
            {
                // countryId is a string, matching the string codes used by the country methods.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Null is returned when a failure is absorbed, as well as whenever the service
                // returns null.
                return ws.getProvinceByCountry(countryId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get provinces by countryId", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            // Reached only after an absorbed failure, because success returns from inside the try.
            return null;
        }

        /// <summary>
        /// add province
        /// </summary>
        /// <param name="addProvince"></param>
        public override string AddProvince(provinceVO addProvince)
        {
            logWriter.Write("Begin add province", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the string the service produces for the new province; the whole object
                // is sent unchecked.
                return ws.addProvince(addProvince);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one province to updateProvince. Every error reaches the caller, and only the Begin
        /// entry is logged.
        /// </summary>
        public override void UpdateProvince(provinceVO updateProvince)
        {
            logWriter.Write("Begin update province", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateProvince(updateProvince);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// update provinces
        /// </summary>
        /// <param name="updateProvinces"></param>
        public override void UpdateProvinces(provinceVO[] updateProvinces)
        {
            logWriter.Write("Begin update provinces", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Provinces use a batch method named updateProvinces, while districts, wards and
                // streets use their List variants.
                ws.updateProvinces(updateProvinces);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// delete province
        /// </summary>
        /// <param name="provinceId"></param>
        public override void DeleteProvince(string provinceId)
        {
            logWriter.Write("Begin delete province", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deletes by string id through deleteProvince; an absorbed failure returns
                // normally.
                ws.deleteProvince(provinceId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete province", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the province count from countProvince for the given criteria, with the Begin
        /// entry logged first.
        /// </summary>
        public override long CountProvince(provinceSCO countProvince)
        {
            logWriter.Write("Begin count province", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.countProvince(countProvince);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End count province", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // -1 marks an absorbed failure, so callers can tell it apart from a real zero count.
            return -1;
        }

        #endregion

        #region District

        /// <summary>
        /// An in-memory list filled only by InitDistrict.
        /// </summary>
        private List<districtVO> listDistricts = new List<districtVO>();

        /// <summary>
        /// Adds six sample districts that carry only a name.
        /// </summary>
        private void InitDistrict()
        {
            // Only districtName is set, District1 to District6, so these entries have no province.
            districtVO districtVO = new districtVO();
            districtVO.districtName = "District1";

            listDistricts.Add(districtVO);

            districtVO = new districtVO();
            districtVO.districtName = "District2";
            listDistricts.Add(districtVO);
            districtVO = new districtVO();
            districtVO.districtName = "District3";
            listDistricts.Add(districtVO);
            districtVO = new districtVO();
            districtVO.districtName = "District4";
            listDistricts.Add(districtVO);
            districtVO = new districtVO();
            districtVO.districtName = "District5";
            listDistricts.Add(districtVO);
            districtVO = new districtVO();
            districtVO.districtName = "District6";
            listDistricts.Add(districtVO);
        }

        /// <summary>
        /// get district list
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override districtVO[] GetDistrictsList(districtSCO searchCriteria)
        {
            logWriter.Write("Begin get districtsList", Category.General, 2);
            districtVO[] arrDistrics = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The criteria object goes to searchDistrict unchanged.
                arrDistrics = ws.searchDistrict(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure, so a successful district search leaves just the Begin
                // entry.
                logWriter.Write("End get districtsList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // After an absorbed failure this is still the null it started as.
            return arrDistrics;
        }
        /// <summary>
        /// get district by provinceCode
        /// </summary>
        /// <param name="provinceCode"></param>
        /// <returns></returns>
        public override districtVO[] GetDistrictsByProvince(string provinceCode)
        {
            // Logged with End before the call runs, so a failure writes the same message twice.
            logWriter.Write("End get districts by provinceCode", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // provinceCode goes to getDistrictByProvince unchecked, and the returned array is
                // passed back as it is.
                return ws.getDistrictByProvince(provinceCode);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get districts by provinceCode", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            // Reached only after an absorbed failure.
            return null;
        }
        /// <summary>
        /// add district
        /// </summary>
        /// <param name="addDistrict"></param>
        /// <returns></returns>
        public override string AddDistrict(districtVO addDistrict)
        {
            logWriter.Write("Begin add district", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the string the service gives for the new district.
                return ws.addDistrict(addDistrict);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one district to updateDistrict; business faults and all other errors reach the
        /// caller.
        /// </summary>
        public override void UpdateDistrict(districtVO updateDistrict)
        {
            logWriter.Write("Begin update district", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateDistrict(updateDistrict);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// updat districts
        /// </summary>
        /// <param name="updateDistricts"></param>
        public override void UpdateDistricts(districtVO[] updateDistricts)
        {
            logWriter.Write("Begin update districts", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Batch updates go through updateDistrictList, not a per-item call.
                ws.updateDistrictList(updateDistricts);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// delete district
        /// </summary>
        /// <param name="districtId"></param>
        public override void DeleteDistrict(string districtId)
        {
            logWriter.Write("Begin delete district", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deletes by string id; when the policy absorbs a failure the method still returns
                // normally.
                ws.deleteDistrict(districtId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete district", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// count district
        /// </summary>
        /// <param name="countDistrict"></param>
        /// <returns></returns>
        public override long CountDistrict(districtSCO countDistrict)
        {
            logWriter.Write("Begin count district", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The count returns straight from the try, so -1 below is reached only after an
                // absorbed failure.
                return ws.countDistrict(countDistrict);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End count district", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // -1 signals an absorbed failure rather than an empty result.
            return -1;
        }

        #endregion
        #region Ward
        /// <summary>
        /// An in-memory list filled only by InitWard.
        /// </summary>
        private List<wardVO> listWards = new List<wardVO>();

        /// <summary>
        /// Adds six sample wards that carry only a name.
        /// </summary>
        private void InitWard()
        {
            // Only wardName is set, so these entries have no district.
            wardVO wardVO = new wardVO();
            wardVO.wardName = "Ward1";

            listWards.Add(wardVO);

            wardVO = new wardVO();
            wardVO.wardName = "Ward2";
            listWards.Add(wardVO);
            wardVO = new wardVO();
            wardVO.wardName = "Ward3";
            listWards.Add(wardVO);
            wardVO = new wardVO();
            wardVO.wardName = "Ward4";
            listWards.Add(wardVO);
            wardVO = new wardVO();
            wardVO.wardName = "Ward5";
            listWards.Add(wardVO);
            wardVO = new wardVO();
            wardVO.wardName = "Ward6";
            listWards.Add(wardVO);
        }
        /// <summary>
        /// get ward list
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override wardVO[] GetWardsList(wardSCO searchCriteria)
        {
            logWriter.Write("Begin get wardsList", Category.General, 2);
            wardVO[] arrWards = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The criteria object goes to searchWard unchanged.
                arrWards = ws.searchWard(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure, so a successful ward search leaves just the Begin
                // entry.
                logWriter.Write("End get wardsList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return arrWards;
        }
        /// <summary>
        /// get ward by district
        /// </summary>
        /// <param name="districtId"></param>
        /// <returns></returns>
        public override wardVO[] GetWardsByDistrict(string districtId)
        {
            logWriter.Write("Begin get wards by districtId", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // districtId goes to getWardByDistrict unchecked; a null from the service reaches
                // the caller as null.
                return ws.getWardByDistrict(districtId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get wards by districtId", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// add ward
        /// </summary>
        /// <param name="addWard"></param>
        /// <returns></returns>
        public override string AddWard(wardVO addWard)
        {
            logWriter.Write("Begin add ward", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the string the service gives for the new ward.
                return ws.addWard(addWard);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one ward to updateWard; every error reaches the caller with only the Begin entry
        /// logged.
        /// </summary>
        public override void UpdateWard(wardVO updateWard)
        {
            logWriter.Write("Begin update ward", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateWard(updateWard);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// update wards
        /// </summary>
        /// <param name="updateWards"></param>
        public override void UpdateWards(wardVO[] updateWards)
        {
            logWriter.Write("Begin update wards", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Batch updates go through updateWardList.
                ws.updateWardList(updateWards);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// delete ward
        /// </summary>
        /// <param name="wardId"></param>
        public override void DeleteWard(string wardId)
        {
            logWriter.Write("Begin delete ward", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deletes by string id through deleteWard; an absorbed failure returns normally.
                ws.deleteWard(wardId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete ward", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// count ward
        /// </summary>
        /// <param name="countWard"></param>
        /// <returns></returns>
        public override long CountWard(wardSCO countWard)
        {
            logWriter.Write("Begin count ward", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the service count directly; -1 below is reached only after an absorbed
                // failure.
                return ws.countWard(countWard);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End count ward", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // -1 signals an absorbed failure rather than an empty result.
            return -1;

        }
        #endregion
        #region Street
        /// <summary>
        /// Fallback data for GetStreetsList, filled only by InitStreet. It stays empty until that
        /// method runs.
        /// </summary>
        private List<streetVO> listStreets = new List<streetVO>();

        /// <summary>
        /// Adds six sample streets that carry only a name.
        /// </summary>
        private void InitStreet()
        {
            // Only streetName is set. These six names are what GetStreetsList returns when its
            // search gives null, once this method has run.
            streetVO streetVO = new streetVO();
            streetVO.streetName = "Street1";

            listStreets.Add(streetVO);

            streetVO = new streetVO();
            streetVO.streetName = "Street2";
            listStreets.Add(streetVO);
            streetVO = new streetVO();
            streetVO.streetName = "Street3";
            listStreets.Add(streetVO);
            streetVO = new streetVO();
            streetVO.streetName = "Street4";
            listStreets.Add(streetVO);
            streetVO = new streetVO();
            streetVO.streetName = "Street5";
            listStreets.Add(streetVO);
            streetVO = new streetVO();
            streetVO.streetName = "Street6";
            listStreets.Add(streetVO);
        }
        /// <summary>
        /// get street list
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public override WSProxy.WcfMasterDataService.streetVO[] GetStreetsList(WSProxy.WcfMasterDataService.streetSCO searchCriteria)
        {
            logWriter.Write("Begin get streetsList", Category.General, 2);
            streetVO[] arrStreets = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // A null array from the service leads to the fallback below, just as an absorbed
                // failure does.
                arrStreets = ws.searchStreet(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure; success leaves the Begin entry alone.
                logWriter.Write("End get streetsList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // A null search result, whether from the service or from an absorbed failure, is
            // replaced by the in-memory list. The result is empty if InitStreet never ran.
            if (arrStreets == null)
                return listStreets.ToArray();

            // A non-null array is returned even when it is empty, so an empty search result does
            // not fall back to listStreets.
            return arrStreets;
        }
        /// <summary>
        /// get street by ward
        /// </summary>
        /// <param name="wardId"></param>
        /// <returns></returns>
        public override WSProxy.WcfMasterDataService.streetVO[] GetStreetsByWard(string wardId)
        {
            logWriter.Write("Begin get streets by wardId", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // wardId goes to getStreetByWard unchecked; unlike GetStreetsList, a null here is
                // returned with no fallback.
                return ws.getStreetByWard(wardId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get streets by wardId", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }
        /// <summary>
        /// add street
        /// </summary>
        /// <param name="addStreet"></param>
        /// <returns></returns>
        public override string AddStreet(WSProxy.WcfMasterDataService.streetVO addStreet)
        {
            logWriter.Write("Begin add street", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Returns the string the service gives for the new street.
                return ws.addStreet(addStreet);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one street to updateStreet; every error reaches the caller with only the Begin
        /// entry logged.
        /// </summary>
        public override void UpdateStreet(WSProxy.WcfMasterDataService.streetVO updateStreet)
        {
            logWriter.Write("Begin update street", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateStreet(updateStreet);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends the array to updateStreetList in one request; errors reach the caller as they do
        /// in UpdateStreet.
        /// </summary>
        public override void UpdateStreets(WSProxy.WcfMasterDataService.streetVO[] updateStreets)
        {
            // Shares its log text with UpdateStreet, so single and batch updates cannot be told
            // apart in the log.
            logWriter.Write("Begin update street", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateStreetList(updateStreets);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }
        /// <summary>
        /// delete Street
        /// </summary>
        /// <param name="streetId"></param>
        public override void DeleteStreet(string streetId)
        {
            logWriter.Write("Begin delete street", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deletes by string id through deleteStreet; an absorbed failure returns normally.
                ws.deleteStreet(streetId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete street", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// count street
        /// </summary>
        /// <param name="countStreet"></param>
        /// <returns></returns>
        public override long CountStreet(WSProxy.WcfMasterDataService.streetSCO countStreet)
        {
            // The messages here say delete street although this is a count.
            logWriter.Write("Begin delete street", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // countStreet's result returns directly, so -1 below is reached only after an
                // absorbed failure.
                return ws.countStreet(countStreet);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete street", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // -1 signals an absorbed failure rather than an empty result.
            return -1;
        }
        #endregion

        #region Type

        /// <summary>
        /// An in-memory list filled only by InitType.
        /// </summary>
        private List<typeVO> listTypes = new List<typeVO>();

        /// <summary>
        /// Builds fixed sample types. Payment types use ids 12 to 18 with codes "1" to "7". Card
        /// types use ids 30 to 35 with codes "1" to "6". Lookups by class and code on the service
        /// are separate from this list.
        /// </summary>
        private void InitType()
        {
            // One local is reused; each Add stores the current object before the next new typeVO
            // replaces the reference.
            typeVO typeVO = new typeVO();
            typeVO.id = 1;
            typeVO.typeClass = "STATUS";
            typeVO.code = "0";
            typeVO.name = "Deactive";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 2;
            typeVO.typeClass = "STATUS";
            typeVO.code = "1";
            typeVO.name = "Active";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 3;
            typeVO.typeClass = "ITEM_TYPE";
            typeVO.code = "0";
            typeVO.name = "Product";
            listTypes.Add(typeVO);
            typeVO = new typeVO();
            typeVO.id = 4;
            typeVO.typeClass = "ITEM_TYPE";
            typeVO.code = "1";
            typeVO.name = "Service";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 5;
            typeVO.typeClass = "ITEM_SEX";
            typeVO.code = "0";
            typeVO.name = "Man";
            listTypes.Add(typeVO);
            typeVO = new typeVO();
            typeVO.id = 6;
            typeVO.typeClass = "ITEM_SEX";
            typeVO.code = "1";
            typeVO.name = "Women";
            listTypes.Add(typeVO);
            typeVO = new typeVO();
            typeVO.id = 7;
            typeVO.typeClass = "ITEM_SEX";
            typeVO.code = "1";
            typeVO.name = "Unisex";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 8;
            typeVO.typeClass = "ITEM_SEASON";
            typeVO.code = "0";
            typeVO.name = "Spring/Summer";
            listTypes.Add(typeVO);
            typeVO = new typeVO();
            typeVO.id = 9;
            typeVO.typeClass = "ITEM_SEASON";
            typeVO.code = "1";
            typeVO.name = "Fall/Winter";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 10;
            typeVO.typeClass = "INVENTORY_TYPE";
            typeVO.code = "0";
            typeVO.name = "Main Inventory";
            // From INVENTORY_TYPE on, note is set to the same text as name; the earlier entries
            // leave note unset.
            typeVO.note = "Main Inventory";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 11;
            typeVO.typeClass = "INVENTORY_TYPE";
            typeVO.code = "1";
            typeVO.name = "Store Inventory";
            typeVO.note = "Store Inventory";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 12;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "1";
            typeVO.name = "CASH";
            typeVO.note = "CASH";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 13;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "2";
            typeVO.name = "CREDIT";
            typeVO.note = "CREDIT";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 14;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "3";
            typeVO.name = "DEBIT";
            typeVO.note = "DEBIT";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 15;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "4";
            typeVO.name = "DEPOSIT";
            typeVO.note = "DEPOSIT";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 16;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "5";
            typeVO.name = "GIFT CERTIFICATE";
            typeVO.note = "GIFT CERTIFICATE";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 17;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "6";
            typeVO.name = "WIRE TRANSFER";
            typeVO.note = "WIRE TRANSFER";
            listTypes.Add(typeVO);


            typeVO = new typeVO();
            typeVO.id = 18;
            typeVO.typeClass = "PAYMENT_TYPE";
            typeVO.code = "7";
            typeVO.name = "COUPON";
            typeVO.note = "COUPON";
            listTypes.Add(typeVO);

            // card type
            typeVO = new typeVO();
            // Card types start at id 30, so ids 19 to 29 are not used in this list.
            typeVO.id = 30;
            typeVO.typeClass = "CARD_TYPE";
            typeVO.code = "1";
            typeVO.name = "VISA";
            typeVO.note = "VISA";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 31;
            typeVO.typeClass = "CARD_TYPE";
            typeVO.code = "2";
            typeVO.name = "MASTER CARD";
            typeVO.note = "MASTER CARD";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 32;
            typeVO.typeClass = "CARD_TYPE";
            typeVO.code = "3";
            typeVO.name = "DISCOVER";
            typeVO.note = "DISCOVER";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 33;
            typeVO.typeClass = "CARD_TYPE";
            typeVO.code = "4";
            typeVO.name = "AMEX";
            typeVO.note = "AMEX";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 34;
            typeVO.typeClass = "CARD_TYPE";
            typeVO.code = "5";
            typeVO.name = "UNION PAY";
            typeVO.note = "UNION PAY";
            listTypes.Add(typeVO);

            typeVO = new typeVO();
            typeVO.id = 35;
            typeVO.typeClass = "CARD_TYPE";
            typeVO.code = "6";
            typeVO.name = "JCB";
            typeVO.note = "JCB";
            listTypes.Add(typeVO);
        }
        /// <summary>
        /// get Type by class and code
        /// </summary>
        /// <param name="typeClass"></param>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public override typeVO GetTypeByClassAndCode(string typeClass, string typeCode)
        {
            logWriter.Write("Begin get type by Class and Code", Category.General, 2);
            try
            {
                // Building the proxy and the lookup both sit inside the try, so either failure
                // goes to the policy.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Null is returned when no match exists or a failure is absorbed.
                return ws.getTypeByClassAndCode(typeClass, typeCode);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // The End entry is written only when the lookup failed.
                logWriter.Write("End get type by Class and Code", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            return null;
        }
        /// <summary>
        /// get type by type id
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public override typeVO GetTypeById(int typeId)
        {
            logWriter.Write("Begin get type by Id", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // typeId goes to getType unchanged; for an unknown id the service's answer is
                // passed back as it is.
                return ws.getType(typeId);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Only the failure path writes this End entry.
                logWriter.Write("End get type by Id", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }

            }
            // Reached only after an absorbed failure.
            return null;
        }

        /// <summary>
        /// Returns the service's typeVO array for the class unchanged; GetTypeByTypeClass makes the
        /// same call but converts each item.
        /// </summary>
        public override typeVO[] GetTypeByClass(string typeClass)
        {
            logWriter.Write("Begin get types by Class", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.getTypeByClass(typeClass);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure, so success leaves Begin alone.
                logWriter.Write("End get types by Class", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps each service type to a MasterItemDTO with the shared GenericTransformManager
        /// instance.
        /// </summary>
        public override MasterItemDTO[] GetTypeByTypeClass(string typeClass)
        {
            // Stays null after an absorbed failure.
            MasterItemDTO[] arrType = null;
            // Uses the same Begin text as GetTypeByClass, so the two methods look alike in the
            // log.
            logWriter.Write("Begin get types by Class", Category.General, 2);            
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The transform manager is fetched once and captured by the lambda, so each
                // element is converted with the same instance.
                GenericTransformManager transform = ObjectTransformManager<GenericTransformManager>.Instance;
                // A null array from the service makes Select throw, which goes to the policy, and
                // null is returned unless the policy rethrows.
                arrType = ws.getTypeByClass(typeClass).Select(p => MasterItemTransformer.TransformtoMasterItem(transform, p)).ToArray();
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Same End text as GetTypeByClass, written only on failure.
                logWriter.Write("End get types by Class", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // An empty array from the service gives an empty result, while a null array ends in
            // null through the policy.
            return arrType;
        }

        /// <summary>
        /// Returns the int the service gives for the new type; every error reaches the caller.
        /// </summary>
        public override int AddType(typeVO addType)
        {
            logWriter.Write("Begin add type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.addType(addType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one type to updateType; every error reaches the caller.
        /// </summary>
        public override void UpdateType(typeVO updateType)
        {
            logWriter.Write("Begin update type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateType(updateType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Deletes a type by its int id; End is written before the call and again on failure.
        /// </summary>
        public override void DeleteType(int deleteType)
        {
            // Logged with End before the call runs.
            logWriter.Write("End delete type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.deleteType(deleteType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete type", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        #endregion

        #region Payment Type

        /// <summary>
        /// Returns the payment types matching the criteria, or null when the policy absorbs a
        /// failure.
        /// </summary>
        public override paymentTypeVO[] GetPaymentType(paymentTypeSCO searchCriteria)
        {
            logWriter.Write("Begin get payment type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Same service call as SearchPaymentType. The difference is that failures here go
                // through the policy, while SearchPaymentType swallows them.
                return ws.searchPaymentType(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure; a successful search logs Begin alone.
                logWriter.Write("End get payment type", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the int the service gives for the new payment type; every error reaches the
        /// caller.
        /// </summary>
        public override int AddPaymentType(paymentTypeVO addPaymentType)
        {
            logWriter.Write("Begin add payment type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.addPaymentType(addPaymentType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Takes an array, so several payment types are updated in one service call.
        /// </summary>
        public override void UpdatePaymentType(paymentTypeVO[] updatePaymentType)
        {
            logWriter.Write("Begin update payment type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Every element is sent in one request, so one error is reported for the whole
                // batch.
                ws.updatePaymentType(updatePaymentType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Removes payment types by int ids; when the policy absorbs a failure the method returns
        /// normally and the caller cannot tell.
        /// </summary>
        public override void DeletePaymentType(int[] ids)
        {
            // The messages say get payment type although this deletes, so deletions log under that
            // text.
            logWriter.Write("Begin get payment type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deletes every id in the array in one call.
                ws.deletePaymentType(ids);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End get payment type", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        #endregion
        #region CreditCard Type

        /// <summary>
        /// Returns the card types matching the criteria, or null after an absorbed failure.
        /// </summary>
        public override creditCardTypeVO[] GetCardType(creditCardTypeSCO searchCriteria)
        {
            logWriter.Write("Begin get card type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.searchCardType(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure; success leaves Begin alone.
                logWriter.Write("End get card type", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the int the service gives for the new card type; every error reaches the caller.
        /// </summary>
        public override int AddCardType(creditCardTypeVO addCardType)
        {
            logWriter.Write("Begin add card type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.addCardType(addCardType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Takes an array, so several card types are updated in one service call.
        /// </summary>
        public override void UpdateCardType(creditCardTypeVO[] updateCardType)
        {
            logWriter.Write("Begin update card type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateCardType(updateCardType);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Deletes every card type id in the array in one request; an absorbed failure returns
        /// normally.
        /// </summary>
        public override void DeleteCardType(int[] ids)
        {
            logWriter.Write("Begin delete card type", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.deleteCardType(ids);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete card type", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        #endregion
        /// <summary>
        /// Never throws. Every failure, including an unreachable endpoint, is logged and turned
        /// into null.
        /// </summary>
        public override paymentTypeVO[] SearchPaymentType(paymentTypeSCO searchSCO)
        {
            // Null both after any failure and when the service returns null.
            paymentTypeVO[] arrPaymentTypeVOs = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Same service call as GetPaymentType, but with no log entry unless it fails.
                arrPaymentTypeVOs = ws.searchPaymentType(searchSCO);
            }
            catch (Exception exception)
            {
                // The exception text and stack trace are logged because nothing is rethrown to
                // carry them.
                Logger.Write(string.Format("An Exception in SearchPaymentType() {0}\n{1}", exception.Message, exception.StackTrace), Category.General);
            }
            return arrPaymentTypeVOs;
        }

        #region Membership Data
        #region Membership
        /// <summary>
        /// Returns the memberships matching the criteria, or null after an absorbed failure.
        /// </summary>
        public override membershipVO[] SearchMembership(membershipSCO searchCriteria)
        {
            logWriter.Write("Begin get membershipList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.searchMembership(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure, so success logs Begin alone.
                logWriter.Write("End get membershipList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts memberships for the same criteria type that SearchMembership takes, so a caller
        /// can pair a count with a search over the same criteria.
        /// </summary>
        public override long CountMemberShip(membershipSCO searchCriteria)
        {
            logWriter.Write("Begin count membershipList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.countMembership(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure; the 0 that follows looks the same as an empty count.
                logWriter.Write("End count membershipList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // 0 on an absorbed failure, which cannot be told apart from a real empty count.
            return 0;
        }

        /// <summary>
        /// Returns the string the service gives for the new membership; every error reaches the
        /// caller.
        /// </summary>
        public override string AddMembership(membershipVO addMembership)
        {
            logWriter.Write("Begin add membership", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.addMembership(addMembership);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one membership to updateMembership; every error reaches the caller.
        /// </summary>
        public override void UpdateMembership(membershipVO updateMembership)
        {
            logWriter.Write("Begin update membership", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateMembership(updateMembership);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Deletes the memberships for all codes in one request; an absorbed failure returns
        /// normally.
        /// </summary>
        public override void DeleteMembership(string[] codes)
        {
            logWriter.Write("Begin delete membership", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Deletes by membership code strings, whereas membership levels are deleted by
                // integer ids.
                ws.deleteMembership(codes);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete membership", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        #endregion

        #region Membership Level
        /// <summary>
        /// Returns the membership levels matching the criteria, or null after an absorbed failure.
        /// </summary>
        public override membershipLevelVO[] SearchMembershipLevel(membershipLevelSCO searchCriteria)
        {
            logWriter.Write("Begin get membershipLevelList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.searchMembershipLevel(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure, so a successful search logs Begin alone.
                logWriter.Write("End get membershipLevelList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts levels for the same criteria type that SearchMembershipLevel takes; the 0 at the
        /// end also stands for an absorbed failure.
        /// </summary>
        public override long CountMemberShipLevel(membershipLevelSCO searchCriteria)
        {
            logWriter.Write("Begin count membershipLevelList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.countMembershipLevel(searchCriteria);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure.
                logWriter.Write("End count membershipLevelList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // 0 on an absorbed failure.
            return 0;
        }

        /// <summary>
        /// Returns the value the service produces for the new level, as a long.
        /// </summary>
        public override long AddMembershipLevel(membershipLevelVO addMembershipLevel)
        {
            // The log text says List although only one level is added.
            logWriter.Write("Begin add membershipLevelList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                return ws.addMembershipLevel(addMembershipLevel);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Sends one level to updateMembershipLevel; every error reaches the caller.
        /// </summary>
        public override void UpdateMembershipLevel(membershipLevelVO updateMembershipLevel)
        {
            logWriter.Write("Begin update membershipLevelList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.updateMembershipLevel(updateMembershipLevel);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        /// <summary>
        /// Deletes every level id in the array in one request; an absorbed failure returns
        /// normally.
        /// </summary>
        public override void DeleteMembershipLevel(int[] ids)
        {
            logWriter.Write("Begin delete membershipLevelList", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.deleteMembershipLevel(ids);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                logWriter.Write("End delete membershipLevelList", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Asks the service to create a job and returns the value it produces, or 0 on an absorbed
        /// failure.
        /// </summary>
        public override long addJob()
        {
            // 0 stays the result when a failure is absorbed.
            long result = 0;

            try
            {
                // Both log entries sit inside the try, so End appears only after addJob returned.
                String sMessage = "Begin add job...";
                logWriter.Write(sMessage, Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                result = ws.addJob();
                sMessage = "End add job";
                logWriter.Write(sMessage, Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // This method writes no failure entry of its own; only the policy handles the
                // error.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return result;
        }
        /// <summary>
        /// Null when the job is unknown or a failure is absorbed.
        /// </summary>
        public override jobVO GetJob(long id)
        {
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // id goes to getJob unchanged, and the service's jobVO is returned directly.
                return ws.getJob(id);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Reached only after an absorbed failure.
            return null;
        }

        /// <summary>
        /// Passes both the database code and the store code to the service. Null is returned on an
        /// absorbed failure.
        /// </summary>
        public override sequenceVO[] GetMaxSequenceOfDB(string p_strDBCode, string storeCode)
        {
            sequenceVO[] result = null;

            try
            {
                // p_strDBCode is written into both entries so the log shows which database was
                // asked for; storeCode is not logged.
                logWriter.Write(string.Format("Begin get max sequece of database code {0}", p_strDBCode), Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                result = ws.getMaxSequenceOfDB(p_strDBCode, storeCode);
                // End appears only after getMaxSequenceOfDB returned.
                logWriter.Write(string.Format("End get max sequece of database code {0}", p_strDBCode), Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the terminals for one database code, or null when the service sends null or the
        /// policy absorbs a failure; the code is written into both log entries.
        /// </summary>
        public override terminalVO[] GetTerminalsOfDB(string p_strDBCode)
        {
            terminalVO[] result = null;

            try
            {
                logWriter.Write(string.Format("Begin get terminal of database code {0}", p_strDBCode), Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                result = ws.getTerminalsOfDB(p_strDBCode);
                logWriter.Write(string.Format("End get terminal of database code {0}", p_strDBCode), Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes a terminal by code. Both log entries carry the code, and the lower-case end
        /// entry is written only after a successful delete.
        /// </summary>
        public override void DeleteTerminal(string terminalCode)
        {
            try
            {
                logWriter.Write(string.Format("Begin delete terminal code {0}", terminalCode), Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.deleteTerminal(terminalCode);
                logWriter.Write(string.Format("end delete terminal code {0}", terminalCode), Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Saves a terminal and logs its code before and after the call; an absorbed failure
        /// returns normally.
        /// </summary>
        public override void SaveTerminal(terminalVO terminalVO)
        {
            try
            {
                // Reads terminalCode before the try, so a null terminalVO throws
                // NullReferenceException inside the try and is handled by the policy.
                logWriter.Write(string.Format("Begin save terminal code {0}", terminalVO.terminalCode), Category.General, 2);
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                ws.saveTerminal(terminalVO);
                // Written only after saveTerminal returned, so a failed save leaves just the Begin
                // entry.
                logWriter.Write(string.Format("end save terminal code {0}", terminalVO.terminalCode), Category.General, 2);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the job's file as the service sends it. GetJobErrorData is the variant that
        /// decodes to text.
        /// </summary>
        public override dataFile GetJobDataFile(long id)
        {
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The dataFile is returned as the service sends it, with no decoding.
                return ws.getJobDataFile(id);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            // Reached only after an absorbed failure.
            return null;
        }

        #region Sale Promotion
        /// <summary>
        /// get promotion conditions by type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public override typeVO[] GetPromotionConditionByType(int type)
        {
            // The log texts here mention size promotion and size group. They are shared by the
            // promotion and counter-brand methods, so those calls cannot be told apart in the log.
            logWriter.Write("Begin get size promotion", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();

                // The int argument goes straight to the service as the promotion type.
                return ws.getPromotionCategory(type);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure, under the same shared text.
                logWriter.Write("End get all size group", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }

            // Reached only after an absorbed failure; a null from the service also comes back as
            // null.
            return null;
        }
        /// <summary>
        /// get promotion bonuses by type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public override typeVO[] GetPromotionBonusByType(int type)
        {
            logWriter.Write("Begin get size promotion", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();

                // type goes to getPromotionBonus unchanged, the same argument form as
                // getPromotionCategory above.
                return ws.getPromotionBonus(type);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure.
                logWriter.Write("End get all size group", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Uses the same log texts as the promotion lookups.
        /// </summary>
        public override counterBrandVO[] GetCounterBrands()
        {
            logWriter.Write("Begin get size promotion", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();

                // Takes no criteria and returns the whole counterBrand list the service sends.
                return ws.getCounterBrands();
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                // Written only on failure.
                logWriter.Write("End get all size group", Category.General, 2);
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// import counter brand
        /// </summary>
        /// <param name="importCounterBrand"></param>
        /// <param name="id"></param>
        public void importCounterBrand(dataFile importCounterBrand, long id)
        {
            // Begin is the only log entry; errors reach the caller without the policy.
            logWriter.Write("Begin import counter brand", Category.General, 2);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The file and id are sent together in one request, unchecked.
                ws.importCounterBrand(importCounterBrand, id);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                FaultException<BusinessException> e = exception as FaultException<BusinessException>;

                if (e != null)
                {
                    throw e;
                }
                throw exception;
            }
        }

        #region Terminal Monitoring
        /// <summary>
        /// Returns true only if the service call completed. Every failure, including an unreachable
        /// endpoint, is logged and turned into false.
        /// </summary>
        public override bool SendAppVersion(string pAppVersion, string pTerminalCode, string pDBVersion)
        {
            bool result = false;
            try
            {
                // Building the proxy is inside the try, so a failure to build it also gives false.
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The service takes the terminal code first, while this method takes the app
                // version first. Keep the order when editing.
                ws.updateTerminalVersion(pTerminalCode, pAppVersion, pDBVersion);
                result = true;
            }
            catch (Exception ex)
            {
                // The message carries the exception text and stack trace, since nothing is
                // rethrown to the caller.
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::SendAppVersion() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return result;
        }

        /// <summary>
        /// 0 on any failure. Failures are logged under the SendAppVersion text, so failed counts
        /// appear under that name.
        /// </summary>
        public override long CountTerminal(terminalSCO pTerminalSCO)
        {
            // 0 is also what a real count of zero returns, so a failure and an empty result look
            // the same.
            long result = 0;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                result = ws.countTerminal(pTerminalSCO);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::SendAppVersion() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return result;
        }
        /// <summary>
        /// Null on any failure, since no exception reaches the caller.
        /// </summary>
        public override terminalVO[] GetTerminalList(terminalSCO pTerminalSCO)
        {
            terminalVO[] arrTerminalVOs = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The criteria object goes to searchTerminal unchanged; a null from the service
                // comes back as null.
                arrTerminalVOs = ws.searchTerminal(pTerminalSCO);
            }
            catch (Exception ex)
            {
                // The message names GetTerminals rather than GetTerminalList; GetTerminalHistory
                // uses the same text.
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::GetTerminals() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return arrTerminalVOs;
        }
        /// <summary>
        /// Despite the name, this returns the terminal found by id, or null on any failure.
        /// </summary>
        public override terminalVO GetTerminalHistory(int TerminalID)
        {
            terminalVO resultTerminalVO = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The lookup is by the int TerminalID through getTerminalById.
                resultTerminalVO = ws.getTerminalById(TerminalID);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::GetTerminals() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return resultTerminalVO;
        }
        /// <summary>
        /// True only if the service call completed without an exception.
        /// </summary>
        public override bool UpdateTerminalNote(string pTerminalCode, terminalNoteVO noteVO)
        {
            bool result = false;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The terminal code and the note object go together in one request.
                ws.updateTerminalNote(pTerminalCode, noteVO);
                // true means only that the call returned without an exception; nothing is read
                // back.
                result = true;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::UpdateTerminalNote() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return result;
        }
        /// <summary>
        /// Returns the service's string result, or string.Empty on any failure.
        /// </summary>
        public override string UploadLogfile(dataFile pDataFile, string pCounterCode, string pTerminalCode)
        {
            string result = string.Empty;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Sends the file to uploadPosData together with the counter code and terminal
                // code.
                result = ws.uploadPosData(pDataFile, pCounterCode, pTerminalCode);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::UploadLogfile() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            // string.Empty also comes back when the service itself returns an empty string, so
            // that success and a failure look the same.
            return result;
        }
        #endregion

        #region Product Hierarchy
        /// <summary>
        /// Null on any failure, including an unreachable endpoint.
        /// </summary>
        public override itemClassVO[] GetProductHierarchyByClass(string ClassCode)
        {
            itemClassVO[] itemClasses = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // ClassCode goes to getProductHierarchyByClass unchanged.
                itemClasses = ws.getProductHierarchyByClass(ClassCode);
            }
            catch (Exception ex)
            {
                // Errors are only logged, not rethrown, unlike GetProductHierarchyByBrand, which
                // always rethrows.
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::GetProductHierarchyByClass() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return itemClasses;
        }
        /// <summary>
        /// Takes no criteria: searchProductHierarchy is called with no arguments and its result is
        /// returned, or null after any failure.
        /// </summary>
        public override itemClassVO[] GetAllProductHierarChyMapping()
        {
            itemClassVO[] itemClasses = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                itemClasses = ws.searchProductHierarchy();
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::GetAllProductHierarChyMapping() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return itemClasses;
        }
        /// <summary>
        /// True only if the whole import call completed. Failures are logged under the
        /// GetAllProductHierarChyMapping text.
        /// </summary>
        public override bool ImportProductHierarChyMapping(itemClassVO[] items)
        {
            bool result = false;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The whole array goes in one request; a null or empty array is not checked here.
                ws.importProducHierarchy(items);
                result = true;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in CALDAVIOMasterDataService::GetAllProductHierarChyMapping() {0} \n{1}", ex.Message, ex.StackTrace), Category.General);
            }
            return result;
        }
        #endregion
        #region Import Error file
        /// <summary>
        /// Decodes the job's error file as UTF-8 text. A missing file, whether the dataFile or its
        /// bytes are null, throws inside the try and goes to the policy, and string.Empty is
        /// returned unless the policy rethrows.
        /// </summary>
        public override string GetJobErrorData(long jobId)
        {
            string resultStr = string.Empty;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The service returns a dataFile wrapper, and its file bytes are what get decoded
                // below.
                dataFile resultDataFile = ws.getJobErrorData(jobId);
                // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing,
                // and a leading byte-order mark stays in the string as U+FEFF.
                resultStr = Encoding.UTF8.GetString(resultDataFile.file);
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return resultStr;
        }
        #endregion
        #region RMS Monitoring
        /// <summary>
        /// Uses LogUtil under LogCategory.General instead of logWriter. The End entry is written only on
        /// success.
        /// </summary>
        public override void UpdateSchedulerConfig(schedulerVO schedulerObj)
        {
            // Begin is written outside the try, so it appears for every call.
            LogUtil.WriteLog("Begin UpdateSchedulerConfig", LogCategory.General, TraceEventType.Information);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The whole scheduler object goes to updateSchedulerConfig in one request.
                ws.updateSchedulerConfig(schedulerObj);
            }
            catch (Exception ex)
            {
                // The policy is called with Category.General, and the exception is
                // thrown again whatever the policy decides.
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            // Reached only if no exception occurred, since the catch always throws.
            LogUtil.WriteLog("End UpdateSchedulerConfig", LogCategory.General, TraceEventType.Information);
        }
        /// <summary>
        /// No try block, so every failure reaches the caller without passing through a policy.
        /// </summary>
        public override schedulerVO GetSchedulerConfig(string schedulerKey)
        {
            LogUtil.WriteLog("Begin GetSchedulerConfig", LogCategory.General, TraceEventType.Information);
            // A failure to build the proxy throws straight to the caller, before the End entry is
            // written.
            ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
            // Written before the service call, so the End entry appears even when the call then
            // throws.
            LogUtil.WriteLog("End GetSchedulerConfig", LogCategory.General, TraceEventType.Information);
            // Any fault from getSchedulerConfig reaches the caller unchanged, including
            // EndpointNotFoundException.
            return ws.getSchedulerConfig(schedulerKey);
        }
        #endregion
        #region PO Item Mapping
        /// <summary>
        /// Returns the service's own boolean. Failures throw rather than return false.
        /// </summary>
        public override bool UploadPoItemMappingFile(dataFile pFile)
        {
            LogUtil.WriteLog("Begin UploadPoItemMappingFile", LogCategory.General, TraceEventType.Information);
            // false is never returned after a failure, because the catch always throws; it reaches
            // the caller only if the service returns false.
            bool result = false;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                result = ws.uploadPoItemMappingFile(pFile);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            // Written only when the call returned.
            LogUtil.WriteLog("End UploadPoItemMappingFile", LogCategory.General, TraceEventType.Information);
            return result;
        }
        /// <summary>
        /// Fetches the mapping file from the service with no arguments; failures go through the
        /// policy and are always rethrown, and End is written only on success.
        /// </summary>
        public override dataFile GetPoItemMappingFile()
        {
            LogUtil.WriteLog("Begin GetPoItemMappingFile", LogCategory.General, TraceEventType.Information);
            dataFile result = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // A null dataFile from the service is returned as it is.
                result = ws.getPoItemMappingFile();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            LogUtil.WriteLog("End GetPoItemMappingFile", LogCategory.General, TraceEventType.Information);
            return result;
        }
        /// <summary>
        /// Imports one PO item mapping and returns the error rows the service reports; every
        /// failure is rethrown after the policy.
        /// </summary>
        public override errorImportVO[] ImportPoItemMapping(poItemMappingVO pItemMapping)
        {
            // Logs under the GetPoItemMappingFile text, so imports appear under that name in the
            // log.
            LogUtil.WriteLog("Begin GetPoItemMappingFile", LogCategory.General, TraceEventType.Information);
            // Null stays only if the service itself returns null, since every failure throws.
            errorImportVO[] result = null;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // briefNames is sent both on its own and inside the mapping object, as the service
                // signature requires.
                result = ws.importPOItemMapping(pItemMapping.briefNames, pItemMapping);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            // Uses the GetPoItemMappingFile End text as well.
            LogUtil.WriteLog("End GetPoItemMappingFile", LogCategory.General, TraceEventType.Information);
            return result;
        }
        #endregion
        #region Boost
        /// <summary>
        /// Picks the service call from the inputs that are present. With a path and both dates it
        /// exports that range. With a path and only a start date it exports from that date. In
        /// every other case it calls the no-parameter export and ignores the path and dates. For
        /// example, a path with only exportTo set runs the no-parameter export.
        /// </summary>
        public override void ExportBoostData(string path, DateTime? exportFrom, DateTime? exportTo)
        {
            BriviRen.Framework.LogUtil.WriteLog("Begin ExportBoostData", LogCategory.General, TraceEventType.Information);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // The range test comes first, so a path with both dates never reaches the
                // from-date branch.
                if (exportFrom.HasValue && exportTo.HasValue && !string.IsNullOrEmpty(path))
                {
                    // Both dates are passed as plain DateTime values through .Value.
                    ws.exportBoostDataWithParam(path, exportFrom.Value, exportTo.Value);
                }
                else if (!string.IsNullOrEmpty(path) && exportFrom.HasValue)
                {
                    // exportTo is always null here, because with a path, a start date and an end
                    // date the first branch would have matched.
                    ws.exportBoostDataWithFromDate(path, exportFrom.Value);
                }
                else
                {
                    // Also reached with an empty path and both dates set; for example, path ""
                    // with a full range runs the no-parameter export.
                    ws.exportBoostDataNoParam();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            // End is written only after the chosen export call returned.
            BriviRen.Framework.LogUtil.WriteLog("End ExportBoostData", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Sends all boost configs to updateBoostConfig in one request; failures go through the
        /// policy and are always rethrown.
        /// </summary>
        public override void UpdateBoostConfig(boostConfigVO[] boostConfigVOs)
        {
            BriviRen.Framework.LogUtil.WriteLog("Begin UpdateBoostConfig", LogCategory.General, TraceEventType.Information);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Sends the whole array in one call.
                ws.updateBoostConfig(boostConfigVOs);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            BriviRen.Framework.LogUtil.WriteLog("End UpdateBoostConfig", LogCategory.General, TraceEventType.Information);
        }

        /// <summary>
        /// Returns the service's boost configs; failures are rethrown after the policy, so null
        /// comes back only if the service sends null.
        /// </summary>
        public override boostConfigVO[] GetBoostConfig()
        {
            boostConfigVO[] boostConfigVOs = null;
            BriviRen.Framework.LogUtil.WriteLog("Begin GetBoostConfig", LogCategory.General, TraceEventType.Information);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                boostConfigVOs = ws.getBoostConfigs();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            BriviRen.Framework.LogUtil.WriteLog("End GetBoostConfig", LogCategory.General, TraceEventType.Information);
            return boostConfigVOs;
        }
        #endregion

        /// <summary>
        /// Fetches master data as a UTF-8 JSON file and deserialises it into a MasterDTO. Null is
        /// returned when no file comes back or the text is blank.
        /// </summary>
        public override MasterDTO GetMasterData(inventorySCO sco)
        {
            // Null stays the result when no file arrives or the text is blank.
            MasterDTO masterTrans = null;
            // Declared outside the try so the decoding below can use it after the call.
            dataFile jsonFile = null;
            BriviRen.Framework.LogUtil.WriteLog("Begin GetMasterData", LogCategory.General, TraceEventType.Information);
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                jsonFile = ws.getMasterData(sco);
            }
            catch (Exception ex)
            {
                // Only the service call is covered here. Decoding and deserialisation below run
                // outside the try, so their errors reach the caller without the policy.
                ExceptionPolicy.HandleException(ex, Category.General);
                throw ex;
            }
            // A null dataFile from the service skips decoding and returns null.
            if (jsonFile != null)
            {
                // A dataFile whose file bytes are null makes GetString throw
                // ArgumentNullException.
                string jsonStr = Encoding.UTF8.GetString(jsonFile.file);
                // Whitespace-only text is treated as no data rather than passed to the
                // deserialiser.
                if (!String.IsNullOrWhiteSpace(jsonStr))
                {
                    // The deserialiser returns null for the JSON text null, so masterTrans can be
                    // null even when a file arrived.
                    masterTrans = JsonConvert.DeserializeObject<MasterDTO>(jsonStr);
                }
            }
            // End is written only when decoding and deserialising both completed.
            BriviRen.Framework.LogUtil.WriteLog("End GetMasterData", LogCategory.General, TraceEventType.Information);
            return masterTrans;
        }

        /// <summary>
        /// True only when the value equals Constants.TRUE exactly, with a case-sensitive ordinal
        /// comparison. A missing key, a null value or an absorbed failure gives false.
        /// </summary>
        public override bool GetConfigBooleanByKey(string configKey)
        {
            bool result = false;
            try
            {
                ws = (BriviRen.WSProxy.WcfMasterDataService.MasterWSClient)GetWsProxy<MasterWS>();
                // Only the requested key is fetched; a null config leaves result false.
                configVO config = ws.getConfigByKey(configKey);
                if (config != null)
                {
                    // Only an exact match counts, so a value with extra spaces around it also
                    // gives false.
                    result = Constants.TRUE.Equals(config.configValue);
                }
            }
            catch (EndpointNotFoundException endpointException)
            {
                throw endpointException;
            }
            catch (Exception exception)
            {                
                // This method writes no log entry of its own before the policy runs.
                if (ExceptionPolicy.HandleException(exception, Policy.Server))
                {
                    throw;
                }
            }
            return result;
        }        
    }
}
