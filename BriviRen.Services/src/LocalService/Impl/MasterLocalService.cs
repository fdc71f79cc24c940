/*
 * Reads and writes the local database through a fresh context taken from
 * CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities for each call. It covers a key/value
 * config table, type and category lookups, product hierarchy lists, memberships, address lookups
 * from country down to street, and a per-prefix sequence table that GenerateID uses to build
 * padded IDs. Most methods dispose their context and then call
 * SQLConnectionManager.CloseSharedConnections; a few return without that call. Every config reader
 * goes through LoadConfig, which loads the whole table on each call. GenerateID pairs a database
 * insert with a rewrite of a JSON file next to the assembly, both inside one TransactionScope.
 */
using BriviRen.DBEntity;
using BriviRen.WSProxy;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Transactions;
using BriviRen.WSProxy.WcfMasterDataService;
using System.Data.Entity;

namespace BriviRen.Services.LocalService.Impl
{
    /// <summary>
    /// Holds no per-call state, only the class constants and a log writer, so calls do not depend
    /// on one another except through the database and the sequence file.
    /// </summary>
    public class MasterLocalService : IMasterLocalService
    {
        #region Private Members

        /// <summary>
        /// These are the categoryClass values that GetProductHierarchyByClass and
        /// GetCodeProductHierarchyByClass switch on. A string switch matches exactly, so "brand"
        /// does not select the brand table. Note that "CATEGORY" maps to class_tbl, not
        /// category_tbl.
        /// </summary>
        private const string CATEGORY_AXE_CLASS = "AXE";
        private const string CATEGORY_BRAND_CLASS = "BRAND";
        private const string CATEGORY_FRANCHISE_CLASS = "FRANCHISE";
        private const string CATEGORY_FUNCTION_CLASS = "FUNCTION";
        private const string CATEGORY_CATEGORY_CLASS = "CATEGORY";

        /// <summary>
        /// Resolved from the Enterprise Library container when the instance is constructed. Only
        /// the membership searches write through it; SaveConfig logs through the static Logger
        /// instead.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<Microsoft.Practices.EnterpriseLibrary.Logging.LogWriter>();

        #endregion




        #region IMasterLocalService Members

        /// <summary>
        /// load config from database to dictionary
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> LoadConfig()
        {
            // Dictionary.Add throws on a duplicate key, so two config_tbl rows with the same
            // config_key make the whole load fail rather than keep either value.
            Dictionary<string, string> config = new Dictionary<string, string>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {

                // The identity Select applies no filter, so every row is loaded whatever its sync
                // flags are.
                foreach (var configRow in rmsEntities.config_tbl.Select(c => c))
                {

                    config.Add(configRow.config_key, configRow.config_value);

                }
            }
            // Runs after the using block, so the context is already disposed when the shared
            // connections are closed.
            SQLConnectionManager.CloseSharedConnections();
            return config;
        }

        /// <summary>
        /// save config 
        /// </summary>
        /// <param name="key">config key</param>
        /// <param name="value">config value</param>
        /// <paramref name="allowOverideFromServer">allow overide value from  server server by set this parameter to true, otherwise false</paramref>
        public void SaveConfig(string key, string value, bool allowOverideFromServer = true)
        {
            // A null or empty key, or a null value, returns without writing or logging anything.
            // An empty string value is still saved.
            if (string.IsNullOrEmpty(key) || value == null)
            {
                return;
            }

            // Any failure, including one from the flag check below, is logged to the "General"
            // category and swallowed, so the caller cannot tell whether the save happened.
            try
            {
                using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var configRows = dbContext.config_tbl;

                    var filteredRows = configRows.Where(c => c.config_key == key);

                    // Count and FirstOrDefault each run a separate query. When several rows share
                    // the key, only the first one returned is updated.
                    if (filteredRows.Count() > 0)
                    {
                        var configRow = filteredRows.FirstOrDefault();

                        // The flag is nullable; a null makes .Value throw, the catch logs it, and
                        // nothing is saved for that call.
                        if (configRow.allow_change_sync_config_flag.Value)
                        {
                            // The sync flag follows the caller only when the row permits it, but
                            // the value below is written in either case.
                            configRow.sync_config_flag = allowOverideFromServer;
                        }

                        configRow.config_value = value;

                        dbContext.SaveChanges();
                    }
                    else
                    {
                        // A new key gets allow_change_sync_config_flag set to true and a sync flag
                        // taken from the parameter. Because the parameter defaults to true, a key
                        // saved with two arguments is created with sync_config_flag true.
                        var configRow = dbContext.config_tbl.Create();

                        configRow.config_key = key;

                        configRow.config_value = value;

                        configRow.sync_config_flag = allowOverideFromServer;

                        configRow.allow_change_sync_config_flag = true;

                        configRow.update_date = System.DateTime.Now;

                        configRows.Add(configRow);

                        dbContext.SaveChanges();
                    }

                }
            }
            catch
            (Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("An exception in SaveConfig {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            // Sits outside the try, so shared connections are closed whether the save succeeded or
            // was logged as a failure.
            SQLConnectionManager.CloseSharedConnections();
        }

        /// <summary>
        /// get type array
        /// </summary>
        /// <param name="typeClass"></param>
        /// <returns></returns>
        public typeVO[] GetTypeByClass(string typeClass)
        {
            // The result stays null when no row has this class, so callers get null rather than an
            // empty array.
            typeVO[] typeArr = null;
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                IQueryable<type_tbl> dataset = rmsEntities.type_tbl;
                // There is no delete_flag filter here, so deleted types are returned along with
                // active ones.
                dataset = dataset.Where(x => x.type_class.Equals(typeClass));
                if (dataset != null && dataset.Count() > 0)
                {
                    // The projection keeps sort_order as sortOrder and orders on it, so the array
                    // comes back in ascending sort order.
                    typeArr = dataset.Select(x => new typeVO()
                    {
                        code = x.type_code,
                        name = x.type_name,
                        sortOrder = x.sort_order
                    }).OrderBy(x => x.sortOrder).ToArray<typeVO>();
                }
            }
            SQLConnectionManager.CloseSharedConnections();

            return typeArr;
        }

        /// <summary>
        /// deleteFlag works as a three-way filter. The default false returns active rows only, true
        /// returns deleted rows only, and null returns both.
        /// </summary>
        public List<type_tbl> SearchType(string typeClass, bool? deleteFlag = false)
        {
            List<type_tbl> resultList = null;
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // When deleteFlag is null the first branch of the OR is true, so the delete_flag
                // comparison never limits the rows.
                resultList = rmsEntities.type_tbl.Where(t => t.type_class == typeClass
                                                && (deleteFlag == null
                                                || (deleteFlag != null
                                                    && deleteFlag.Value == t.delete_flag)))
                                                .OrderBy(t => t.sort_order)
                                                .ToList();
            }
            SQLConnectionManager.CloseSharedConnections();
            return resultList;
        }

        /// <summary>
        /// Advance seach get type in category_tbl 
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <param name="deleteFlag"></param>
        /// <returns></returns>
        public List<category_tbl> SearchCategory(string categoryClass, bool? deleteFlag = false)
        {
            // Applies the same three-way deleteFlag rule as SearchType. The query object is never
            // null, so the result is always a list, which is empty when nothing matches.
            List<category_tbl> resultList = null;
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var dataset = rmsEntities.category_tbl.Where(c => c.category_class == categoryClass
                                                && (deleteFlag == null
                                                || (deleteFlag != null
                                                    && deleteFlag.Value == c.delete_flag)));
                if (dataset != null)
                {
                    resultList = dataset.OrderBy(c => c.sort_order).ToList()
                                             .ToList();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return resultList;
        }


        /// <summary>
        /// Returns only active categories, because false is passed, and returns null instead of an
        /// empty array when there are none. Unlike GetTypeByClass, no sort order is applied.
        /// </summary>
        public categoryVO[] GetCategoryByClass(string categoryClass)
        {
            categoryVO[] categoryArr = null;

            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // SearchCategory opens its own context and closes shared connections itself. The
                // context opened just above is not used by this query.
                var dataset = SearchCategory(categoryClass, false);
                if (dataset.Count() > 0)
                {
                    // This projection runs in memory over the list SearchCategory returned.
                    categoryArr = dataset.Select(x => new categoryVO()
                    {
                        categoryCode = x.category_code,
                        categoryName = x.category_name
                    }).ToArray<categoryVO>();
                }
            }
            SQLConnectionManager.CloseSharedConnections();

            return categoryArr;
        }

        /// <summary>
        /// get counter information 
        /// </summary>
        /// <returns></returns>
        public db_server_tbl getCounterInfo()
        {
            db_server_tbl counterInfo = null;
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Takes the first row of db_server_tbl with no ordering, so when the table holds
                // several rows, which one comes back depends on the database. An empty table gives
                // null.
                var dataset = rmsEntities.db_server_tbl.Select(c => c);
                if (dataset != null)
                {
                    counterInfo = dataset.FirstOrDefault();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return counterInfo;
        }

        /// <summary>
        /// get config by key
        /// <param name="configKey"></param>
        /// </summary> 
        public string getConfigByKey(string configKey)
        {
            // Reloads the whole config table on every lookup, so repeated calls each hit the
            // database.
            Dictionary<string, string> configDic = LoadConfig();
            string configValue = "";
            // TryGetValue sets the out value to null when the key is missing, so a missing key
            // returns null, not the empty string assigned above.
            configDic.TryGetValue(configKey, out configValue);

            return configValue;
        }


        /// <summary>
        /// get config by key as array value 
        /// <param name="configKey"></param>
        /// </summary> 
        public string[] GetConfigArrayValueByKey(string configKey)
        {
            string[] configValueArr = null;
            string configValue = getConfigByKey(configKey);

            // A missing key or an empty value gives a null array rather than an empty one.
            if (!string.IsNullOrEmpty(configValue))
            {
                // The split does not trim, so "A, B" yields "A" and " B".
                configValueArr = configValue.Split(',');
            }

            return configValueArr;
        }

        /// <summary>
        /// execute sql
        /// <param name="sql"></param>
        /// </summary> 
        public void ExecuteSQL(string sql)
        {
            // Passes the text straight to ExecuteSqlCommand and discards the affected-row count.
            // This method does not close shared connections afterwards.
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                rmsEntities.Database.ExecuteSqlCommand(sql);
            }
        }


        /// <summary>
        /// get item class array by class code
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        public itemClassVO[] GetProductHierarchyByClass(string categoryClass)
        {
            itemClassVO[] itemClassArr = null;
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Each known class reads its own table. For example, BRAND returns one entry per
                // active brand with its real code, while AXE returns distinct axis names used as
                // both code and name.
                switch (categoryClass)
                {
                    case CATEGORY_BRAND_CLASS:
                        itemClassArr = getListBrand(rmsEntities);
                        break;
                    case CATEGORY_AXE_CLASS:
                        itemClassArr = getListAxisDistinct(rmsEntities);
                        break;
                    case CATEGORY_FRANCHISE_CLASS:
                        itemClassArr = getListFranchiseDistinct(rmsEntities);
                        break;
                    case CATEGORY_FUNCTION_CLASS:
                        itemClassArr = getListFunctionDistinct(rmsEntities);
                        break;
                    case CATEGORY_CATEGORY_CLASS:
                        itemClassArr = getListCategoryDistinct(rmsEntities);
                        break;
                    // Any other class, including null, falls back to category_tbl rows of that
                    // class that are not deleted. The result is null when there are none.
                    default:
                        IQueryable<category_tbl> dataset = rmsEntities.category_tbl;
                        dataset = dataset.Where(x => x.category_class == categoryClass && x.delete_flag == false);
                        if (dataset.Count() > 0)
                        {
                            itemClassArr = dataset.Select(x => new itemClassVO()
                            {
                                sapCode = x.category_code,
                                posName = x.category_name
                            }).ToArray<itemClassVO>();
                        }
                        break;
                }
            }
            SQLConnectionManager.CloseSharedConnections();

            return itemClassArr;
        }

        /// <summary>
        /// get list class array by axis class
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        private itemClassVO[] getListAxisDistinct(RmsEntities dbContext)
        {
            // Returns null when there are no active axis rows.
            itemClassVO[] itemClassArr = null;
            IQueryable<axis_tbl> dataset = dbContext.axis_tbl;
            dataset = dataset.Where(x => x.delete_flag == false);
            if (dataset.Count() > 0)
            {
                // Distinct runs on names, so two active rows named "X" with codes 1 and 2 collapse
                // to a single entry whose sapCode is "X". The code column is never read here.
                itemClassArr = dataset.Select(x => x.axis_name).Distinct().Select(y => new itemClassVO()
                {
                    sapCode = y,
                    posName = y
                }).ToArray<itemClassVO>();
            }
            return itemClassArr;
        }

        /// <summary>
        /// get list class array by brand class
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        private itemClassVO[] getListBrand(RmsEntities dbContext)
        {
            itemClassVO[] itemClassArr = null;

            // Unlike the other hierarchy readers, this keeps the real brand_code and applies no
            // Distinct, so each active row gives one entry.
            IQueryable<brand_tbl> dataset = dbContext.brand_tbl;

            dataset = dataset.Where(x => x.delete_flag == false);
            if (dataset.Count() > 0)
            {
                itemClassArr = dataset.Select(x => new itemClassVO()
                {
                    sapCode = x.brand_code,
                    posName = x.brand_name
                }).ToArray<itemClassVO>();
            }
            return itemClassArr;
        }


        /// <summary>
        /// get list class array by franchise class
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        private itemClassVO[] getListFranchiseDistinct(RmsEntities dbContext)
        {
            itemClassVO[] itemClassArr = null;
            IQueryable<franchise_tbl> dataset = dbContext.franchise_tbl;
            dataset = dataset.Where(x => x.delete_flag == false);
            if (dataset.Count() > 0)
            {
                // As with axes, duplicate franchise names collapse and the name stands in for
                // sapCode. The result is null when no active franchise exists.
                itemClassArr = dataset.Select(x => x.franchise_name).Distinct().Select(y => new itemClassVO()
                {
                    sapCode = y,
                    posName = y
                }).ToArray<itemClassVO>();
            }
            return itemClassArr;
        }

        /// <summary>
        /// get list class array by function class
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        private itemClassVO[] getListFunctionDistinct(RmsEntities dbContext)
        {
            itemClassVO[] itemClassArr = null;
            IQueryable<function_tbl> dataset = dbContext.function_tbl;
            dataset = dataset.Where(x => x.delete_flag == false);
            if (dataset.Count() > 0)
            {
                // Function names are deduplicated and used as both sapCode and posName. The result
                // is null when none are active.
                itemClassArr = dataset.Select(x => x.function_name).Distinct().Select(y => new itemClassVO()
                {
                    sapCode = y,
                    posName = y
                }).ToArray<itemClassVO>();
            }
            return itemClassArr;
        }

        /// <summary>
        /// get list class array by category class
        /// </summary>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        private itemClassVO[] getListCategoryDistinct(RmsEntities dbContext)
        {
            itemClassVO[] itemClassArr = null;
            IQueryable<class_tbl> dataset = dbContext.class_tbl;
            dataset = dataset.Where(x => x.delete_flag == false);
            if (dataset.Count() > 0)
            {
                // Reads class_tbl for the "CATEGORY" class, using distinct class names as both
                // code and name.
                itemClassArr = dataset.Select(x => x.class_name).Distinct().Select(y => new itemClassVO()
                {
                    sapCode = y,
                    posName = y
                }).ToArray<itemClassVO>();
            }
            return itemClassArr;
        }

        /// <summary>
        /// save new config for key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void IMasterLocalService.AddConfig(string key, string value)
        {
            // This is an explicit interface implementation, so it can only be called through an
            // IMasterLocalService reference. It inserts without checking for an existing key;
            // unless the database rejects the duplicate, a second row with the same key makes
            // LoadConfig throw.
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var configRows = dbContext.config_tbl;

                var configRow = new config_tbl();

                configRow.config_key = key;
                configRow.config_value = value;
                // New rows added here start with sync_config_flag false, whereas SaveConfig's
                // default creates them with true.
                configRow.sync_config_flag = false;
                configRow.allow_change_sync_config_flag = true;
                configRow.update_date = System.DateTime.Now;
                configRows.Add(configRow);

                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// update config for key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void IMasterLocalService.UpdateConfig(string key, string value)
        {
            // A null, empty or whitespace key is ignored. A key that is not stored is also a
            // no-op, because unlike SaveConfig this never inserts.
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var configRows = dbContext.config_tbl.Where(t => t.config_key == key);
                if (configRows != null && configRows.Count() > 0)
                {
                    // Only the value and update_date change; both sync flags are left as they are.
                    // A null value is written as given.
                    var configRow = configRows.FirstOrDefault();
                    configRow.config_value = value;
                    configRow.update_date = System.DateTime.Now;
                    dbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// generate ID
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="dbCode"></param>
        /// <param name="codeLength"></param>
        /// <returns></returns>
        public string GenerateID(string prefix, string dbCode, int codeLength)
        {
            // Worked example: prefix "PO", dbCode "01" and codeLength 10 give "PO01" and the
            // format "D6". If the highest-id row for "PO" holds "000041", the result is
            // "PO01000042"; if there are no rows, it is "PO01000001".
            string idFormat = prefix + dbCode;

            // When prefix plus dbCode already fills codeLength, that text is returned as is. No
            // sequence row is read or written, and the file is untouched.
            if (idFormat.Length >= codeLength)
            {
                return idFormat;
            }

            // The D format pads with zeros to the remaining width but never truncates. With D2,
            // the value 123 prints as "123", so the ID comes out longer than codeLength.
            string updateIdFormat = string.Format("D{0}", codeLength - idFormat.Length);
            using (var dbContext = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Database work done inside the scope is committed only if Complete is reached. A
                // throw from parsing or from the file read or write disposes the scope without
                // Complete, so the new sequence row is not committed.
                using (TransactionScope transactionScope = new TransactionScope())
                {
                    var sequenceRows = dbContext.sequence_tbl;
                    if (sequenceRows != null)
                    {
                        // The lookup is keyed on prefix only, so every dbCode sharing a prefix
                        // draws from one counter. The row is chosen by highest id, not by highest
                        // code_value.
                        var filteredCodeRows = sequenceRows.Where(s => s.prefix == prefix).OrderByDescending(s => s.id);
                        int actualSequenceValue = 1;
                        sequence_tbl nextSequenceRow = null;
                        if (filteredCodeRows != null)
                        {
                            if (filteredCodeRows.Count() == 0)
                            {
                                idFormat += actualSequenceValue.ToString(updateIdFormat);
                            }
                            else
                            {
                                nextSequenceRow = filteredCodeRows.First();
                                // On success the stored value is parsed and incremented. When
                                // there are no rows, actualSequenceValue keeps its initial 1.
                                if (int.TryParse(nextSequenceRow.code_value, out actualSequenceValue))
                                {
                                    actualSequenceValue += 1;
                                    idFormat += actualSequenceValue.ToString(updateIdFormat);
                                }
                                else
                                {
                                    // A stored value that is not an integer stops generation for
                                    // this prefix until a numeric row with a higher id exists.
                                    throw new InvalidOperationException(string.Format("Sequence value for prefix {0} is not numeric.", prefix));
                                }
                            }

                            // The stored code_value uses the same padding as the ID suffix, for
                            // example "000042", so the next call parses it back to 42.
                            string newSequenceValue = actualSequenceValue.ToString(updateIdFormat);

                            nextSequenceRow = new sequence_tbl();
                            nextSequenceRow.code_value = newSequenceValue;
                            nextSequenceRow.prefix = prefix;

                            sequenceRows.Add(nextSequenceRow);

                            dbContext.SaveChanges();

                            // Sequence.briviren must already exist in the executing assembly's
                            // directory and hold a JSON object. A missing file throws, and the row
                            // inserted above is not committed.
                            var sequenceFilePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "/Sequence.briviren";

                            dynamic currentSequences = JsonConvert.DeserializeObject(File.ReadAllText(sequenceFilePath));

                            // Adds or overwrites the entry for this prefix with the padded value
                            // and leaves other prefixes as they were.
                            currentSequences[prefix] = newSequenceValue;

                            string output = JsonConvert.SerializeObject(currentSequences, Formatting.Indented);

                            // Rewrites the whole file with indented formatting. The file write
                            // itself is not undone by the transaction scope.
                            File.WriteAllText(sequenceFilePath, output);
                        }
                    }

                    transactionScope.Complete();
                }
            }

            return idFormat;
        }

        /// <summary>
        /// advance search membership 
        /// </summary>
        /// <returns></returns>
        public List<membershipVO> SearchMembership()
        {
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var resultList = new List<membershipVO>();
                var dataset = rmsEntities.membership_tbl;
                try
                {
                    // Returns every membership row with no delete filter. On failure the message
                    // is logged, and the empty list created above is returned.
                    resultList = dataset.Select(m => new membershipVO()
                    {
                        membershipCode = m.membership_code,
                        membershipName = m.membership_name,
                        storeCodes = m.store_codes
                    }).ToList<membershipVO>();
                }
                catch (Exception ex)
                {
                    logWriter.Write("Searching membership : " + ex.Message);
                }

                return resultList;
            }
        }

        /// <summary>
        /// advance search membership level
        /// </summary>
        /// <param name="membershipCode"></param>
        /// <returns></returns>
        public List<membershipLevelVO> SearchMembershipLevel(string membershipCode)
        {
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var resultList = new List<membershipLevelVO>();
                var memberships = rmsEntities.membership_tbl;
                var membershipLevels = rmsEntities.membership_level_tbl;

                try
                {
                    // This is an inner join on membership_code, filtered to the given code and to
                    // levels that are not deleted. The membership's own delete state is not
                    // checked, and an unknown code gives an empty list.
                    resultList = memberships.Join(membershipLevels, m => m.membership_code, msl => msl.membership_code,
                        (m, msl) => new { m = m, msl = msl })
                        .Where(h => h.m.membership_code == membershipCode && h.msl.delete_flag == false)
                        .Select(h => new membershipLevelVO()
                        {
                            levelName = h.msl.level_name,
                            levelCode = h.msl.level_code,
                        }).ToList<membershipLevelVO>();
                }
                catch (Exception ex)
                {
                    logWriter.Write("Seaching membership level: " + ex.Message);
                }

                return resultList;
            }
        }

        /// <summary>
        /// get list code array by class code
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        public List<string> GetCodeProductHierarchyByClass(string categoryClass, string[] categoryName)
        {
            // Translates display names back into codes for one hierarchy class. Any class not
            // listed, unlike in GetProductHierarchyByClass, falls through to the empty list
            // created here.
            var categoryCodelist = new List<string>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                switch (categoryClass)
                {
                    case CATEGORY_BRAND_CLASS:
                        categoryCodelist = getListBrandCode(rmsEntities, categoryName);
                        break;
                    case CATEGORY_AXE_CLASS:
                        categoryCodelist = getListAxisCode(rmsEntities, categoryName);
                        break;
                    case CATEGORY_FRANCHISE_CLASS:
                        categoryCodelist = getListFranchiseCode(rmsEntities, categoryName);
                        break;
                    case CATEGORY_FUNCTION_CLASS:
                        categoryCodelist = getListFunctionCode(rmsEntities, categoryName);
                        break;
                    case CATEGORY_CATEGORY_CLASS:
                        categoryCodelist = getListCategoryCode(rmsEntities, categoryName);
                        break;
                }
            }
            return categoryCodelist;
        }

        /// <summary>
        /// get list code array by category class
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        private List<string> getListCategoryCode(RmsEntities dbContext, string[] categoryName)
        {
            // Returns class_name rather than a code column, matching getListCategoryDistinct,
            // which exposes class names as sapCode. The output is therefore the requested names
            // that exist as active classes.
            return dbContext.class_tbl.Where(x => x.delete_flag == false && categoryName.Contains(x.class_name)).Select(x => x.class_name).ToList();
        }

        /// <summary>
        /// get list class array by function class
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        private List<string> getListFunctionCode(RmsEntities dbContext, string[] categoryName)
        {
            // The name array becomes a SQL IN list. One name shared by several active functions
            // returns every matching function_code.
            return dbContext.function_tbl.Where(x => x.delete_flag == false && categoryName.Contains(x.function_name)).Select(x => x.function_code).ToList();
        }

        /// <summary>
        /// get list class array by franchise class
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        private List<string> getListFranchiseCode(RmsEntities dbContext, string[] categoryName)
        {
            // Matches franchise names and returns their codes, so one name can map to several
            // codes.
            return dbContext.franchise_tbl.Where(x => x.delete_flag == false && categoryName.Contains(x.franchise_name)).Select(x => x.franchise_code).ToList();
        }

        /// <summary>
        /// get list class array by axis class
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        private List<string> getListAxisCode(RmsEntities dbContext, string[] categoryName)
        {
            // Because GetProductHierarchyByClass lists axes by distinct name, one selected name
            // such as "X" can expand here to both codes 1 and 2.
            return dbContext.axis_tbl.Where(x => x.delete_flag == false && categoryName.Contains(x.axis_name)).Select(x => x.axis_code).ToList();
        }

        /// <summary>
        /// get list class array by brand class
        /// </summary>
        /// <param name="categoryClass"></param>
        /// <returns></returns>
        private List<string> getListBrandCode(RmsEntities dbContext, string[] categoryName)
        {
            // Brands are listed by code and name, so this maps each selected brand_name back to
            // its brand_code. Duplicate names return every matching code.
            return dbContext.brand_tbl.Where(x => x.delete_flag == false && categoryName.Contains(x.brand_name)).Select(x => x.brand_code).ToList();
        }

        /// <summary>
        /// get all country
        /// </summary>
        /// <returns></returns>
        public List<country_tbl> GetCountry()
        {
            var countries = new List<country_tbl>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // There is no delete filter for countries, unlike the province, district, ward and
                // street lookups.
                var result = rmsEntities.country_tbl.Select(c => c);

                if (result != null)
                {
                    // Sorts descending, so the highest sort_order comes first, whereas provinces
                    // sort ascending.
                    result = result.OrderByDescending(c => c.sort_order);
                    countries.AddRange(result.ToList());
                }
            }
            SQLConnectionManager.CloseSharedConnections();
            return countries;

        }

        /// <summary>
        /// Provinces of one country for the address pickers, deleted ones left out, ordered by
        /// sort_order and then by name. An unknown country gives an empty list.
        /// </summary>
        /// <param name="code">country code</param>
        /// <returns></returns>
        public List<province_tbl> GetProvinceByCountry(string code)
        {
            var provinces = new List<province_tbl>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                provinces.AddRange(rmsEntities.province_tbl
                    .Where(p => p.country_code == code && !p.delete_flag)
                    .OrderBy(p => p.sort_order)
                    .ThenBy(p => p.province_name)
                    .ToList());
            }
            SQLConnectionManager.CloseSharedConnections();
            return provinces;
        }

        /// <summary>
        /// Districts of one province, deleted ones left out, ordered by name.
        /// </summary>
        /// <param name="code">province code</param>
        /// <returns></returns>
        public List<district_tbl> GetDistrictByProvince(string code)
        {
            // Takes a province_code value, such as one from a row returned by
            // GetProvinceByCountry, and matches only that column.
            var districts = new List<district_tbl>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                districts.AddRange(rmsEntities.district_tbl
                    .Where(d => d.province_code == code && !d.delete_flag)
                    .OrderBy(d => d.district_name)
                    .ToList());
            }
            SQLConnectionManager.CloseSharedConnections();
            return districts;
        }

        /// <summary>
        /// Wards of one district, deleted ones left out, ordered by name.
        /// </summary>
        /// <param name="code">district code</param>
        /// <returns></returns>
        public List<ward_tbl> GetWardByDistrict(string code)
        {
            // Takes a district_code value and matches only that column. An unknown code gives an
            // empty list.
            var wards = new List<ward_tbl>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                wards.AddRange(rmsEntities.ward_tbl
                    .Where(w => w.district_code == code && !w.delete_flag)
                    .OrderBy(w => w.ward_name)
                    .ToList());
            }
            SQLConnectionManager.CloseSharedConnections();
            return wards;
        }

        /// <summary>
        /// Streets of one ward, deleted ones left out, ordered by name.
        /// </summary>
        /// <param name="code">ward code</param>
        /// <returns></returns>
        public List<street_tbl> GetStreetByWard(string code)
        {
            // Takes a ward_code value; this is the last step of the country, province, district,
            // ward, street chain.
            var streets = new List<street_tbl>();
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                streets.AddRange(rmsEntities.street_tbl
                    .Where(s => s.ward_code == code && !s.delete_flag)
                    .OrderBy(s => s.street_name)
                    .ToList());
            }
            SQLConnectionManager.CloseSharedConnections();
            return streets;
        }


        /// <summary>
        /// GetMaxSequenceByPrefix
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public string GetMaxSequenceByPrefix(string prefix)
        {
            string code = string.Empty;
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Uses the same selection as GenerateID, the row with the highest id for the
                // prefix. The result is the stored padded text, or an empty string when the prefix
                // has no rows.
                var result = rmsEntities.sequence_tbl.Where(s => s.prefix == prefix).OrderByDescending(s => s.id);

                if (result != null && result.Count() > 0)
                {
                    code = result.FirstOrDefault().code_value;
                }
            }
            SQLConnectionManager.CloseSharedConnections();

            return code;
        }


        /// <summary>
        /// AddSequenceCode
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public void AddSequence(string prefix, string value)
        {
            using (var rmsEntities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                // Inserts the value exactly as given, with no numeric check and no update to
                // Sequence.briviren. A non-numeric value on the highest-id row makes the next
                // GenerateID for that prefix throw.
                using (TransactionScope transactionScope = new TransactionScope())
                {
                    var dataset = rmsEntities.sequence_tbl;
                    var sequenceCode = new sequence_tbl();
                    sequenceCode.code_value = value;
                    sequenceCode.prefix = prefix;
                    dataset.Add(sequenceCode);
                    rmsEntities.SaveChanges();
                    transactionScope.Complete();
                }
            }
            SQLConnectionManager.CloseSharedConnections();
        }


        /// <summary>
        /// load the config value from the config table
        /// </summary>
        /// <param name="configKey"></param>
        /// <returns></returns>
        public List<String> GetArrayConfigByKey(String configKey)
        {
            // Unlike GetConfigArrayValueByKey, a missing or empty value gives an empty list, not
            // null.
            string config_value = "";
            List<String> valueList = new List<string>();
            // get config value
            LoadConfig().TryGetValue(configKey, out config_value);
            // TryGetValue leaves config_value null for a missing key, which is why null is checked
            // alongside the empty string.
            if (config_value != "" && config_value != null)
            {
                // Splits on commas without trimming, so "A,,B" yields three items including an
                // empty one.
                valueList = config_value.Split(',').ToList<String>();
            }
            return valueList;
        }

        #endregion
    }
}
