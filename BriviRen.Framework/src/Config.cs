/*
 * Holds one process-wide set of cached settings for a point-of-sale client and moves them between
 * a local key file, the database and in-memory objects. Terminal settings come from
 * ConfigFileUtils keys, store settings from the first db_server_tbl row, and POS settings from
 * config_tbl rows or, off the counter, from a shared head-office dictionary. Each section is built
 * lazily on first read and dropped by Reset. UpdateConfigInfo writes the other way: it saves
 * terminal keys, encrypts passwords with getAESValue, upserts terminal and db_server rows and
 * reports whether connection settings changed. Static helpers build SQL and Entity Framework
 * connections, read registry values and compose a machine identifier.
 */
using BriviRen.DBEntity;
using BriviRen.Framework.Configurable;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Data.SqlClient;
using System.Management;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.IO;

namespace BriviRen.Framework
{
    /// <summary>
    /// Only GetInstance can create an instance, because the constructor is private. The three
    /// cached sections live on that one instance, while the metadata workspace is static and shared
    /// with every EntityConnection built by GenerateConnectionInfo.
    /// </summary>
    public class Config
    {
        private static Config s_objInstance;

        public const string RegistryLocation = @"Software\BriviRen-RMS";
        /// <summary>
        /// Cached sections; null means not yet loaded, and the Terminal, Store and POS getters fill
        /// them on their next read. Reset and, for the store, UpdateConfigInfo set them back to
        /// null.
        /// </summary>
        private TerminalInfo m_cfgTerminal;
        private StoreInfo m_cfgStore;
        private POSInfoNew m_cfgPOS;
        /// <summary>
        /// Fallbacks that LoadConfigInfoFromLocal uses for the client type and database address
        /// when the clientType key is empty or absent from the key file.
        /// </summary>
        private String serverName;
        private ClientType clientMode;


        private Config()
        {
        }
        public static Config GetInstance
        {
            get
            {
                if (s_objInstance == null)
                {
                    // Created on first read and kept for the life of the process; the field is
                    // private and set nowhere else, so every caller shares the same cached
                    // sections.
                    s_objInstance = new Config();
                }
                return s_objInstance;
            }
        }
        public RmsEntities DBEntity
        {
            get
            {
                // Each read hands back whatever the common services provider currently exposes.
                // Most callers in this class wrap the result in a using block and dispose it when
                // their work is done.
                return CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;
            }
        }
        // Terminal configuration
        public ITerminalInfo Terminal
        {
            get
            {
                // The instance is cached before it is loaded, so if LoadConfigInfoFromLocal fails
                // partway the partly filled object stays cached, with constructor defaults for the
                // keys it did not reach. Its false result is ignored here, and nothing retries the
                // load until Reset clears the field.
                if (m_cfgTerminal == null)
                {
                    m_cfgTerminal = new TerminalInfo();
                    LoadConfigInfoFromLocal();
                }
                return m_cfgTerminal;
            }
        }

        /// <summary>
        /// Dropping all three sections makes the next read of each property reload it: Terminal
        /// from the key file, Store and POS from the database or the head-office dictionary. The
        /// static metadata workspace and the connection string held by SQLConnectionManager are
        /// left untouched, so existing database connections keep their old settings.
        /// </summary>
        public void Reset()
        {
            m_cfgTerminal = null;
            m_cfgPOS = null;
            m_cfgStore = null;
        }

        //// Store configuration
        public IStoreInfo Store
        {
            get
            {
                // Reading Terminal here loads the terminal section first, so the store is loaded
                // for the terminal's client type even when Terminal was never read before.
                if (m_cfgStore == null)
                {
                    m_cfgStore = new StoreInfo();
                    // The cast relies on Terminal returning the TerminalInfo its getter builds.
                    // LoadConfigInfoFromDB fills the store only for Counter terminals; for any
                    // other client type the cached store keeps the StoreInfo constructor defaults.
                    // The same call also overwrites the cached terminal's ServerUser and
                    // ServerPass from the db_server row.
                    LoadConfigInfoFromDB((TerminalInfo)Terminal, m_cfgStore, null);
                }
                return m_cfgStore;
            }
        }

        // POS configuration
        public IPOSInfo POS
        {
            get
            {
                if (m_cfgPOS == null)
                {
                    // Constructing POSInfoNew already reads Terminal and, for a Counter terminal,
                    // fills its map from config_tbl.
                    m_cfgPOS = new POSInfoNew();
                    if (Terminal.ClientType == ClientType.Counter)
                    {
                        // For Counter this reads config_tbl again through loadConfig and replaces
                        // the map the constructor built. m_cfgTerminal is non-null here because
                        // Terminal was read on the line above.
                        LoadConfigInfoFromDB(m_cfgTerminal, null, m_cfgPOS);
                    }
                    else
                    {
                        // Off the counter the map becomes the shared static head-office dictionary
                        // when that has entries, so any later write through a POS setter changes
                        // the shared dictionary as well.
                        LoadConfigForHeadOffice(m_cfgPOS);
                    }
                }
                return m_cfgPOS;
            }
        }
        /// <summary>
        /// Replaces the contents of the cached POS map rather than the map itself, so code holding
        /// that dictionary sees the new values. POS must have been read first; while m_cfgPOS is
        /// null the access throws and the catch only logs it. A null argument leaves the map
        /// untouched. If the map is the head-office dictionary, that shared dictionary is rewritten
        /// too, and passing the cached map itself leaves it empty because Clear runs before the
        /// copy loop.
        /// </summary>
        public void UpDatePOSInfo(Dictionary<string, string> dicConfigs)
        {
            try
            {
                if (dicConfigs != null)
                {
                    if (m_cfgPOS._mapConfigs == null)
                    {
                        m_cfgPOS._mapConfigs = new Dictionary<string, string>();
                    }

                    m_cfgPOS._mapConfigs.Clear();
                    foreach (var item in dicConfigs)
                    {
                        m_cfgPOS._mapConfigs.Add(item.Key, item.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in UpDatePOSInfo {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }
        /// <summary>
        /// Returns false only when saving the db_server row fails; every other return is true,
        /// while exceptions from the key writes or the terminal-row block leave the method.
        /// bNeedRestart becomes true only when a saved terminal differs from the previously cached
        /// one in connection fields. objPOS is never written; its only effect is keeping the store
        /// block from being skipped when objStore is null.
        /// </summary>
        public bool UpdateConfigInfo(ITerminalInfo objTerminal, IStoreInfo objStore, IPOSInfo objPOS, bool bSave, out bool bNeedRestart, bool IsFirstTime)
        {
            bNeedRestart = false;

            // Update connection info
            if (objTerminal != null)
            {
                // Keys are written to the local key file that LoadConfigInfoFromLocal reads back.
                // The client type is stored as its integer value so the loader can restore it with
                // int.Parse and a cast.
                if (bSave)
                {
                    ConfigFileUtils.WriteKey("clientType", ((int)objTerminal.ClientType).ToString());
                    ConfigFileUtils.WriteKey("language", objTerminal.Language);
                    ConfigFileUtils.WriteKey("serverURL", objTerminal.ServerURL);
                    ConfigFileUtils.WriteKey("reportURL", objTerminal.ServerReportURL);
                    ConfigFileUtils.WriteKey("division", objTerminal.Division);
                    ConfigFileUtils.WriteKey("bankURL", objTerminal.BankURL);
                    ConfigFileUtils.WriteKey("databaseIP", objTerminal.DatabaseIP);
                    ConfigFileUtils.WriteKey("databaseName", objTerminal.DatabaseName);
                    ConfigFileUtils.WriteKey("databaseUser", objTerminal.DatabaseUser);
                    // Both passwords are stored encrypted; LoadConfigInfoFromLocal decrypts
                    // databasePass with the same getAESValue parameters when it reads the file.
                    ConfigFileUtils.WriteKey("databasePass", getAESValue(objTerminal.DatabasePass, true));
                    ConfigFileUtils.WriteKey("urlReport", objTerminal.URLReport);
                    ConfigFileUtils.WriteKey("serverUser", objTerminal.ServerUser);
                    ConfigFileUtils.WriteKey("serverPass", getAESValue(objTerminal.ServerPass, true));
                    ConfigFileUtils.WriteKey("terminalID", objTerminal.ID);
                    ConfigFileUtils.WriteKey("emailSmsCampaignURL", objTerminal.EmailSmsCampaign);
                    // update entity
                    if (IsFirstTime)
                        Config.GetInstance.Reset();
                    // Database rows are touched only for a Counter terminal with a non-blank ID.
                    // Because a first-time save cleared every cached section just above, this is
                    // also where the terminal section starts empty. Emptying the three tables
                    // first means the db_server row is recreated by the store block below.
                    if (!String.IsNullOrWhiteSpace(objTerminal.ID) && ClientType.Counter == objTerminal.ClientType)
                    {
                        TransactionOptions txOpt = new TransactionOptions();
                        txOpt.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                        using (RmsEntities entities = this.DBEntity)
                        {
                            if (IsFirstTime)
                            {
                                // Each delete runs as its own raw command in this order and
                                // outside any shared transaction, so a failure midway leaves the
                                // earlier tables already emptied. An exception here is not caught
                                // in this method and propagates to the caller.
                                string strSql = "DELETE FROM db_server_tbl;";
                                entities.Database.ExecuteSqlCommand(strSql);
                                entities.SaveChanges();

                                strSql = "DELETE FROM sequence_tbl;";
                                entities.Database.ExecuteSqlCommand(strSql);
                                entities.SaveChanges();

                                strSql = "DELETE FROM onetime_customer_tbl;";
                                entities.Database.ExecuteSqlCommand(strSql);
                                entities.SaveChanges();
                            }
                            // terminal_tbl is looked up by code. On a match the same code is
                            // assigned back, which gives the context nothing to update, so an
                            // existing row keeps its other columns as they were.
                            var terminal = entities.terminal_tbl
                                .Where(t => t.terminal_code == objTerminal.ID)
                                .FirstOrDefault();

                            if (terminal != null)
                            {
                                terminal.terminal_code = objTerminal.ID;
                                entities.SaveChanges();
                            }
                            else
                            {
                                // The insert reads objStore: its DBCode and ID become the new
                                // row's db_code and store_code, so a caller saving a new Counter
                                // terminal must pass a store. pos_id takes the terminal's
                                // ServerUser.
                                using (TransactionScope tx = new TransactionScope())
                                {
                                    var newTerminal = new terminal_tbl();
                                    newTerminal.terminal_code = objTerminal.ID;
                                    newTerminal.pos_id = objTerminal.ServerUser;
                                    newTerminal.note = String.Empty;
                                    newTerminal.create_date = DateTime.Now;
                                    newTerminal.db_code = objStore.DBCode;
                                    newTerminal.store_code = objStore.ID;
                                    entities.terminal_tbl.Add(newTerminal);
                                    entities.SaveChanges();
                                    tx.Complete();
                                }
                            }
                        }
                    }

                    // Compares against the cached terminal before CopyFrom below overwrites it;
                    // swapping these steps would hide every change. Division and the two server
                    // URLs are compared ignoring case, the database fields and URLReport with
                    // case. On a first-time save, or when Terminal was never read, m_cfgTerminal
                    // is null and bNeedRestart stays false. Language, ID, BankURL, ServerUser and
                    // ServerPass changes never request a restart.
                    if (m_cfgTerminal != null)
                    {
                        if (String.Compare(m_cfgTerminal.Division, objTerminal.Division, true) != 0 || String.Compare(m_cfgTerminal.ServerURL, objTerminal.ServerURL, true) != 0
                            || String.Compare(m_cfgTerminal.ServerReportURL, objTerminal.ServerReportURL, true) != 0 || String.Compare(m_cfgTerminal.DatabaseIP, objTerminal.DatabaseIP) != 0
                            || String.Compare(m_cfgTerminal.DatabaseName, objTerminal.DatabaseName) != 0 || String.Compare(m_cfgTerminal.DatabaseUser, objTerminal.DatabaseUser) != 0
                            || String.Compare(m_cfgTerminal.DatabasePass, objTerminal.DatabasePass) != 0 || String.Compare(m_cfgTerminal.URLReport, objTerminal.URLReport) != 0)
                        {
                            bNeedRestart = true;
                        }
                    }

                    // Sync internal database
                    if (ClientType.Counter == objTerminal.ClientType)
                    {
                        // A Counter terminal also gets its connection and server settings saved to
                        // the path given by ConfigSync.GetConfigFilePath. The passwords go in as
                        // held by the terminal object, whereas the key-file writes above encrypt
                        // them first.
                        ConfigSync objSyncConfig = new ConfigSync();
                        objSyncConfig.databaseIP = objTerminal.DatabaseIP;
                        objSyncConfig.databaseName = objTerminal.DatabaseName;
                        objSyncConfig.databaseUser = objTerminal.DatabaseUser;
                        objSyncConfig.databasePass = objTerminal.DatabasePass;
                        objSyncConfig.serverURL = objTerminal.ServerURL;
                        objSyncConfig.serverReportURL = objTerminal.ServerReportURL;
                        objSyncConfig.division = objTerminal.Division;
                        objSyncConfig.serverUser = objTerminal.ServerUser;
                        objSyncConfig.serverPass = objTerminal.ServerPass;

                        objSyncConfig.Save(ConfigSync.GetConfigFilePath());
                    };
                }

                // The cached terminal takes the new values whether or not bSave is set, so even an
                // unsaved call changes what Terminal returns until the next Reset.
                if (m_cfgTerminal != null)
                {
                    m_cfgTerminal.CopyFrom(objTerminal);
                }
            }

            // Check connection to database
            if (objStore == null && objPOS == null)
            {
                // When only terminal settings are given the method stops here: the cached store is
                // kept and no db_server row is read or written.
                return true;
            }

            // Update store info
            if (bSave)
            {
                // && binds tighter than ||, so the block runs when the store has a non-null ID, or
                // when a Counter terminal has a non-null ID even without a store. With bSave false
                // nothing is written, yet the cached store is still dropped at the end.
                if (objStore != null && objStore.ID != null || (objTerminal != null && objTerminal.ID != null && ClientType.Counter == objTerminal.ClientType))
                {
                    try
                    {
                        TransactionOptions txOpt = new TransactionOptions();
                        txOpt.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;

                        // db_server_tbl is treated as a single-row table: the first row is
                        // updated, or a new one is added when the table is empty, as it is right
                        // after a first-time save.
                        RmsEntities entities = this.DBEntity;
                        IQueryable<db_server_tbl> queryDBServer = entities.db_server_tbl.Select(o => o);
                        db_server_tbl objDBServer = null;
                        // Count and First run as two separate queries. An existing row takes the
                        // store's DBCode only when a store is given; otherwise its db_code is left
                        // as it was.
                        if (queryDBServer.Count() > 0)
                        {
                            objDBServer = queryDBServer.First();
                            if (objStore != null)
                            {
                                objDBServer.db_code = objStore.DBCode;
                            }
                        }
                        else
                        {
                            using (TransactionScope tx = new TransactionScope())
                            {
                                // A new row is marked as the main database and gets the store's
                                // DBCode, or an empty string when there is no store or its DBCode
                                // is null. Adding it only registers it with the context; it
                                // reaches the database through the SaveChanges further down.
                                objDBServer = new db_server_tbl();
                                entities.db_server_tbl.Add(objDBServer);
                                tx.Complete();
                            }
                            objDBServer.main_database_flag = true;
                            if (objStore != null && objStore.DBCode != null)
                                objDBServer.db_code = objStore.DBCode;
                            else
                                objDBServer.db_code = string.Empty;
                        }
                        // Store columns are copied only when a store is supplied, so a
                        // terminal-only save keeps the row's existing store details, or leaves
                        // them unset on a newly added row.
                        if (objStore != null)
                        {
                            objDBServer.store_code = objStore.ID;
                            objDBServer.store_name = objStore.Name;
                            objDBServer.store_address = objStore.Address;
                            objDBServer.store_description = objStore.Description;
                            objDBServer.store_tel = objStore.Phone;
                            objDBServer.store_fax = objStore.Fax;
                            objDBServer.store_www = objStore.Website;
                            objDBServer.image_location = objStore.ImagePath;
                            objDBServer.barcode_app_path = objStore.BarcodeAppPath;
                            objDBServer.barcode_input_location = objStore.BarcodeInput;
                            objDBServer.barcode_output_location = objStore.BarcodeOutput;
                            objDBServer.master_note = objStore.MasterNote;
                        }

                        // Update POS info
                        if (objTerminal != null && ClientType.Counter == objTerminal.ClientType)
                        {
                            // For a Counter terminal the row records its server URL and
                            // credentials; LoadConfigInfoFromDB later copies these back into the
                            // terminal's ServerUser and ServerPass.
                            objDBServer.website_url = objTerminal.ServerURL;
                            objDBServer.website_password = objTerminal.ServerPass;
                            objDBServer.website_user_name = objTerminal.ServerUser;
                        }

                        objDBServer.update_date = DateTime.Now;

                        // All pending changes of this context, the added row and every column
                        // assignment above, are saved together inside one TransactionScope.
                        using (TransactionScope tx = new TransactionScope())
                        {
                            entities.SaveChanges();
                            tx.Complete();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the read, add or save is passed to the Data Access Policy
                        // handler, and if that returns the method reports false; the cached store
                        // is then kept rather than dropped.
                        ExceptionPolicy.HandleException(ex, "Data Access Policy");
                        return false;
                    }
                }
            }

            if (m_cfgStore != null)
            {
                // Dropping the cached store makes the next Store read load the updated row; the
                // cached POS section is not dropped and keeps its map.
                m_cfgStore = null;
            }
            return true;
        }

        /// <summary>
        /// Overload that writes only the reportURL key. The cached terminal's ServerReportURL is
        /// not changed, so Terminal shows the new value only after Reset and a fresh read. Failures
        /// are logged and then passed to the Security Policy handler.
        /// </summary>
        public void UpdateConfigInfo(string ReportUrl)
        {
            try
            {
                ConfigFileUtils.WriteKey("reportURL", ReportUrl);
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An Exception on UpdateConfigInfo write Configkey ReportUrl to xml {0}\n{1}", ex.Message, ex.StackTrace), "General");
                ExceptionPolicy.HandleException(ex, "Security Policy");
            }
        }
        /// <summary>
        /// Fills m_cfgTerminal, which the caller must have created, from the local key file,
        /// passing each field's current value, starting as the constructor default, as the fallback
        /// argument. Returns false after logging if any read or parse throws; keys read before the
        /// failure stay applied and later ones keep their earlier values.
        /// </summary>
        protected bool LoadConfigInfoFromLocal()
        {
            try
            {
                string sValue;
                string clientType = ConfigFileUtils.ReadKey("clientType", "");
                // A present clientType key must hold an integer: int.Parse throws on any other
                // text, which ends the load through the catch. When the key is empty or missing,
                // the clientMode and serverName fields supply the client type and database address
                // instead.
                if (!String.IsNullOrEmpty(clientType))
                {
                    m_cfgTerminal.ClientType = (ClientType)int.Parse(clientType);
                    m_cfgTerminal.DatabaseIP = ConfigFileUtils.ReadKey("databaseIP", m_cfgTerminal.DatabaseIP);

                }
                else
                {
                    m_cfgTerminal.ClientType = this.clientMode;
                    m_cfgTerminal.DatabaseIP = this.serverName;
                }
                // Read Terminal ID.
                m_cfgTerminal.ID = ConfigFileUtils.ReadKey("terminalID", m_cfgTerminal.ID);

                // Read language
                m_cfgTerminal.Language = ConfigFileUtils.ReadKey("language", m_cfgTerminal.Language);

                // Read database connection
                m_cfgTerminal.ServerURL = ConfigFileUtils.ReadKey("serverURL", m_cfgTerminal.ServerURL);
                m_cfgTerminal.BankURL = ConfigFileUtils.ReadKey("bankURL", m_cfgTerminal.BankURL);
                // This read repeats the one in the clientType branch and decides the final
                // DatabaseIP whenever the key exists.
                m_cfgTerminal.DatabaseIP = ConfigFileUtils.ReadKey("databaseIP", m_cfgTerminal.DatabaseIP);
                m_cfgTerminal.DatabaseName = ConfigFileUtils.ReadKey("databaseName", m_cfgTerminal.DatabaseName);
                m_cfgTerminal.DatabaseUser = ConfigFileUtils.ReadKey("databaseUser", m_cfgTerminal.DatabaseUser);
                m_cfgTerminal.Division = ConfigFileUtils.ReadKey("division", m_cfgTerminal.Division);
                m_cfgTerminal.URLReport = ConfigFileUtils.ReadKey("urlReport", m_cfgTerminal.URLReport);
                m_cfgTerminal.EmailSmsCampaign = ConfigFileUtils.ReadKey("emailSmsCampaignURL", m_cfgTerminal.EmailSmsCampaign);
                m_cfgTerminal.ServerReportURL = ConfigFileUtils.ReadKey("reportURL", m_cfgTerminal.ServerReportURL);

                // Null is passed as the fallback so a missing key leaves the constructor's
                // password in place instead of decrypting something absent. ServerPass is not read
                // from the file; for Counter terminals LoadConfigInfoFromDB fills it from the
                // database.
                sValue = ConfigFileUtils.ReadKey("databasePass", null);
                if (sValue != null)
                {
                    m_cfgTerminal.DatabasePass = getAESValue(sValue, false);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An Exception in LoadConfigInfoFromLocal :{0}\n{1}", ex.Message, ex.StackTrace), "General");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Points the given POS object at the static head-office dictionary rather than copying it,
        /// so later SetConfigsInHeadOffice calls show up in it. With a null object or an empty
        /// dictionary the object's existing map is kept.
        /// </summary>
        public void LoadConfigForHeadOffice(POSInfoNew cfgPOS)
        {
            try
            {
                if (cfgPOS != null && POSInfoNew._mapConfigsForHeadOffice.Count > 0)
                {
                    cfgPOS._mapConfigs = POSInfoNew._mapConfigsForHeadOffice;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An Exception in LoadConfigForHeadOffice {0}\n {1}", ex.Message, ex.StackTrace), "General");
            }
        }
        /// <summary>
        /// load thong tin cua table config_tbl
        /// </summary>
        /// <param name="cfgTerminal">thong tin ve mqy khach su dung</param>
        /// <param name="cfgStore">thong tin cua cua hang</param>
        /// <param name="cfgPOS">thong tin cua may khach</param>
        /// <returns></returns>
        public static bool LoadConfigInfoFromDB(TerminalInfo cfgTerminal, StoreInfo cfgStore, POSInfoNew cfgPOS)
        {
            // Does work only for Counter terminals; for any other client type it returns true
            // without touching its arguments. cfgTerminal must be non-null because its ClientType
            // is read first, and a null one throws into the outer catch. Failures while reading
            // db_server_tbl return false, while failures elsewhere, such as in loadConfig, are
            // logged and still return true.
            try
            {
                Dictionary<string, string> dicConfigs = null;
                if (cfgTerminal.ClientType == ClientType.Counter)
                {
                    // Load all configs
                    dicConfigs = Config.loadConfig();

                    using (RmsEntities entities = Config.GetInstance.DBEntity)
                    {
                        // Store POS config
                        if (cfgPOS != null)
                        {
                            // The POS object takes the very dictionary loadConfig built, so later
                            // edits through its setters change that dictionary.
                            cfgPOS.MapConfigs = dicConfigs;
                        }

                        // Load store config
                        if (cfgStore != null || (cfgTerminal != null && ClientType.Counter == cfgTerminal.ClientType))
                        {
                            try
                            {
                                // Only the first db_server row is read, matching the single row
                                // UpdateConfigInfo maintains. With an empty table neither the
                                // store nor the terminal is changed and the method returns true.
                                IQueryable<db_server_tbl> query = entities.db_server_tbl.Select(o => o);
                                if (query.Count() > 0)
                                {
                                    db_server_tbl objDBServer = query.First();
                                    // Reload re-reads the row from the database, so values changed
                                    // elsewhere since this context first tracked it replace any
                                    // copy the context already holds.
                                    entities.Entry(objDBServer).Reload();
                                    if (cfgStore != null)
                                    {
                                        cfgStore.DBCode = objDBServer.db_code;
                                        cfgStore.ID = objDBServer.store_code;
                                        //Get Brand Code;
                                        var tmpBrand = entities.inventory_tbl.Where(iv => iv.counter_code == cfgStore.ID).Select(iv => iv.brand_code);
                                        // BrandCode comes from the first inventory row whose
                                        // counter_code equals the store code; with no such rows
                                        // BrandCode keeps its previous value. Count and
                                        // FirstOrDefault each run their own query.
                                        if (tmpBrand != null && tmpBrand.Count() > 0)
                                        {
                                            cfgStore.BrandCode = tmpBrand.FirstOrDefault();
                                        }
                                        cfgStore.Name = objDBServer.store_name;
                                        cfgStore.Address = objDBServer.store_address;
                                        cfgStore.Description = objDBServer.store_description;
                                        cfgStore.Phone = objDBServer.store_tel;
                                        cfgStore.Fax = objDBServer.store_fax;
                                        cfgStore.Website = objDBServer.store_www;
                                        cfgStore.ImagePath = objDBServer.image_location;
                                        cfgStore.BarcodeAppPath = objDBServer.barcode_app_path;
                                        cfgStore.BarcodeInput = objDBServer.barcode_input_location;
                                        cfgStore.BarcodeOutput = objDBServer.barcode_output_location;
                                        cfgStore.MasterNote = objDBServer.master_note;

                                        // A missing CustomerPrefix key makes TryGetValue set the
                                        // out value to null, so CustomerPrefix becomes null rather
                                        // than keeping an older value.
                                        string customerPrefix;
                                        dicConfigs.TryGetValue("CustomerPrefix", out customerPrefix);
                                        cfgStore.CustomerPrefix = customerPrefix;
                                    }
                                    SQLConnectionManager.CloseSharedConnections();
                                    if (cfgTerminal != null)
                                    {
                                        // These overwrite the terminal's server credentials with
                                        // the values UpdateConfigInfo stored in the row for
                                        // Counter terminals.
                                        cfgTerminal.ServerUser = objDBServer.website_user_name;
                                        cfgTerminal.ServerPass = objDBServer.website_password;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An Exception in LoadConfigInfoFromDB {0}\n {1}", ex.Message, ex.StackTrace), "General");
            }
            return true;
        }
        /// <summary>
        /// Reads every config_tbl row into a new dictionary keyed by config_key. A repeated key or
        /// a null key makes Add throw, and the exception leaves this method; LoadConfigInfoFromDB
        /// catches and logs it.
        /// </summary>
        protected static Dictionary<string, string> loadConfig()
        {
            Dictionary<string, string> dicConfigs = new Dictionary<string, string>();
            using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                foreach (config_tbl config in entities.config_tbl.Select(c => c))
                {
                    dicConfigs.Add(config.config_key, config.config_value);
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            return dicConfigs;
        }
        public void SetPOSInfo(Dictionary<string, string> pDicConfig)
        {
        }
        /// <summary>
        /// Encrypts when bEncrypt is true and decrypts otherwise, with identical arguments in both
        /// branches. Any change to those arguments must be made in both, or values already saved in
        /// the key file can no longer be read back.
        /// </summary>
        public static string getAESValue(string strValue, bool bEncrypt)
        {
            string sValue;
            if (bEncrypt)
            {
                sValue = AES.Encrypt(strValue, "<aes-passphrase>", "<aes-salt>", "SHA1", 2, "<aes-iv-16chars>", 256);
            }
            else
            {
                sValue = AES.Decrypt(strValue, "<aes-passphrase>", "<aes-salt>", "SHA1", 2, "<aes-iv-16chars>", 256);
            }
            return sValue;
        }
        /// <summary>
        /// Returns the value only when it is stored as a DWORD; a value of another kind, such as a
        /// string holding a number, yields nDefault. A missing value makes GetValueKind throw,
        /// which goes to the Data Access Policy handler before nDefault is returned. key must be
        /// non-null, since the first GetValue call sits outside the try.
        /// </summary>
        public static int getRegDWord(RegistryKey key, string strName, int nDefault)
        {
            object objValue = key.GetValue(strName, nDefault);
            try
            {
                if (key.GetValueKind(strName) == RegistryValueKind.DWord)
                {
                    return (int)objValue;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }
            return nDefault;
        }

        /// <summary>
        /// Returns the stored text only for String or ExpandString values; a null key, a missing
        /// value or any other kind, such as a DWORD, returns strDefault. An ExpandString comes back
        /// as GetValue gives it by default, with environment variables expanded.
        /// </summary>
        public static string getRegString(RegistryKey key, string strName, string strDefault)
        {
            try
            {
                if (key != null)
                {
                    object objValue = key.GetValue(strName, strDefault);
                    if (key.GetValue(strName) != null)
                    {
                        RegistryValueKind valueKind = key.GetValueKind(strName);
                        if (valueKind == RegistryValueKind.String ||
                            valueKind == RegistryValueKind.ExpandString)
                        {
                            return (string)objValue;
                        }
                    }
                }
            }
            catch (Exception ep)
            {
                Logger.Write(String.Format("An Exception in public static string getRegString(RegistryKey key, string strName, string strDefault) {0}\n{1}", ep.Message, ep.StackTrace), "General");
            }
            return strDefault;
        }
        /// <summary>
        /// Reports a first start when ConfigFileUtils.CheckAllKeyExits returns false for these six
        /// keys. All six are among the keys UpdateConfigInfo writes whenever it saves a terminal
        /// with bSave set.
        /// </summary>
        public static bool IsFirstStart()
        {
            bool bResult;
            List<string> arrKeys = new List<string>() { "clientType", "serverURL", "databaseIP", "databaseName", "urlReport", "reportURL" };
            bResult = !ConfigFileUtils.CheckAllKeyExits(arrKeys);
            return bResult;
        }
        /// <summary>
        /// The first call, while SQLConnectionManager.ConnectionString is null, builds the provider
        /// string from cfgTerminal and loads the model metadata into the static metadata property.
        /// Later calls ignore cfgTerminal and reuse both, so changed database settings take no
        /// effect here until that connection string is cleared; UpdateConfigInfo signals such
        /// changes through bNeedRestart.
        /// </summary>
        public static EntityConnection GenerateConnectionInfo(ITerminalInfo cfgTerminal)
        {
            if (SQLConnectionManager.ConnectionString == null)
            {
                EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();

                entityBuilder.ProviderConnectionString = Config.GenerateConnectionString(cfgTerminal);

                // Set the Metadata location.
                entityBuilder.Metadata = "res://*/RmsModel.csdl|res://*/RmsModel.ssdl|res://*/RmsModel.msl";
                entityBuilder.Provider = "System.Data.SqlClient";

                // A separate EntityConnection is built here only to obtain its metadata workspace.
                // If loading it throws, ConnectionString is still null, so the next call tries the
                // whole setup again.
                metadata = new EntityConnection(entityBuilder.ToString()).GetMetadataWorkspace();
                SQLConnectionManager.ConnectionString = entityBuilder.ProviderConnectionString;
            }
            System.Data.Common.DbConnection dbConnection = SQLConnectionManager.Connection;
            // Passing false means this EntityConnection does not own the shared DbConnection, so
            // disposing it leaves that connection alive for other callers.
            EntityConnection con = new EntityConnection(metadata, dbConnection, false);

            return con;
        }
        /// <summary>
        /// Returns true for exactly twenty config_tbl keys, matched with ordinal, case-sensitive
        /// Equals; for example "Sync_config_flag" or "cleanup_after_closing_flag" returns false. A
        /// null key throws on the first Equals, which is logged and then false is returned.
        /// </summary>
        public static bool CheckConfigKeyIsMappingWithUI(string pConfigKey)
        {
            bool bResult = false;
            try
            {
                if (pConfigKey.Equals("sync_config_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("sell_not_exist_item_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("sell_negative_qty_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("overwrite_on_discount_bill_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("overwrite_on_change_price_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("overwrite_on_discount_item_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("overwrite_on_return_item_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("prompt_salesman_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("prompt_print_receipt_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("prompt_customer_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("prompt_close_screen_flag"))
                {
                    return true;
                }

                // CRM configs
                if (pConfigKey.Equals("show_crm_points_bill_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("merge_bill_item_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("auto_relogin_flag"))
                {
                    return true;
                }
                if (pConfigKey.Equals("CRM_feedback_expired_delay"))
                {
                    return true;
                }
                if (pConfigKey.Equals("PR_approve_expired_delay"))
                {
                    return true;
                }
                if (pConfigKey.Equals("printing_num_bill"))
                {
                    return true;
                }
                if (pConfigKey.Equals("printing_num_transfert_receipt"))
                {
                    return true;
                }
                if (pConfigKey.Equals("download_schedule_duration"))
                {
                    return true;
                }
                if (pConfigKey.Equals("export_customer_approval_password"))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in CheckConfigKeyIsMappingWithUI {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            return bResult;
        }
        /// <summary>
        /// ConnectTimeout is given in seconds: an unreachable server fails after ten seconds.
        /// Enlist lets connections join an ambient TransactionScope, and MARS allows several open
        /// readers at once.
        /// </summary>
        public static string GenerateConnectionString(ITerminalInfo cfgTerminal)
        {
            // DatabasePass must already be plain text, as LoadConfigInfoFromLocal leaves it after
            // decrypting. The builder quotes values containing separators such as semicolons, so a
            // password cannot split the resulting string.
            string connectionString = new SqlConnectionStringBuilder
            {
                DataSource = cfgTerminal.DatabaseIP,
                InitialCatalog = cfgTerminal.DatabaseName,
                ConnectTimeout = 10,
                Enlist = true,
                Password = cfgTerminal.DatabasePass,
                UserID = cfgTerminal.DatabaseUser,
                MultipleActiveResultSets = true
            }.ConnectionString;

            return connectionString;
        }
        /// <summary>
        /// Returns the composite identifier getUniqueID builds for drive C: the tail of the
        /// processor ID, the C: volume serial and the MAC address joined together.
        /// </summary>
        public static string GetProcessorID()
        {
            return getUniqueID("C");
        }
        /// <summary>
        /// An empty drive picks the root of the first ready drive; a root such as "C:\" loses its
        /// last two characters and becomes "C", the form getVolumeSerial expects. The result is the
        /// processor ID from index 13 on, then the volume serial, then the MAC; a processor ID
        /// shorter than 13 characters makes Substring throw.
        /// </summary>
        private static string getUniqueID(string drive)
        {
            string cs_serial;
            if (drive == "")
            {
                //First available drive by default
                foreach (DriveInfo thisDrive in DriveInfo.GetDrives())
                {
                    if (thisDrive.IsReady == true)
                    {
                        drive = thisDrive.RootDirectory.ToString();
                        break;
                    }

                }
            }

            if (drive.EndsWith(":\\")) drive = drive.Substring(0, drive.Length - 2);
            cs_serial = getVolumeSerial(drive);
            return getCPUID().Substring(13) + cs_serial + GetMACAddress();
        }
        /// <summary>
        /// Takes the MAC of the first IP-enabled adapter WMI reports and removes the colons, so
        /// "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF". With no IP-enabled adapter the result is an
        /// empty string. Every returned object is disposed, including those after the first match.
        /// </summary>
        public static string GetMACAddress()
        {
            ManagementClass newMc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = newMc.GetInstances();
            string mac = String.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (mac == String.Empty)
                    if ((bool)mo["IPEnabled"] == true) mac = mo["MacAddress"].ToString();
                mo.Dispose();
            }
            mac = mac.Replace(":", "");
            return (mac);
        }
        private static string getVolumeSerial(string drive)
        {
            // drive must be a bare letter, since it is wrapped as deviceid="C:" in the WMI object
            // path. Get loads the instance, and an unknown drive makes it throw out of this
            // method.
            ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + drive + @":""");
            disk.Get();

            string volumeSerial = disk["VolumeSerialNumber"].ToString();
            disk.Dispose();

            return volumeSerial;
        }
        /// <summary>
        /// Returns the processorID of the first processor WMI lists, or an empty string when none
        /// is listed; the loop breaks right after the first one.
        /// </summary>
        private static string getCPUID()
        {
            string strCPUID = String.Empty;
            ManagementClass mc = new ManagementClass("win32_processor");
            foreach (ManagementObject oReturn in mc.GetInstances())
            {
                if (strCPUID == String.Empty)
                {
                    strCPUID = oReturn.Properties["processorID"].Value.ToString();
                    break;
                }
            }

            return strCPUID;
        }
        /// <summary>
        /// Set by GenerateConnectionInfo on its first successful call and shared by every
        /// EntityConnection it creates afterwards.
        /// </summary>
        public static MetadataWorkspace metadata { get; set; }
        #region Define classes
        /// <summary>
        /// Plain holder of terminal, server and database settings, with helpers to compare and copy
        /// them between instances.
        /// </summary>
        public class TerminalInfo : ITerminalInfo
        {
            protected string m_Division;
            protected string m_Channel;
            protected ClientType m_iClientType;
            protected string m_strID;
            protected string m_strLanguage;
            protected string m_strServerURL;
            protected string m_strServerUser;
            protected string m_strServerPass;
            protected string m_strServerReportURL;
            protected string m_strBankURL;
            protected string m_strDatabaseIP;
            protected string m_strDatabaseName;
            protected string m_strDatabaseUser;
            protected string m_strDatabasePass;
            protected string m_strUrlReport;
            protected string m_emailsmsCampign;

            public TerminalInfo()
            {
                // These values stand whenever the key file lacks a key, because
                // LoadConfigInfoFromLocal reads each key with the current field as fallback.
                // URLReport and EmailSmsCampaign get no value here and start null.
                this.m_Division = "qTp";
                this.m_Channel = "R";
                this.m_iClientType = ClientType.Other;
                this.m_strID = String.Empty;
                this.m_strLanguage = "Việt Nam";
                this.m_strServerURL = "https://pos-server.example:8443/rms";
                this.m_strServerReportURL = "https://pos-server.example:8443/rms-report";
                this.m_strBankURL = "http://www.vietcombank.com.vn/ExchangeRates/ExrateXML.aspx";
                this.m_strDatabaseIP = ".";
                this.m_strDatabaseName = "briviren_rms_valvoria";
                this.m_strDatabaseUser = "<database-user>";
                this.m_strDatabasePass = "<database-password>";
                this.m_strServerUser = "admin";
                this.m_strServerPass = "<server-password>";
            }
            /// <summary>
            /// Copy constructor; fields CopyFrom does not set keep their type defaults, so
            /// EmailSmsCampaign stays null.
            /// </summary>
            public TerminalInfo(ITerminalInfo obj)
            {
                this.CopyFrom(obj);
            }

            public ClientType ClientType
            {
                get { return m_iClientType; }
                set { m_iClientType = value; }
            }

            public string ID
            {
                get { return m_strID; }
                set { m_strID = value; }
            }

            public string Language
            {
                get { return m_strLanguage; }
                set { m_strLanguage = value; }
            }
            public string Division
            {
                get { return m_Division; }
                set { m_Division = value; }
            }
            public string Channel
            {
                get { return m_Channel; }
                set { m_Channel = value; }
            }
            public string ServerURL
            {
                get { return m_strServerURL; }
                set { m_strServerURL = value; }
            }

            public string ServerReportURL
            {
                get { return m_strServerReportURL; }
                set { m_strServerReportURL = value; }
            }

            public string ServerUser
            {
                get { return m_strServerUser; }
                set { m_strServerUser = value; }
            }

            public string ServerPass
            {
                get { return m_strServerPass; }
                set { m_strServerPass = value; }
            }

            public string BankURL
            {
                get { return m_strBankURL; }
                set { m_strBankURL = value; }
            }

            public string DatabaseIP
            {
                get { return m_strDatabaseIP; }
                set { m_strDatabaseIP = value; }
            }

            public string DatabaseName
            {
                get { return m_strDatabaseName; }
                set { m_strDatabaseName = value; }
            }

            public string DatabaseUser
            {
                get { return m_strDatabaseUser; }
                set { m_strDatabaseUser = value; }
            }

            public string DatabasePass
            {
                get { return m_strDatabasePass; }
                set { m_strDatabasePass = value; }
            }

            public string URLReport
            {
                get { return m_strUrlReport; }
                set { m_strUrlReport = value; }
            }

            public string EmailSmsCampaign
            {
                get { return m_emailsmsCampign; }
                set { m_emailsmsCampign = value; }
            }

            /// <summary>
            /// Returns true at the first differing field. The URLs, Division, ServerUser and
            /// BankURL are compared ignoring case; ID, Language, ServerPass and the database fields
            /// use culture-sensitive, case-sensitive CompareTo, so passwords "abc" and "ABC"
            /// differ. Fields compared with CompareTo must be non-null on this instance or the call
            /// throws, while a null on obj's side just counts as different. Channel and
            /// EmailSmsCampaign are not compared.
            /// </summary>
            public bool IsDifference(ITerminalInfo obj)
            {
                if (m_iClientType != obj.ClientType)
                {
                    return true;
                }
                if (m_strID.CompareTo(obj.ID) != 0)
                {
                    return true;
                }
                if (m_strLanguage.CompareTo(obj.Language) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strServerURL, obj.ServerURL, true) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strServerReportURL, obj.ServerReportURL, true) != 0)
                {
                    return true;
                }
                if (String.Compare(m_Division, obj.Division, true) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strServerUser, obj.ServerUser, true) != 0)
                {
                    return true;
                }
                if (m_strServerPass.CompareTo(obj.ServerPass) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strBankURL, obj.BankURL, true) != 0)
                {
                    return true;
                }
                if (m_strDatabaseIP.CompareTo(obj.DatabaseIP) != 0)
                {
                    return true;
                }
                if (m_strDatabaseName.CompareTo(obj.DatabaseName) != 0)
                {
                    return true;
                }
                if (m_strDatabaseUser.CompareTo(obj.DatabaseUser) != 0)
                {
                    return true;
                }
                if (m_strDatabasePass.CompareTo(obj.DatabasePass) != 0)
                {
                    return true;
                }
                if (m_strUrlReport.CompareTo(obj.URLReport) != 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Copies fields one by one from any ITerminalInfo; UpdateConfigInfo uses it to refresh
            /// the cached terminal after its restart check. EmailSmsCampaign is not copied and
            /// keeps this instance's value.
            /// </summary>
            public void CopyFrom(ITerminalInfo obj)
            {
                this.m_iClientType = obj.ClientType;
                this.m_strID = obj.ID;
                this.m_strLanguage = obj.Language;
                this.m_strServerURL = obj.ServerURL;
                this.m_strServerUser = obj.ServerUser;
                this.m_strServerPass = obj.ServerPass;
                this.m_strBankURL = obj.BankURL;
                this.m_strDatabaseIP = obj.DatabaseIP;
                this.m_strDatabaseName = obj.DatabaseName;
                this.m_strDatabaseUser = obj.DatabaseUser;
                this.m_strDatabasePass = obj.DatabasePass;
                this.m_Division = obj.Division;
                this.m_Channel = obj.Channel;
                this.m_strUrlReport = obj.URLReport;
                this.m_strServerReportURL = obj.ServerReportURL;
            }
            
            /// <summary>
            /// Culture-sensitive and case-sensitive, so a language that differs only in letter case
            /// counts as changed; a null language on this instance throws.
            /// </summary>
            public bool IsLanguageChanged(ITerminalInfo obj)
            {
                if (m_strLanguage.CompareTo(obj.Language) != 0) return true;
                return false;
            }
            /// <summary>
            /// Looks only at the four fields GenerateConnectionString puts into a connection
            /// string, each compared with case. Each field must be non-null on this instance, or
            /// its CompareTo call throws.
            /// </summary>
            public bool IsDatabaseChanged(ITerminalInfo obj)
            {
                // Check IP
                if (m_strDatabaseIP.CompareTo(obj.DatabaseIP) != 0)
                {
                    return true;
                }

                // Check database name
                if (m_strDatabaseName.CompareTo(obj.DatabaseName) != 0)
                {
                    return true;
                }

                // Check database user
                if (m_strDatabaseUser.CompareTo(obj.DatabaseUser) != 0)
                {
                    return true;
                }

                // Check database password
                if (m_strDatabasePass.CompareTo(obj.DatabasePass) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Store details read from db_server_tbl, plus folder paths for images and the barcode
        /// tool, with comparison and copy helpers.
        /// </summary>
        public class StoreInfo : IStoreInfo
        {
            protected string m_strMasterNote;
            protected string m_strDBCode;
            protected string m_strID;
            protected string m_strBC;
            protected string m_strName;
            protected string m_strAddress;
            protected string m_strDescription;
            protected string m_strPhone;
            protected string m_strFax;
            protected string m_strWebsite;
            protected string m_strImagePath;
            private string m_productImagePath;
            private string m_customerImagePath;
            private string m_paymentImagePath;
            private string m_staffImagePath;
            protected string m_strBarcodeAppPath;
            protected string m_strBarcodeInput;
            protected string m_strBarcodeOutput;
            protected string _customerPrefix;

            /// <summary>
            /// Only the path fields and MasterNote get values here; DBCode, ID, Name and the
            /// contact fields start null until LoadConfigInfoFromDB fills them.
            /// </summary>
            public StoreInfo()
            {
                this.m_strImagePath = "C:\\Images\\product";
                this.m_strBarcodeAppPath = "C:\\Barcode\\barcode.exe";
                this.m_strBarcodeInput = "C:\\input";
                this.m_strBarcodeOutput = "C:\\output";
                this.m_strMasterNote = string.Empty;
            }
            public StoreInfo(IStoreInfo obj)
            {
                this.CopyFrom(obj);
            }

            public string CustomerPrefix
            {
                get { return _customerPrefix; }
                set { _customerPrefix = value; }
            }

            public string MasterNote
            {
                get { return m_strMasterNote; }
                set { m_strMasterNote = value; }
            }
            public string DBCode
            {
                get { return m_strDBCode; }
                set { m_strDBCode = value; }
            }
            public string ID
            {
                get { return m_strID; }
                set { m_strID = value; }
            }

            public string BrandCode
            {
                get { return m_strBC; }
                set { m_strBC = value; }
            }

            public string Name
            {
                get { return m_strName; }
                set { m_strName = value; }
            }

            public string Address
            {
                get { return m_strAddress; }
                set { m_strAddress = value; }
            }

            public string Description
            {
                get { return m_strDescription; }
                set { m_strDescription = value; }
            }

            public string Phone
            {
                get { return m_strPhone; }
                set { m_strPhone = value; }
            }

            public string Fax
            {
                get { return m_strFax; }
                set { m_strFax = value; }
            }

            public string Website
            {
                get { return m_strWebsite; }
                set { m_strWebsite = value; }
            }

            public string ImagePath
            {
                get { return m_strImagePath; }
                set { m_strImagePath = value; }
            }
            /// <summary>
            /// Built from ImagePath on first read and then cached: with ImagePath "D:\Img" it
            /// returns "D:\Img\product". Later changes to ImagePath are not reflected once a value
            /// is cached; while ImagePath is empty, null is returned and nothing is cached.
            /// </summary>
            public string ProductImagePath
            {
                get
                {
                    if (String.IsNullOrEmpty(m_productImagePath) && !String.IsNullOrEmpty(ImagePath))
                    {
                        m_productImagePath = ImagePath + "\\product";
                    }
                    return m_productImagePath;
                }
            }
            /// <summary>
            /// Same first-read caching as ProductImagePath, using the customer subfolder.
            /// </summary>
            public string CustomerImagePath
            {
                get
                {
                    if (String.IsNullOrEmpty(m_customerImagePath) && !String.IsNullOrEmpty(ImagePath))
                    {
                        m_customerImagePath = ImagePath + "\\customer";
                    }
                    return m_customerImagePath;
                }
            }
            /// <summary>
            /// Same first-read caching as ProductImagePath, using the payment subfolder.
            /// </summary>
            public string PaymentImagePath
            {
                get
                {
                    if (String.IsNullOrEmpty(m_paymentImagePath) && !String.IsNullOrEmpty(ImagePath))
                    {
                        m_paymentImagePath = ImagePath + "\\payment";
                    }
                    return m_paymentImagePath;
                }
            }
            /// <summary>
            /// Same first-read caching as ProductImagePath, using the staff subfolder.
            /// </summary>
            public string StaffImagePath
            {
                get
                {
                    if (String.IsNullOrEmpty(m_staffImagePath) && !String.IsNullOrEmpty(ImagePath))
                    {
                        m_staffImagePath = ImagePath + "\\staff";
                    }
                    return m_staffImagePath;
                }
            }
            public string BarcodeAppPath
            {
                get { return m_strBarcodeAppPath; }
                set { m_strBarcodeAppPath = value; }
            }

            public string BarcodeInput
            {
                get { return m_strBarcodeInput; }
                set { m_strBarcodeInput = value; }
            }

            public string BarcodeOutput
            {
                get { return m_strBarcodeOutput; }
                set { m_strBarcodeOutput = value; }
            }

            /// <summary>
            /// Stops at the first differing field. The four path fields are compared ignoring case,
            /// the rest with case; BrandCode and CustomerPrefix are not compared. Every field
            /// compared with CompareTo must be non-null on this instance, so call it on a filled
            /// store rather than a freshly constructed one.
            /// </summary>
            public bool IsDifference(IStoreInfo obj)
            {
                if (m_strMasterNote.CompareTo(obj.MasterNote) != 0)
                {
                    return true;
                }
                if (m_strDBCode.CompareTo(obj.DBCode) != 0)
                {
                    return true;
                }
                if (m_strID.CompareTo(obj.ID) != 0)
                {
                    return true;
                }
                if (m_strName.CompareTo(obj.Name) != 0)
                {
                    return true;
                }
                if (m_strAddress.CompareTo(obj.Address) != 0)
                {
                    return true;
                }
                if (m_strDescription.CompareTo(obj.Description) != 0)
                {
                    return true;
                }
                if (m_strPhone.CompareTo(obj.Phone) != 0)
                {
                    return true;
                }
                if (m_strFax.CompareTo(obj.Fax) != 0)
                {
                    return true;
                }
                if (m_strWebsite.CompareTo(obj.Website) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strImagePath, obj.ImagePath, true) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strBarcodeAppPath, obj.BarcodeAppPath, true) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strBarcodeInput, obj.BarcodeInput, true) != 0)
                {
                    return true;
                }
                if (String.Compare(m_strBarcodeOutput, obj.BarcodeOutput, true) != 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Copies every field IsDifference compares, plus BrandCode; CustomerPrefix and any
            /// cached image subpaths keep this instance's values.
            /// </summary>
            public void CopyFrom(IStoreInfo obj)
            {
                this.m_strDBCode = obj.DBCode;
                this.m_strID = obj.ID;
                this.m_strBC = obj.BrandCode;
                this.m_strName = obj.Name;
                this.m_strAddress = obj.Address;
                this.m_strDescription = obj.Description;
                this.m_strPhone = obj.Phone;
                this.m_strFax = obj.Fax;
                this.m_strWebsite = obj.Website;
                this.m_strImagePath = obj.ImagePath;
                this.m_strBarcodeAppPath = obj.BarcodeAppPath;
                this.m_strBarcodeInput = obj.BarcodeInput;
                this.m_strBarcodeOutput = obj.BarcodeOutput;
                this.m_strMasterNote = obj.MasterNote;
            }
        }
        /// <summary>
        /// Key-value POS settings exposed as typed properties. Each getter reads the map by key; a
        /// missing key throws KeyNotFoundException, which is logged and replaced by that property's
        /// default, as is any exception from the ConfigUtils conversion. Setters write converted
        /// text back into the same map, adding keys that were absent.
        /// </summary>
        public class POSInfoNew : IPOSInfo
        {
            public Dictionary<string, string> _mapConfigs;
            /// <summary>
            /// Shared by every head-office POS object that adopts it through the constructor or
            /// LoadConfigForHeadOffice; SetConfigsInHeadOffice refills it in place.
            /// </summary>
            public static Dictionary<string, string> _mapConfigsForHeadOffice = new Dictionary<string, string>();
            /// <summary>
            /// Construction reads Config.GetInstance.Terminal, so building a POS object loads the
            /// terminal section if needed. For Counter each config_tbl row is added by key, and a
            /// repeated key makes Add throw out of the constructor. Otherwise the map becomes the
            /// head-office dictionary when it has entries, or stays a new empty one.
            /// </summary>
            public POSInfoNew()
            {
                this._mapConfigs = new Dictionary<string, string>();
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    //Load all configs
                    using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {
                        foreach (config_tbl config in entities.config_tbl.Select(c => c))
                        {
                            this._mapConfigs.Add(config.config_key, config.config_value);
                        }
                    }
                }
                else
                {
                    if (_mapConfigsForHeadOffice.Count > 0)
                    {
                        this._mapConfigs = _mapConfigsForHeadOffice;
                    }
                }
            }
            /// <summary>
            /// Clears and refills the shared dictionary in place, so POS objects already pointing
            /// at it see the new values at once. An empty pDic leaves the previous values; a null
            /// one throws on Count.
            /// </summary>
            public static void SetConfigsInHeadOffice(Dictionary<string, string> pDic)
            {
                if (pDic.Count > 0)
                {
                    _mapConfigsForHeadOffice.Clear();
                    foreach (var item in pDic)
                    {
                        _mapConfigsForHeadOffice.Add(item.Key, item.Value);
                    }
                }
            }
            public POSInfoNew(IPOSInfo obj)
            {
                this.CopyFrom(obj);
            }

            #region IPOSInfo Members

            /// <summary>
            /// The setter replaces the map reference; LoadConfigInfoFromDB uses it to hand over the
            /// dictionary read by loadConfig.
            /// </summary>
            public Dictionary<string, string> MapConfigs
            {
                get
                {
                    return this._mapConfigs;
                }
                set
                {
                    this._mapConfigs = value;
                }
            }

            public string DBVersion
            {
                get
                {
                    try
                    {
                        // A missing db_version key yields an empty string after logging.
                        return ConfigUtils.ConvertToString(_mapConfigs["db_version"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in DBVersion::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return string.Empty;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["db_version"] = cValue;
                }
            }

            /// <summary>
            /// Flag for allow sync data from server
            /// </summary>
            public bool IsAllowSyncDataFromserver
            {
                get
                {
                    try
                    {
                        // Falls back to true when sync_config_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["sync_config_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowSyncDataFromserver::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["sync_config_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for allow device recycle database (master data) after finish EOD
            /// </summary>
            public bool IsCleanupDB
            {
                get
                {
                    try
                    {
                        // Falls back to false when cleanup_after_closing_flag is missing or cannot
                        // be converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["cleanup_after_closing_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsCleanupDB::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return false;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["cleanup_after_closing_flag"] = cValue;
                }
            }

            /// <summary>
            /// Overwrite configs from server.
            /// </summary>
            public bool IsOverwriteServerConfig { get; set; }

            /// <summary>
            /// Flag for sell item that's not exist in catalog (bar code / model can't be found)
            /// </summary>
            public bool IsSellItemNotExistInCatalog
            {
                get
                {
                    try
                    {
                        // Falls back to false when sell_not_exist_item_flag is missing or cannot
                        // be converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["sell_not_exist_item_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowSellItemOutOfStock::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return false;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["sell_not_exist_item_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for allow sell item even the available qty is zero or negative number
            /// </summary>
            public bool IsAllowSellItemOutOfStock
            {
                get
                {
                    try
                    {
                        // Falls back to false when sell_negative_qty_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["sell_negative_qty_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowSellItemOutOfStock::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return false;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["sell_negative_qty_flag"] = cValue;
                }
            }

            public bool IsAllowPrintDiscountOnItem
            {
                get
                {
                    try
                    {
                        // Falls back to true when allow_print_discount_flag is missing; this key
                        // is not among those CheckConfigKeyIsMappingWithUI accepts.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["allow_print_discount_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowPrintDiscountOnItem::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["allow_print_discount_flag"] = cValue;
                }
            }

            public decimal? ExchangeRate
            {
                get
                {
                    // Falls back to 25000 when exchange_rate is missing or fails to convert; a
                    // stored value is returned as ConvertToDecimal gives it.
                    int defaultValue = 25000;
                    try
                    {
                        return ConfigUtils.ConvertToDecimal(_mapConfigs["exchange_rate"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in ExchangeRate::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return (decimal)defaultValue;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["exchange_rate"] = cValue;
                }
            }

            /// <summary>
            /// Get flag for override discount on a bill
            /// </summary>
            public bool IsOverrideForDiscountOnBill
            {
                get
                {
                    try
                    {
                        // This and the next three override flags all fall back to true when their
                        // keys are missing or fail to convert.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["overwrite_on_discount_bill_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsOverrideForDiscountOnBill::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["overwrite_on_discount_bill_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for override discount on an item line
            /// </summary>
            public bool IsOverrideForDiscountOnItem
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["overwrite_on_discount_item_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsOverrideForDiscountOnItem::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["overwrite_on_discount_item_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for override price on a item
            /// </summary>
            public bool IsOverrideForChangePrice
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["overwrite_on_change_price_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsOverrideForChangePrice::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["overwrite_on_change_price_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for override the return item
            /// </summary>
            public bool IsOverrideForReturnItem
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["overwrite_on_return_item_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsOverrideForReturnItem::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["overwrite_on_return_item_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for override when edit payin
            /// </summary>
            public bool IsOverrideForEditPayin
            {
                get
                {
                    try
                    {
                        // The payin and payout flags fall back to true; neither key is among those
                        // CheckConfigKeyIsMappingWithUI accepts.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["overwrite_on_edit_payin_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsOverrideForEditPayin::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["overwrite_on_edit_payin_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for override when edit payout
            /// </summary>
            public bool IsOverrideForEditPayout
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["overwrite_on_edit_payout_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsOverrideForEditPayout::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["overwrite_on_edit_payout_flag"] = cValue;
                }
            }

            /// <summary>
            /// Return TRUE if allow to re-login if lost connection
            /// </summary>
            public bool IsAllowRelogin
            {
                get
                {
                    try
                    {
                        // Falls back to true when auto_relogin_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["auto_relogin_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowRelogin::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["auto_relogin_flag"] = cValue;
                }
            }

            /// <summary>
            /// Number of bill to print when 1 return
            /// </summary>
            public uint NumberOfBill
            {
                get
                {
                    try
                    {
                        // Falls back to one copy when printing_num_bill is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToUnit(_mapConfigs["printing_num_bill"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in NumberOfBill::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 1;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["printing_num_bill"] = cValue;
                }
            }

            /// <summary>
            /// Number of deposit receipt to print
            /// </summary>
            public uint NumberOfDepositReceipt
            {
                get
                {
                    try
                    {
                        // Deposit, service and transfer receipts each fall back to two copies when
                        // their keys are missing or fail to convert.
                        return ConfigUtils.ConvertToUnit(_mapConfigs["printing_num_deposit_receipt"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in NumberOfDepositReceipt::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 2;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["printing_num_deposit_receipt"] = cValue;
                }
            }

            public uint NumberOfServiceReceipt
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToUnit(_mapConfigs["printing_num_service_receipt"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in NumberOfServiceReceipt::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 2;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["printing_num_service_receipt"] = cValue;
                }
            }

            /// <summary>
            /// Number of transfer receipt to print
            /// </summary>
            public uint NumberOfTransferReceipt
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToUnit(_mapConfigs["printing_num_transfert_receipt"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in NumberOfTransferReceipt::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 2;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["printing_num_transfert_receipt"] = cValue;
                }
            }

            /// <summary>
            /// Type of uploading data
            /// </summary>
            public UploadType UploadType
            {
                get
                {
                    try
                    {
                        // Only a missing key reaches the WhenClosing default: TryParse does not
                        // throw on non-numeric text and leaves iType at 0, so a value such as
                        // "abc" yields (UploadType)0. The setter stores the enum's integer value
                        // as text.
                        int iType;
                        int.TryParse(_mapConfigs["upload_type"], out iType);
                        return (UploadType)iType;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in UploadType::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return UploadType.WhenClosing;
                }
                set
                {
                    int iType = (int)value;
                    _mapConfigs["upload_type"] = iType.ToString();
                }
            }

            /// <summary>
            /// Duration for automatically uploading data
            /// </summary>
            public uint UploadInterval
            {
                get
                {
                    try
                    {
                        // Upload and download intervals each fall back to 1 when their keys are
                        // missing or fail to convert.
                        return ConfigUtils.ConvertToUnit(_mapConfigs["upload_schedule_duration"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in UploadInterval::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 1;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["upload_schedule_duration"] = cValue;
                }
            }

            /// <summary>
            /// Duration for automatically downloading data
            /// </summary>
            public uint DownloadInterval
            {
                get
                {
                    try
                    {
                        return ConfigUtils.ConvertToUnit(_mapConfigs["download_schedule_duration"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in DownloadInterval::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 1;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["download_schedule_duration"] = cValue;
                }
            }

            public string ExportCustomerPassword
            {
                get
                {
                    // Uses ContainsKey instead of try and catch, so a missing key returns an empty
                    // string without logging. The value is stored and returned as given, with no
                    // getAESValue step.
                    if (this._mapConfigs.ContainsKey("export_customer_approval_password"))
                    {
                        return this._mapConfigs["export_customer_approval_password"];
                    }
                    return String.Empty;
                }
                set
                {
                    this._mapConfigs["export_customer_approval_password"] = value;
                }
            }

            /// <summary>
            /// Duration of mail alert for waiting for feedback too long
            /// </summary>
            public uint WatingForFeedBackTooLong
            {
                get
                {
                    try
                    {
                        // A missing key returns 7 without logging because of the ContainsKey
                        // check; only a failed conversion is logged before the same 7 is returned.
                        if (this._mapConfigs.ContainsKey("CRM_feedback_expired_delay"))
                        {
                            return ConfigUtils.ConvertToUnit(_mapConfigs["CRM_feedback_expired_delay"]);
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in WaringForFeedBackTooLong::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 7;
                }
                set
                {
                    try
                    {
                        string cValue = ConfigUtils.ConvertToString(value);
                        _mapConfigs["CRM_feedback_expired_delay"] = cValue;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in WaringForFeedBackTooLong::set {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }

                }
            }

            /// <summary>
            /// Duration of mail alert for purchase request waiting too long for approval
            /// </summary>
            public uint SendMailForPurchaseRequestTooLong
            {
                get
                {
                    try
                    {
                        // Same pattern as WatingForFeedBackTooLong: a missing key returns 7
                        // silently, a failed conversion is logged first.
                        if (this._mapConfigs.ContainsKey("PR_approve_expired_delay"))
                        {
                            return ConfigUtils.ConvertToUnit(_mapConfigs["PR_approve_expired_delay"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in SendMailForPurchaseRequestTooLong::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return 7;
                }
                set
                {
                    try
                    {
                        string cValue = ConfigUtils.ConvertToString(value);
                        _mapConfigs["PR_approve_expired_delay"] = cValue;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in SendMailForPurchaseRequestTooLong::set {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                }
            }

            /// <summary>
            /// List of people
            /// </summary>
            public string ListPeopleSentMailPurchasePlanningCreated
            {
                get
                {
                    try
                    {
                        // A missing PP_alert_maillist key returns an empty string without logging;
                        // the stored text is returned unconverted.
                        if (this._mapConfigs.ContainsKey("PP_alert_maillist"))
                        {
                            return this._mapConfigs["PP_alert_maillist"];
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in ListPeopleSentMailPurchasePlanningCreated::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return string.Empty;
                }
                set
                {
                    try
                    {
                        this._mapConfigs["PP_alert_maillist"] = value;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in ListPeopleSentMailPurchasePlanningCreated::set {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                }
            }

            /// <summary>
            /// Flag for allow printing CRM points on the bill
            /// </summary>
            public bool IsAllowPrintCRMPointsOnBill
            {
                get
                {
                    try
                    {
                        // Falls back to true when show_crm_points_bill_flag is missing or cannot
                        // be converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["show_crm_points_bill_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowPrintCRMPointsOnBill::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    try
                    {
                        string cValue = ConfigUtils.ConvertToString(value);
                        _mapConfigs["show_crm_points_bill_flag"] = cValue;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowPrintCRMPointsOnBill::set {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                }
            }

            /// <summary>
            /// Flag for merging line item with same item and same selling price
            /// </summary>
            public bool IsAllowMergeItemOnBill
            {
                get
                {
                    try
                    {
                        // Falls back to true when merge_bill_item_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["merge_bill_item_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowMergeItemOnBill::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    try
                    {
                        string cValue = ConfigUtils.ConvertToString(value);
                        _mapConfigs["merge_bill_item_flag"] = cValue;
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsAllowMergeItemOnBill::set {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                }
            }

            /// <summary>
            /// Flag for prompting salesman signing in when creating new bill
            /// </summary>
            public bool IsPromptForSalesman
            {
                get
                {
                    try
                    {
                        // Falls back to true when prompt_salesman_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["prompt_salesman_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsPromptForSalesman::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["prompt_salesman_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for prompting customer signing in when creating new bill
            /// </summary>
            public bool IsPromptForCustomer
            {
                get
                {
                    try
                    {
                        // Falls back to true when prompt_customer_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["prompt_customer_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsPromptForCustomer::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    // Writes "1" or "0" directly rather than through ConvertToString; the getter
                    // reads the stored text back with ConvertToBoolean.
                    string cValue = value ? "1" : "0";
                    _mapConfigs["prompt_customer_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for prompting when print receipt
            /// </summary>
            public bool IsPromptForPrintReceipt
            {
                get
                {
                    try
                    {
                        // Falls back to false when prompt_print_receipt_flag is missing or cannot
                        // be converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["prompt_print_receipt_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsPromptForPrintReceipt::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return false;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["prompt_print_receipt_flag"] = cValue;
                }
            }

            /// <summary>
            /// Flag for prompting when close the current screen
            /// </summary>
            public bool IsPromptForCloseScreen
            {
                get
                {
                    try
                    {
                        // Falls back to true when prompt_close_screen_flag is missing or cannot be
                        // converted.
                        return ConfigUtils.ConvertToBoolean(_mapConfigs["prompt_close_screen_flag"]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(String.Format("An Exception in IsPromptForCloseScreen::get {0}\n{1}", ex.Message, ex.StackTrace), "General");
                    }
                    return true;
                }
                set
                {
                    string cValue = ConfigUtils.ConvertToString(value);
                    _mapConfigs["prompt_close_screen_flag"] = cValue;
                }
            }
            #endregion

            public void CopyFrom(IPOSInfo obj)
            {
            }
        }
        #endregion Define classes
    }
}
