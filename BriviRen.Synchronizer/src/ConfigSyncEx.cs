/*
 * Loads the synchronizer's XML settings file and the database's server row into static values that
 * the sync service reads. ConfigSyncEx extends the base sync configuration with a log flag, one
 * switch per sync module and an upload switch, all read from under the root element configuration.
 * ConfigInfo.LoadConfigFile copies those switches into private static fields and writes the file's
 * server and database credentials into the terminal configuration.
 * ConfigInfo.UpdateServerFromDatabase then fills the store and database codes and may replace the
 * server URL and login with values stored in the database. Until each method succeeds, the getters
 * return the field initializers at the end of ConfigInfo.
 */
namespace BriviRen.Synchronizer
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using BriviRen.Framework;
    using BriviRen.Security;
    using BriviRen.DBEntity;

	/// <summary>
	/// The field initializers act as defaults: when the file lacks an element, its module switch
	/// stays true and logDownloadResult stays false, matching the ConfigInfo statics.
	/// </summary>
	[XmlRoot("configuration", Namespace = "", IsNullable = false)]
	public class ConfigSyncEx : BriviRen.Framework.ConfigSync
	{
        /// <summary>
        /// 다운로드 결과 로그 기록 여부
        /// </summary>
        public bool logDownloadResult;

        public bool syncCatalogModule = true;

        public bool syncCustomerModule = true;

        public bool syncInventoryModule = true;

        public bool syncMasterModule = true;

        public bool syncPromotionModule = true;

        public bool syncPurchaseModule = true;

        public bool syncSaleModule = true;

        public bool syncSaleHistoryModule = true;

        public bool syncUserModule = true;

        public bool syncSurveyModule = true;

        public bool syncVoucherModule = true;

        /// <summary>
        /// 업로드를 수행할 것인가 아닌가?
        /// </summary>
        public bool uploadModule = true;
	}

    /// <summary>
    /// 싱크 설정 정보;
    /// </summary>
    public static class ConfigInfo
    {
        /// <summary>
        /// 매장 코드를 가져온다!;
        /// </summary>
        public static string StoreCode
        {
            get
            {
                // Null until UpdateServerFromDatabase reads a row from db_server_tbl; an empty
                // table leaves it null.
                return m_strStoreCode;
            }
        }

        /// <summary>
        /// DB 매핑 코드를 가져온다!;
        /// </summary>
        public static string DBCode
        {
            get
            {
                // Set together with StoreCode from the same db_server_tbl row, so both are null or
                // both come from one row.
                return m_strDBCode;
            }
        }

        /// <summary>
        /// 다운로드 결과 로그 기록 여부를 반환!;
        /// </summary>
        public static bool IsLogDownloadResult
        {
            get
            {
                // False until LoadConfigFile copies the file's logDownloadResult.
                return m_bLogDownloadResult;
            }
        }

        /// <summary>
        /// 카탈로그 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncCatalogModule
        {
            get
            {
                // The module getters return true before the first successful LoadConfigFile, so
                // every module counts as enabled by default.
                return m_bSyncCatalogModule;
            }
        }

        /// <summary>
        /// 손님 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncCustomerModule
        {
            get
            {
                return m_bSyncCustomerModule;
            }
        }

        /// <summary>
        /// 재고 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncInventoryModule
        {
            get
            {
                return m_bSyncInventoryModule;
            }
        }

        /// <summary>
        /// 마스터 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncMasterModule
        {
            get
            {
                return m_bSyncMasterModule;
            }
        }

        /// <summary>
        /// 프로모션 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncPromotionModule
        {
            get
            {
                return m_bSyncPromotionModule;
            }
        }

        /// <summary>
        /// 구매 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncPurchaseModule
        {
            get
            {
                return m_bSyncPurchaseModule;
            }
        }

        /// <summary>
        /// 판매 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncSaleModule
        {
            get
            {
                return m_bSyncSaleModule;
            }
        }

        /// <summary>
        /// 판매 이력 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncSaleHistoryModule
        {
            get
            {
                return m_bSyncSaleHistoryModule;
            }
        }

        /// <summary>
        /// 사용자 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncUserModule
        {
            get
            {
                return m_bSyncUserModule;
            }
        }

        /// <summary>
        /// 설문조사 모듈을 싱크 할 것인가 여부를 가져온다!;
        /// </summary>
        public static bool IsSyncSurveyModule
        {
            get
            {
                return m_bSyncSurveyModule;
            }
        }

        public static bool IsSyncVoucherModule
        {
            get
            {
                // Reflects the file's syncVoucherModule element; true until LoadConfigFile has
                // read the file.
                return m_bSyncVoucherModule;
            }
        }
        public static bool IsUploadModule
        {
            get
            {
                // Reflects the file's uploadModule element; true until LoadConfigFile has read the
                // file.
                return isUploadModule;
            }
        }

        /// <summary>
        /// Returns false at once when the config file is absent, leaving every static value
        /// unchanged. Otherwise it copies the file's values into the statics and the terminal
        /// configuration before probing the database, so those values stay applied even when the
        /// method then returns false.
        /// </summary>
        public static bool LoadConfigFile()
        {
            string sConfigPath = ConfigSync.GetConfigFilePath();

            if (System.IO.File.Exists(sConfigPath))
            {
                Config.TerminalInfo ti = new Config.TerminalInfo();
                ConfigSyncEx cfSync = ConfigSync.Load<ConfigSyncEx>(sConfigPath);

                // Starting from a copy of the current terminal settings keeps every field the file
                // does not supply, and only the server and database entries below are overwritten.
                ti.CopyFrom(Config.GetInstance.Terminal);

                ti.ServerURL = cfSync.serverURL;
                ti.ServerUser = cfSync.serverUser;
                ti.ServerPass = cfSync.serverPass;
                ti.DatabaseIP = cfSync.databaseIP;
                ti.DatabaseName = cfSync.databaseName;
                ti.DatabaseUser = cfSync.databaseUser;
                ti.DatabasePass = cfSync.databasePass;

                // The switches are copied one by one; a new switch in ConfigSyncEx needs a
                // matching static field, getter and assignment here, or the sync code never sees
                // it.
                m_bLogDownloadResult = cfSync.logDownloadResult;
                m_bSyncCatalogModule = cfSync.syncCatalogModule;
                m_bSyncCustomerModule = cfSync.syncCustomerModule;
                m_bSyncInventoryModule = cfSync.syncInventoryModule;
                m_bSyncMasterModule = cfSync.syncMasterModule;
                m_bSyncPromotionModule = cfSync.syncPromotionModule;
                m_bSyncPurchaseModule = cfSync.syncPurchaseModule;
                m_bSyncSaleModule = cfSync.syncSaleModule;
                m_bSyncSaleHistoryModule = cfSync.syncSaleHistoryModule;
                m_bSyncUserModule = cfSync.syncUserModule;
                m_bSyncSurveyModule = cfSync.syncSurveyModule;
                m_bSyncVoucherModule = cfSync.syncVoucherModule;
                isUploadModule = cfSync.uploadModule;
                bool bUpdate;
                // Pushes the merged terminal settings into the shared configuration; the bUpdate
                // result is not used here.
                Config.GetInstance.UpdateConfigInfo(ti, null, null, false, out bUpdate, false);

                // Opening a context with the freshly written database settings is the success
                // test: a non-null context returns true, and the using block disposes it either
                // way.
                using (var dbContext = BriviRen.Synchronizer.Serialization.Tables.TableUpdate.DBEntities)
                {
                    if (dbContext != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// Signs in to the server if no user is current, then reads the first db_server_tbl row for
        /// the store and database codes. Returns true even when the table is empty; any exception
        /// is logged, passed to the General exception policy and turned into false.
        /// </summary>
        public static bool UpdateServerFromDatabase()
        {
            try
            {
                CALDAVIOSecurityService service = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                CALDAVIOUserInfo curr = service.CurrentUser;
                Config.TerminalInfo ti = new Config.TerminalInfo();
                ti.CopyFrom(Config.GetInstance.Terminal);
                if (curr == null)
                {
                    // The sign-in uses the server login from the terminal settings, which
                    // LoadConfigFile refreshes from the file.
                    service.AuthenticateServer(ti.ServerUser, ti.ServerPass, ti.Channel);
                }


                Config cfg = Config.GetInstance;

                using (RmsEntities dbContext = BriviRen.Synchronizer.Serialization.Tables.TableUpdate.DBEntities)
                {

                    var tbls = dbContext.db_server_tbl.Select(o => o);
                    // Only the first row is used; with no rows the codes keep their earlier
                    // values.
                    if (tbls.Count() > 0)
                    {
                        var dbServerTbl = tbls.First();
                        // Reload reads the row again from the database, so the values used are the
                        // stored ones rather than any cached entity state.
                        dbContext.Entry(dbServerTbl).Reload();
                        m_strStoreCode = dbServerTbl.store_code;
                        m_strDBCode = dbServerTbl.db_code;
                        // The server changes only when the database holds a URL that differs from
                        // the configured one ignoring case; a stored URL that differs only in
                        // letter case keeps the current settings and login.
                        if (!string.IsNullOrEmpty(dbServerTbl.website_url)
                            && string.Compare(cfg.Terminal.ServerURL, dbServerTbl.website_url, true) != 0)
                        {
                            // Copying again from cfg.Terminal starts from the current terminal
                            // settings, and the row's URL, user name and password then overwrite
                            // them.
                            ti.CopyFrom(cfg.Terminal);
                            ti.ServerURL = dbServerTbl.website_url;
                            ti.ServerUser = dbServerTbl.website_user_name;
                            ti.ServerPass = dbServerTbl.website_password;
                            bool bUpdate;

                            cfg.UpdateConfigInfo(ti, null, null, false, out bUpdate, false);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("An error occurred when reading server config info from database UpdateServerFromDatabase", LogCategory.Sync, System.Diagnostics.TraceEventType.Error);
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "General");
            }
            return false;
        }

        private static string m_strStoreCode = null;
        private static string m_strDBCode = null;

        private static bool m_bLogDownloadResult = false;
        private static bool m_bSyncCatalogModule = true;
        private static bool m_bSyncCustomerModule = true;
        private static bool m_bSyncInventoryModule = true;
        private static bool m_bSyncMasterModule = true;
        private static bool m_bSyncPromotionModule = true;
        private static bool m_bSyncPurchaseModule = true;
        private static bool m_bSyncSaleModule = true;
        private static bool m_bSyncSaleHistoryModule = true;
        private static bool m_bSyncUserModule = true;
        private static bool m_bSyncSurveyModule = true;
        private static bool m_bSyncVoucherModule = true;
        private static bool isUploadModule = true;
    }
}
