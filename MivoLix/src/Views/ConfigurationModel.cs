/*
 * View model for a configuration screen. It holds editable store, terminal and POS settings and
 * the scheduler options, and it shows or hides tabs and fields based on the terminal's ClientType
 * and the current user's roles. The constructor reads the roles and the global Config once, and
 * the visibility and report-type helpers reuse that role list. SaveSetting is the main path. It
 * switches on the IDataErrorInfo indexer through _getError and makes bindings re-query it. If
 * nothing sets _hasError, it writes the UI-mapped config pairs to the server or local store by
 * client type, applies terminal changes through Config.UpdateConfigInfo, and closes the view. The
 * test and browse methods add connection checks and file or folder pickers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using BriviRen.Cache;
using BriviRen.DBEntity;
using BriviRen.Framework;
using static BriviRen.Framework.Config;
using BriviRen.Framework.Configurable;
using BriviRen.Services.CatalogServices;
using BriviRen.Services.LocalService;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.SyncUploadServices;
using BriviRen.Security;
using BriviRen.WSProxy.WcfSyncService;
using MivoLix.Utilities;
using MivoLix.Views.Common;
using BriviRen.UserCtrls;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using Shell32;
using BriviRen.ServicesInterface.MDITab;
using System.ComponentModel;
using ConfigVO = BriviRen.WSProxy.WcfMasterDataService.configVO;
using BriviRen.WSProxy.WcfCustomerService;
using dataFile = BriviRen.WSProxy.WcfSyncService.dataFile;

namespace MivoLix.Views
{
    /// <summary>
    /// Implements IDataErrorInfo so WPF bindings can ask for per-property errors, but the indexer
    /// only reports them while SaveSetting is validating.
    /// </summary>
    class ConfigurationModel : ViewModelBase<ICatalogService>, IDataErrorInfo
    {
        /// <summary>
        /// True for Office clients and false otherwise, set once in the constructor; the setter
        /// notifies so a bound server-URL field updates its read-only state.
        /// </summary>
        public bool IsReadOnlyServerURL
        {
            get
            {
                return _isReadOnlyServerURL;
            }
            set
            {

                _isReadOnlyServerURL = value;
                
                NotifyOfPropertyChange(() => IsReadOnlyServerURL);
            }
        }

        #region declaration
        /// <summary>
        /// The process-wide Config instance; SaveSetting compares the edited terminal against it
        /// and writes all edited objects back through UpdateConfigInfo.
        /// </summary>
        private Config m_config = Config.GetInstance;
        /// <summary>
        /// Editable terminal and store objects built from m_config in the constructor; SaveSetting
        /// hands them to UpdateConfigInfo.
        /// </summary>
        protected TerminalInfo m_cfgTerminal;
        protected StoreInfo m_cfgStore;
        /// <summary>
        /// POS settings are built with the parameterless POSInfoNew constructor; its MapConfigs
        /// supplies the key/value pairs that SaveSetting saves.
        /// </summary>
        protected POSInfoNew m_cfgPOS;
        protected ObservableCollection<string> m_listLanguages;
        /// <summary>
        /// Null until InitReportTypes fills it for an Office client with the Admin role;
        /// ParseReportTypes and BuildReportTypes walk it in that same case only.
        /// </summary>
        protected ObservableCollection<TypeInfo> m_listReportTypes;
        /// <summary>
        /// Each schedule flag below is exposed as an On and an Off property, and each has a MinHour
        /// time; the times start as new objects so bindings do not read null on first use.
        /// </summary>
        protected bool m_bIsReprintBarcodeCheck;
        private MinHour m_timeReprintBarcode = new MinHour();
        protected bool m_bIsCustomerBirthdayCheck;
        private MinHour m_timeCustomerBirthday = new MinHour();
        protected bool m_bIsCustomerVipCheck;
        private MinHour m_timeCustomerVip = new MinHour();
        protected bool m_bIsSendDailySalesReportCheck;
        private MinHour m_timeSendDailySalesReport = new MinHour();
        private MinHour m_timeSendDailySalesReportSecond = new MinHour();
        private MinHour m_timeSendDailySalesReportThird = new MinHour();
        private MinHour m_timeSendDailySalesReportFourth = new MinHour();
        protected string m_strCustomerBirthdayRemind;
        protected string m_strVIPExpirationRemind;
        protected string m_strEmailAddress;
        protected string m_strEmailSubject;
        /// <summary>
        /// Keeps the report-type string unchanged for users who cannot edit report types, so
        /// BuildReportTypes can return it exactly as ParseReportTypes received it.
        /// </summary>
        protected string m_strReportTypesBak;
        /// <summary>
        /// Filled once in the constructor from the current user's roles; it stays empty if that
        /// lookup fails, which hides every role-gated tab and group below.
        /// </summary>
        private List<string> roleList = new List<string>();
        /// <summary>
        /// Backing flag for IsNeedRestart, set only inside SaveSetting.
        /// </summary>
        protected bool m_bNeedRestart;
        #endregion
        private string _reportURL;
        private bool _canViewConfig_S = false;
        private bool _isReadOnlyServerURL = false;
        private Visibility _isVisibiltyRadioConfigLocal;
        #region initializer
        /// <summary>
        /// CALDAVIO clients keep the server URL read-only. Other clients first refresh their config from
        /// the server. A failure in the refresh or the role lookup shows a web service error, and
        /// construction then continues with an empty role list.
        /// </summary>
        public ConfigurationModel()
        {
            try
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    IsReadOnlyServerURL = true;
                }
                else
                {
                    IsReadOnlyServerURL = false;
                    // Only non-Office clients collapse the local-config radio; for Office clients
                    // the field keeps default(Visibility), which is Visible.
                    IsVisibiltyRadioConfigLocal = Visibility.Collapsed;
                    // The refresh runs before the store and terminal objects are built below, and
                    // if it throws, the role lookup after it is skipped as well.
                    HeadOfficeUtils.UpdateNewConfigFromServer();
                }
                var roles = securityService.CurrentUser.UserRoles;
                roleList.AddRange(roles);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
                string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("InvokeWebserviceError");
                string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Configuration");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strContent);
            }

            // These steps run after the try/catch, so the editable objects exist even when the
            // server refresh or the role lookup failed.
            m_cfgStore = new StoreInfo(m_config.Store);
            m_cfgTerminal = new TerminalInfo(m_config.Terminal);
            m_cfgPOS = new POSInfoNew();
            // Empty install and confirm codes pass the indexer's ConfirmCode check and make
            // SaveSetting skip writing installation_code; ConfirmPassword starts equal to the
            // export password, so its check passes until the user changes one side.
            InstallCode = "";
            ConfirmCode = "";
            ConfirmPassword = m_cfgPOS.ExportCustomerPassword;
            // An CALDAVIO client never starts with sync from the server allowed. SaveSetting reads this
            // flag to decide whether to push configs to the server.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                // Không cho coi config cho data tại local.
                m_cfgPOS.IsAllowSyncDataFromserver = false;
            }
            else
            {
                m_cfgPOS.IsAllowSyncDataFromserver = true;
            }
            int nNumberOfBill = (int)Config.GetInstance.POS.NumberOfBill;
            // Config report url 
            ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            // ReportUrl starts from the terminal's stored URL; if that is null or empty,
            // SaveSetting's validation blocks every save until the user enters one.
            ReportUrl = BriviRen.Framework.Config.GetInstance.Terminal.URLReport;
        }
        #endregion

        #region property


       

        /// <summary>
        /// Store, Terminal and POS have no setters; bindings edit the objects' members in place,
        /// and the browse handlers notify "Store" after changing a path.
        /// </summary>
        public StoreInfo Store
        {
            get { return m_cfgStore; }
        }

        public TerminalInfo Terminal
        {
            get { return m_cfgTerminal; }
        }

        public POSInfoNew POS
        {
            get { return m_cfgPOS; }
        }
        /// <summary>
        /// Set only by the constructor for non-Office clients; the setter notifies so the radio's
        /// visibility follows.
        /// </summary>
        public Visibility IsVisibiltyRadioConfigLocal
        {
            get { return _isVisibiltyRadioConfigLocal; }
            set
            {
                _isVisibiltyRadioConfigLocal = value;
                NotifyOfPropertyChange(() => IsVisibiltyRadioConfigLocal);
            }
        }
        /// <summary>
        /// IsReprintBarcodeCheckOn and IsReprintBarcodeCheckOff are two views of one flag for a
        /// pair of radio buttons, and each setter notifies the opposite property. For example,
        /// setting Off to true stores false and notifies On, so the other button unchecks.
        /// </summary>
        public bool IsReprintBarcodeCheckOn
        {
            get { return m_bIsReprintBarcodeCheck; }

            set
            {
                m_bIsReprintBarcodeCheck = value;
                NotifyOfPropertyChange(() => IsReprintBarcodeCheckOff);
            }
        }

        public bool IsReprintBarcodeCheckOff
        {
            get { return !m_bIsReprintBarcodeCheck; }
            set
            {
                m_bIsReprintBarcodeCheck = !value;
                NotifyOfPropertyChange(() => IsReprintBarcodeCheckOn);
            }
        }

        /// <summary>
        /// The setter raises no change notification, so assigning a new MinHour from code does not
        /// refresh controls already bound to the old one; the other MinHour properties behave the
        /// same.
        /// </summary>
        public MinHour ReprintBarcodeCheckTime
        {
            get
            {
                return m_timeReprintBarcode;
            }
            set
            {
                m_timeReprintBarcode = value;
            }
        }


        /// <summary>
        /// Same On/Off pattern as the reprint-barcode pair, over the birthday flag.
        /// </summary>
        public bool IsCustomerBirthdayCheckOn
        {
            get { return m_bIsCustomerBirthdayCheck; }

            set
            {
                m_bIsCustomerBirthdayCheck = value;
                NotifyOfPropertyChange(() => IsCustomerBirthdayCheckOff);
            }
        }

        public bool IsCustomerBirthdayCheckOff
        {
            get { return !m_bIsCustomerBirthdayCheck; }
            set
            {
                m_bIsCustomerBirthdayCheck = !value;
                NotifyOfPropertyChange(() => IsCustomerBirthdayCheckOn);
            }
        }

        /// <summary>
        /// Each read calls securityService.Authorize again; nothing is cached here. The three
        /// scheduler Enabled properties below work the same way with their own operation names.
        /// </summary>
        public bool CanViewConfig_S
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.Config_S); }
        }

        public bool EnaledScheStock
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.Sche_Stock); }
        }

        public bool EnabledScheCustomer
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.Sche_Customer); }
        }

        public bool EnabledScheCustNotGetBack
        {
            get { return securityService.Authorize(MivoLix.ListOperationName_New.Sche_CustNotGetBack); }
        }

        public MinHour CustomerBirthdayCheckTime
        {
            get
            {
                return m_timeCustomerBirthday;
            }
            set
            {
                m_timeCustomerBirthday = value;
            }
        }


        /// <summary>
        /// Same On/Off pattern, over the VIP flag.
        /// </summary>
        public bool IsCustomerVipCheckOn
        {
            get { return m_bIsCustomerVipCheck; }

            set
            {
                m_bIsCustomerVipCheck = value;
                NotifyOfPropertyChange(() => IsCustomerVipCheckOff);
            }
        }

        public bool IsCustomerVipCheckOff
        {
            get { return !m_bIsCustomerVipCheck; }
            set
            {
                m_bIsCustomerVipCheck = !value;
                NotifyOfPropertyChange(() => IsCustomerVipCheckOn);
            }
        }

        public MinHour CustomerVipCheckTime
        {
            get
            {
                return m_timeCustomerVip;
            }
            set
            {
                m_timeCustomerVip = value;
            }
        }

        /// <summary>
        /// Same On/Off pattern, over the daily sales report flag.
        /// </summary>
        public bool IsSendDailySalesReportCheckOn
        {
            get { return m_bIsSendDailySalesReportCheck; }

            set
            {
                m_bIsSendDailySalesReportCheck = value;
                NotifyOfPropertyChange(() => IsSendDailySalesReportCheckOff);
            }
        }

        public bool IsSendDailySalesReportCheckOff
        {
            get { return !m_bIsSendDailySalesReportCheck; }
            set
            {
                m_bIsSendDailySalesReportCheck = !value;
                NotifyOfPropertyChange(() => IsSendDailySalesReportCheckOn);
            }
        }

        /// <summary>
        /// The daily sales report has four independent send times, each with the same
        /// notification-free setter as the other MinHour properties.
        /// </summary>
        public MinHour SendDailySalesReportCheckTime
        {
            get
            {
                return m_timeSendDailySalesReport;
            }
            set
            {
                m_timeSendDailySalesReport = value;
            }
        }
        public MinHour SendDailySalesReportCheckTimeSecond
        {
            get
            {
                return m_timeSendDailySalesReportSecond;
            }
            set
            {
                m_timeSendDailySalesReportSecond = value;
            }
        }
        public MinHour SendDailySalesReportCheckTimeThird
        {
            get
            {
                return m_timeSendDailySalesReportThird;
            }
            set
            {
                m_timeSendDailySalesReportThird = value;
            }
        }
        public MinHour SendDailySalesReportCheckTimeFourth
        {
            get
            {
                return m_timeSendDailySalesReportFourth;
            }
            set
            {
                m_timeSendDailySalesReportFourth = value;
            }
        }

        /// <summary>
        /// These four strings are plain pass-throughs with no change notification.
        /// </summary>
        public string CustomerBirthdayRemind
        {
            get { return m_strCustomerBirthdayRemind; }
            set { m_strCustomerBirthdayRemind = value; }
        }

        public string VIPExpirationRemind
        {
            get { return m_strVIPExpirationRemind; }
            set { m_strVIPExpirationRemind = value; }
        }

        public string EmailAddress
        {
            get { return m_strEmailAddress; }
            set { m_strEmailAddress = value; }
        }

        public string EmailSubject
        {
            get { return m_strEmailSubject; }
            set { m_strEmailSubject = value; }
        }
        private string installCode = string.Empty;
        /// <summary>
        /// A non-empty value makes SaveSetting store it under the installation_code key;
        /// ConfirmCode must equal it exactly for validation to pass.
        /// </summary>
        public string InstallCode
        {
            get { return installCode; }
            set
            {
                installCode = value;
                NotifyOfPropertyChange(() => InstallCode);
            }
        }

        private string _confirmPassword = string.Empty;
        /// <summary>
        /// Compared with POS.ExportCustomerPassword by the indexer during SaveSetting; a mismatch
        /// records an error and stops the save.
        /// </summary>
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set
            {
                _confirmPassword = value;
                NotifyOfPropertyChange(() => ConfirmPassword);
            }
        }
        private string _confirmCode = string.Empty;
        public string ConfirmCode
        {
            get { return _confirmCode; }
            set
            {
                _confirmCode = value;
                NotifyOfPropertyChange(() => ConfirmCode);
            }
        }

        /// <summary>
        /// Acts only on true. A radio button that becomes unchecked sends false, and ignoring that
        /// keeps the type chosen by the newly checked button. For example, checking WhenClosing
        /// sets UploadType to WhenClosing, and the false sent by the Immediately button is dropped.
        /// </summary>
        private void _uploadSet(bool bValue, BriviRen.Framework.UploadType nSet)
        {
            if (bValue)
            {
                m_cfgPOS.UploadType = nSet;
                NotifyOfPropertyChange("IsUploadManual");
            }
        }

        /// <summary>
        /// Each IsUpload property maps one UploadType value onto a radio button, and its getter
        /// compares that value with m_cfgPOS.UploadType.
        /// </summary>
        public bool IsUploadImmediately
        {
            get { return m_cfgPOS.UploadType == BriviRen.Framework.UploadType.Immediately; }
            set { _uploadSet(value, BriviRen.Framework.UploadType.Immediately); }
        }
        public bool IsUploadWhenClosing
        {
            get { return BriviRen.Framework.UploadType.WhenClosing == m_cfgPOS.UploadType; }
            set { _uploadSet(value, BriviRen.Framework.UploadType.WhenClosing); }
        }
        public bool IsUploadManual
        {
            get { return BriviRen.Framework.UploadType.Manual == m_cfgPOS.UploadType; }
            set { _uploadSet(value, BriviRen.Framework.UploadType.Manual); }
        }

        /// <summary>
        /// Built lazily on first read with two fixed entries; later reads return the same
        /// collection.
        /// </summary>
        public ObservableCollection<string> Languages
        {
            get
            {
                if (m_listLanguages == null)
                {
                    m_listLanguages = new ObservableCollection<string>();
                    m_listLanguages.Add("English");
                    m_listLanguages.Add("Việt Nam");
                }
                return m_listLanguages;
            }
        }

        /// <summary>
        /// Assigning a new collection notifies, but InitReportTypes writes the backing field
        /// directly and raises no notification.
        /// </summary>
        public ObservableCollection<TypeInfo> ReportTypesList
        {
            get { return m_listReportTypes; }
            set
            {
                m_listReportTypes = value;
                NotifyOfPropertyChange(() => ReportTypesList);
            }
        }

        /// <summary>
        /// Becomes true when UpdateConfigInfo reports a restart is needed; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool IsNeedRestart
        {
            get
            {
                return m_bNeedRestart;
            }
        }

        /// <summary>
        /// Besides normal edits, SaveSetting raises this notification on purpose so bindings
        /// re-query the indexer's ReportUrl case.
        /// </summary>
        public string ReportUrl
        {
            get { return _reportURL; }
            set
            {
                _reportURL = value;
                NotifyOfPropertyChange(() => ReportUrl);
            }
        }
        #endregion

        #region Visibility
        /// <summary>
        /// Shown only for Counter clients. BankURLVisibility below uses the same test but reads the
        /// client type through Config.GetInstance.
        /// </summary>
        public Visibility TerminalIDVisibility
        {
            get
            {
                if (m_config.Terminal.ClientType == ClientType.Counter)
                            {
                                return Visibility.Visible;
                            }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shown only for Office clients, like TabSyncVisibility.
        /// </summary>
        public Visibility SyncAccountVisibility
        {
            get
            {
                if (ClientType.Office == m_config.Terminal.ClientType)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public Visibility BankURLVisibility
        {
            get
            {
                if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Hidden only for Office clients, so it shows for Counter and any other client type.
        /// </summary>
        public Visibility ImageLocationVisibility
        {
            get
            {
                if (m_config.Terminal.ClientType == ClientType.Office)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Shown to CALDAVIO clients, and also to district managers on any client.
        /// </summary>
        public Visibility TabStoreVisibility
        {
            get
            {
                // Role checks compare enum name text with List.Contains, which is case-sensitive.
                // UserRole.Manager.ToString() gives "Manager", so a role stored as "manager" would
                // not match.
                if (ClientType.Office == m_config.Terminal.ClientType ||
                    roleList.Contains(UserRole.Manager.ToString()))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility TabSyncVisibility
        {
            get
            {
                if (ClientType.Office == m_config.Terminal.ClientType)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Follows the Config_S permission, read through CanViewConfig_S on every call.
        /// </summary>
        public Visibility TabSystemVisibility
        {
            get
            {
                if (CanViewConfig_S)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shown only when the user's roles include Warehouse.
        /// </summary>
        public Visibility TabBarcodeVisibility
        {
            get
            {
                if (roleList.Contains(UserRole.Warehouse.ToString()))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Fixed values: the scheduler tab is always shown, and the merchandise and marketing
        /// groups below are always collapsed, whatever the client type or role.
        /// </summary>
        public Visibility TabSchedulerVisibility
        {
            get
            {
                return Visibility.Visible;
            }
        }

        public Visibility GroupMerchandiseScheduleVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }
        public Visibility GroupMarketingScheduleVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shown only to users with the Admin role.
        /// </summary>
        public Visibility GroupAdminScheduleVisibility
        {
            get
            {
                if (roleList.Contains(UserRole.Admin.ToString()))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        

        /// <summary>
        /// These three admin groups are always Visible; the Enabled properties above control
        /// whether their content can be used.
        /// </summary>
        public Visibility GroupAdminStockVisibility
        {
            get
            {
                    return Visibility.Visible;
            }
        }

        public Visibility GroupAdminCustomerBirthday
        {
            get
            {
                    return Visibility.Visible;
            }
        }

        public Visibility GroupAdminCustomerNotGetBack
        {
            get
            {
                    return Visibility.Visible;
            }
        }
        #endregion

        #region event
        /// <summary>
        /// Returns null when the probe call succeeds and the channel is open; otherwise returns a
        /// localized failure text. It is static, so it needs no view-model instance.
        /// </summary>
        public static string DoTestSyncWSConnection(string p_ServerUrl, string p_userName, string p_password, string p_dbCode)
        {
            string strResult = null;

            try
            {
                //Create proxy
                SyncWSClient service = new SyncWSClient();
                //Set endpage address to new value (domain name)
                var newAddress = new System.ServiceModel.EndpointAddress(service.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", p_ServerUrl));
                // The address above replaces every "https:/" in the configured endpoint URI with
                // p_ServerUrl, so whatever followed that prefix in the configured URI, from its
                // second slash on, is kept after the supplied server URL.
                service.Endpoint.Address = newAddress;
                // Null credentials are sent as empty strings.
                service.ClientCredentials.UserName.UserName = (p_userName == null) ? string.Empty : p_userName;
                service.ClientCredentials.UserName.Password = (p_password == null) ? string.Empty : p_password;

                dataFile fileData = new dataFile() { };
                // checkDownloads is only a probe. It sends a one-element lastDownload array of
                // defaults and the given dbCode, which OnTestSynchronizeWSConnection passes as
                // null; fileData is filled by ref but never read here.
                service.checkDownloads(new checkDownloadCriteria()
                {
                    lastDownload = new BriviRen.WSProxy.WcfSyncService.lastDownload[] { new BriviRen.WSProxy.WcfSyncService.lastDownload() { } },
                    dbCode = p_dbCode, 
                }, ref fileData);

                // A call that returns without error but leaves the channel in any state other than
                // Opened still counts as failure: the client is closed and the generic failure
                // text is returned.
                if (service.State != System.ServiceModel.CommunicationState.Opened)
                {
                    service.Close();
                    strResult = LanguageResource.FailedToOpenConnectionToSynchronizationWebService;
                }
            }
            catch (Exception ex)
            {
                // The first message prefers the inner exception's text, and the exception is
                // logged through the Data Access Policy before any branch below can return.
                strResult = (ex.InnerException == null) ? ex.Message : ex.InnerException.Message;
                ExceptionPolicy.HandleException(ex, "Data Access Policy");

                //kiểm tra loại Exception
                if (ex.InnerException is System.Net.WebException)
                {
                    // With a web error, an HTTP 401 Unauthorized response ends the method at once,
                    // returning the failure text followed by the authentication message on a new
                    // line.
                    var wEx = ex.InnerException as System.Net.WebException;
                    if (wEx.Response != null)
                    {
                        if (((System.Net.HttpWebResponse)wEx.Response).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            strResult = LanguageResource.FailedToOpenConnectionToSynchronizationWebService + "\n" + LanguageResource.AuthenticateFailMessage;
                            return strResult;
                        }
                    }

                    // For any other web error, the message becomes the WebException's own inner
                    // message, or its message when it has no inner exception.
                    strResult = (wEx.InnerException == null) ? wEx.Message : wEx.InnerException.Message;
                }

                // Every non-401 failure gets the same prefix. Example: a WebException with message
                // M and no inner exception yields the failure text, a newline, then M.
                strResult = LanguageResource.FailedToOpenConnectionToSynchronizationWebService + "\n" + strResult;
            }

            return strResult;
        }

        /// <summary>
        /// Opens a fresh RmsEntities context and reads the first config_tbl row to force a real
        /// connection; an empty table still succeeds, because FirstOrDefault then returns null. On
        /// failure it shows the error itself, with the inner message in brackets when there is one,
        /// and returns false, so callers only act on success.
        /// </summary>
        private bool DoTestLocalConnection()
        {
            RmsEntities db = null;
            try
            {
                using (db = new RmsEntities())
                {
                    var query = from o in db.config_tbl
                                select o;

                    query.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
                string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("DBConnErrorMessage");
                string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Configuration");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(string.Format("{0}\n[{1}]", strContent, 
                    (ex.InnerException == null) ? ex.Message : ex.InnerException.Message));
                return false;
            }
            db = null;

            return true;
        }

        /// <summary>
        /// Shows only the success message; the failure dialog comes from DoTestLocalConnection.
        /// </summary>
        public void OnTestLocalDatabaseConnection()
        {
            if (DoTestLocalConnection())
            {
                XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
                string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("DBConnSuccessMessage");
                string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Configuration");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(strContent);
            }
        }

        /// <summary>
        /// Only CALDAVIO clients test the sync service. Other client types always return true. The
        /// failure text is logged, not shown.
        /// </summary>
        public bool OnTestSynchronizeWSConnection()
        {
            if (Terminal == null)
            {
                logWriter.Write("ConfigurationModel.OnTestSynchronizeWSConnection(): ERROR - 'Terminal' is NULL");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(LanguageResource.ThereIsAnErrorOccurredPleaseContactYourAdministrator);
            }

            if (ClientType.Office == Terminal.ClientType)
            {
                // Only the terminal's URL and credentials are tested here; the database code
                // argument is null.
                string strResult = DoTestSyncWSConnection(Terminal.ServerURL, Terminal.ServerUser, Terminal.ServerPass, null);

                if (strResult != null)
                {
                    Logger.Write("An exception in OnTestSynchronizeWSConnection " + strResult, "General");
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The guard reduces to this: continue only for an Office client whose roles include Admin.
        /// For anyone else m_listReportTypes is left as it was, which is null unless something
        /// assigned it.
        /// </summary>
        private void InitReportTypes()
        {
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType != BriviRen.Framework.ClientType.Office ||
                (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office &&
                    !roleList.Contains(UserRole.Admin.ToString())))
            {
                return;
            }
            m_listReportTypes = new ObservableCollection<TypeInfo>();
            // The using block disposes the context from m_config.DBEntity when done. A query
            // failure is handled by policy and leaves the list holding whatever types were added
            // before the error, possibly none.
            using (var db = m_config.DBEntity)
            {
                try
                {
                    var vsTypes = (from o in db.type_tbl
                                   where o.type_class == "REPORT_TYPE" && o.delete_flag == false
                                   select o);
                    foreach (var var in vsTypes)
                    {
                        m_listReportTypes.Add(new TypeInfo(var.type_code, var.type_name));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "Data Access Policy");
                }
            }
        }

        #region Ham phu tro

        /// <summary>
        /// Lets the user pick an existing .exe, starting from currentPath. Only a false dialog
        /// result returns null; true or null returns dlg.FileName.
        /// </summary>
        private string GetFileLocation(string currentPath)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = currentPath;
            dlg.CheckPathExists = true;
            dlg.CheckFileExists = true;
            dlg.Multiselect = false;
            dlg.Filter = "Executable Files|*.exe";

            bool? result = BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowOpenFileDialog(dlg);
            // App._fpreset runs after every dialog, whatever the user chose.
            App._fpreset();
            if (result != false)
            {
                return dlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// Shows the shell folder browser and returns the chosen folder's path, or null when
        /// BrowseForFolder returns no folder because the user cancelled.
        /// </summary>
        private string GetFilePath(string currentPath)
        {
            Shell shell = new Shell();
            Folder2 folder = (Folder2)shell.BrowseForFolder(0, "Select a directory", 0x200 | 0x40);
            if (folder != null)
            {
                return folder.Self.Path;
            }
            return null;
        }

        private void UpdateFromData()
        {
        }


        /// <summary>
        /// Sends the configs through the upload service resolved from the container. Errors are
        /// handled here and not rethrown: they are logged by policy and shown as a web service
        /// error. So SaveSetting's catch around this call is not reached, and the local commit that
        /// follows still runs.
        /// </summary>
        private void CommitToServer(ConfigVO[] configs)
        {
            try
            {
                ISyncUploadServices syncUploadServices = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                syncUploadServices.SaveConfigs(configs);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
                string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("InvokeWebserviceError");
                string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Configuration");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strContent);
            }
        }

        /// <summary>
        /// Saves each key/value pair through the local master service and passes
        /// allowOverideFromSever through unchanged. SaveSetting passes true when server sync is
        /// allowed and false otherwise. The first failing pair stops the loop, leaving earlier
        /// pairs saved, and shows a database update error instead of throwing.
        /// </summary>
        private void CommitToDatabase(ConfigVO[] configs, bool allowOverideFromSever = true)
        {
            try
            {
                foreach (ConfigVO vo in configs)
                {

                    // The service is resolved again from the container for every pair.
                    IMasterLocalService m_masterLocalService =
                        CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
                    m_masterLocalService.SaveConfig(vo.configKey, vo.configValue, allowOverideFromSever);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
                XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
                string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("DBUpdateErrorMessage");
                string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Configuration");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strContent);
            }
            finally
            {
                // Shared SQL connections are closed whether the loop succeeds, fails, or has no
                // configs to save.
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Asks the customer web service to recheck member levels, then shows the
        /// InvokedWebserviceAsync message. If dataService is not an ISSMBussinessService, or the
        /// proxy is not a CustomerWSClient, the cast or the call on null throws. The catch then
        /// shows the generic Error text and logs under Server Policy.
        /// </summary>
        public void OnRunImmediatelyVIPExpiration()
        {
            XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
            string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Information");
            try
            {
                var customerService = ((ISSMBussinessService)dataService).GetWsProxy<CustomerWS>() as CustomerWSClient;
                customerService.checkAndChangeMemberLevel();

                string strSuccess = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("InvokedWebserviceAsync");
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowInformationMessage(strSuccess);
            }
            catch (Exception ex)
            {
                BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Error"));
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }
        }

        #endregion

        #region Conrol Button Click

        /// <summary>
        /// Validates, saves the configs for the client type, applies terminal settings, and closes
        /// the view; several steps can end it early, leaving the view open.
        /// </summary>
        public void SaveSetting()
        {
            // Validation has two phases. While _getError is true, the ReportUrl notification and
            // Revalidate make bindings call the indexer for ReportUrl, ConfirmCode and
            // ConfirmPassword, and any error sets _hasError. After _getError goes back to false,
            // the indexer returns null while the user keeps editing.
            this._getError = true;
            this.NotifyOfPropertyChange(() => ReportUrl);
            this.Revalidate();
            this._getError = false;
            // When validation failed nothing is saved and the view stays open; the last line of
            // the method clears _hasError for the next attempt.
            if (!this._hasError)
            {
                bool bRestartNeeded = false;
                bool bLanguageChanged = false;
                XmlDataProvider accessor = (XmlDataProvider)Application.Current.Resources["Language"];
                string strCaption = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("Configuration");
                if (ClientType.Office == BriviRen.Framework.Config.GetInstance.Terminal.ClientType)
                {
                    // This emptiness check runs before the length check below, so DBCode.Trim() is
                    // never called on null.
                    if ((string.IsNullOrEmpty(m_cfgStore.ID) == true) || (string.IsNullOrEmpty(m_cfgStore.DBCode) == true))
                    {
                        string strMessage = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("IDCodeMustNotEmpty");
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strMessage);
                        return;
                    }
                    // On an CALDAVIO client the database code must be exactly 3 characters after
                    // trimming. For example, " AB1 " is accepted and "AB" is rejected. ID and
                    // DBCode must also be non-empty.
                    if (3 != m_cfgStore.DBCode.Trim().Length)
                    {
                        string strMessage = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("DBCodeMustThreeLetter");
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strMessage);
                        return;
                    }
                }
                // configs holds only the UI-mapped POS pairs and is reused for every save target
                // below.
                ConfigVO[] configs = GetConfigsKey_Mapping_With_UI();
                if (ClientType.Office == BriviRen.Framework.Config.GetInstance.Terminal.ClientType)
                {
                    // lưu vào server
                    if (POS.IsAllowSyncDataFromserver)
                    {
                        // CommitToServer and CommitToDatabase catch their own errors and show
                        // dialogs, so these catches only log what escapes them, and a server
                        // failure does not stop the local save.
                        try
                        {
                            try
                            {
                                CommitToServer(configs);
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(string.Format("An exception CommitToServer(arrConfig) {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                            try
                            {
                                // lưu vào local
                                CommitToDatabase(configs);
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(string.Format("An exception CommitToDatabase(arrConfig, true) {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(string.Format("An Exception in push data config to server {0}\n{1}", ex.Message, ex.StackTrace), "General");
                        }
                    }
                    else
                    {
                        // lưu vào local
                        CommitToDatabase(configs, false);
                    }
                }
                else
                {
                    // Any client other than CALDAVIO saves through the master data service. A failure
                    // there ends the save before the terminal settings are applied.
                    try
                    {
                        // luu vao table_config
                        ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                        masterDataService.SaveConfigs(configs);
                    }
                    catch (Exception ex)
                    {
                        ExceptionPolicy.HandleException(ex, "Data Access Policy");
                        string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("InvokeWebserviceError");
                        BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strContent);
                        return;
                    }
                }
                // Only a changed database setting triggers a connection test. A failed test ends
                // the save after the configs were already written above; the terminal settings are
                // not applied and the view stays open.
                if (m_cfgTerminal.IsDatabaseChanged(m_config.Terminal) == true)
                {
                    if (!DoTestLocalConnection())
                    {
                        return;
                    }
                }

                // The language comparison is taken before UpdateConfigInfo runs, against the
                // current m_config.Terminal.
                bLanguageChanged = m_cfgTerminal.IsLanguageChanged(m_config.Terminal);
                // The report URL is written both to the edited terminal and directly to the global
                // terminal, so the global value changes even if UpdateConfigInfo then fails.
                m_cfgTerminal.URLReport = ReportUrl;
                ((TerminalInfo)Config.GetInstance.Terminal).URLReport = ReportUrl;
                // Save config info.
                if (m_config.UpdateConfigInfo(m_cfgTerminal, m_cfgStore, m_cfgPOS, true, out bRestartNeeded, false) == false)
                {
                    // On failure the language is not reapplied, but bRestartNeeded is still
                    // checked below with whatever UpdateConfigInfo set.
                    string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("DBUpdateErrorMessage");
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(strContent);
                }
                else if (bLanguageChanged)
                {
                    App.OnReflectChangeLanguageResource();
                }

                if (bRestartNeeded)
                {
                    // IsNeedRestart keeps this true for the rest of the instance's life.
                    m_bNeedRestart = bRestartNeeded;
                    string strContent = LanguageDOM.GetLanguageInstance(accessor).GetLanguageByTagName("RequireRestartMessage");
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(strContent);
                }
                // A non-empty InstallCode is saved through the opposite services from the main
                // save: the master data service for Office clients and the upload service for
                // others. No try surrounds these calls, so a failure propagates out of SaveSetting
                // before the view closes.
                if (InstallCode != string.Empty)
                {
                    ConfigVO installCode = new ConfigVO();
                    installCode.configKey = "installation_code";
                    installCode.configValue = InstallCode;
                    if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Office)
                    {
                        ISSMMasterDataService masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
                        masterDataService.SaveConfigs(new ConfigVO[] { installCode });
                    }
                    else
                    {
                        ISyncUploadServices syncUploadServices = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                        syncUploadServices.SaveConfigs(new ConfigVO[] { installCode });
                    }
                }
                // These steps run even when UpdateConfigInfo reported failure, because that branch
                // does not return.
                Application.Current.Resources["Language"] = null;
                TryClose();
            }

            _hasError = false;
        }

        /// <summary>
        /// Keeps only the POS.MapConfigs keys that Config.CheckConfigKeyIsMappingWithUI accepts.
        /// updateDateSpecified is set so the optional updateDate is serialized into the WCF
        /// message. DateTime.Now is read once per entry, so the timestamps can differ slightly. An
        /// empty map gives an empty array, which CommitToDatabase treats as nothing to save.
        /// </summary>
        private ConfigVO[] GetConfigsKey_Mapping_With_UI()
        {
            List<ConfigVO> ret = new List<ConfigVO>();
            foreach (KeyValuePair<string, string> item in POS.MapConfigs)
            {
                if (Config.CheckConfigKeyIsMappingWithUI(item.Key))
                {
                    ret.Add(new ConfigVO()
                    {
                        configKey = item.Key,
                        configValue = item.Value,
                        updateDate = DateTime.Now,
                        updateDateSpecified = true
                    });
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// True only during SaveSetting's validation step; it gates every indexer check.
        /// </summary>
        private bool _getError = false;

        /// <summary>
        /// Set by any failing indexer case and cleared by a valid ReportUrl case or at the end of
        /// SaveSetting.
        /// </summary>
        private bool _hasError = false;

        /// <summary>
        /// The object-level error is always null; all errors come from the per-property indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// WPF calls this with the bound property name. Outside validation it returns null for
        /// every name, and names other than the three cases always return null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (this._getError)
                {
                    string strColumnName = columnName;
                    switch (strColumnName)
                    {
                        // SaveSetting notifies ReportUrl first, so this case runs before the
                        // others. An empty or null address sets _hasError and blocks the save.
                        case "ReportUrl":
                            if (this.ReportUrl == null || string.Empty.Equals(this.ReportUrl))
                            {
                                // The returned error text is the literal "ReportURL", not a
                                // localized resource.
                                result = "ReportURL";
                                this._hasError = true;
                                break;
                            }
                            else this._hasError = false;
                            
                            break;
                        case "ConfirmCode":
                            // Ordinal, case-sensitive comparison: InstallCode "ab1" with
                            // ConfirmCode "AB1" fails, while two empty strings pass.
                            if (!this.ConfirmCode.Equals(this.InstallCode))
                            {
                                result = LanguageResource.ConfirmInstallCodeIsWrong;
                            }
                            break;
                        case "ConfirmPassword":
                            // Passes while ConfirmPassword still equals the value the constructor
                            // copied from POS, unless either side has been edited since.
                            if (!this.ConfirmPassword.Equals(this.POS.ExportCustomerPassword))
                            {
                                result = LanguageResource.ConfirmExportCustomerPasswordIsWrong;
                            }
                            break;
                    }
                }
                // Any non-null result blocks the save; this is how the ConfirmCode and
                // ConfirmPassword cases set _hasError, since they do not set it themselves.
                if (result != null)
                {
                    this._hasError = true;
                }
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Reassigning each property to itself runs its setter, whose change notification makes
        /// bindings call the indexer again for that name while _getError is true.
        /// </summary>
        private void Revalidate()
        {
            this.ConfirmCode = this.ConfirmCode;
            this.ConfirmPassword = this.ConfirmPassword;
        }

        /// <summary>
        /// Cancelling the picker leaves ImagePath unchanged; a chosen folder replaces it and
        /// notifies "Store" so every binding under Store refreshes.
        /// </summary>
        public void OnBrowseImageLocation()
        {
            string strPath = GetFilePath(m_cfgStore.ImagePath);
            if (strPath != null)
            {
                m_cfgStore.ImagePath = strPath;
                NotifyOfPropertyChange("Store");
            }
        }

        /// <summary>
        /// Same pattern, but through the .exe file picker rather than the folder browser.
        /// </summary>
        public void OnBrowseBarcodeExeLocation()
        {
            string strPath = GetFileLocation(m_cfgStore.BarcodeAppPath);
            if (strPath != null)
            {
                m_cfgStore.BarcodeAppPath = strPath;
                NotifyOfPropertyChange("Store");
            }
        }

        /// <summary>
        /// The barcode input and output handlers below use the folder browser with the same cancel
        /// and notify behavior.
        /// </summary>
        public void OnBrowseBarcodeInputLocation()
        {
            string strPath = GetFilePath(m_cfgStore.BarcodeInput);
            if (strPath != null)
            {
                m_cfgStore.BarcodeInput = strPath;
                NotifyOfPropertyChange("Store");
            }
        }

        public void OnBrowseBarcodeOutputLocation()
        {
            string strPath = GetFilePath(m_cfgStore.BarcodeOutput);
            if (strPath != null)
            {
                m_cfgStore.BarcodeOutput = strPath;
                NotifyOfPropertyChange("Store");
            }
        }
        /// <summary>
        /// The input is a comma-separated list of quoted type codes, such as "'A','B'". Each token
        /// is compared case-insensitively with the quote-wrapped Type, and the first matching entry
        /// is checked. Tokens are not trimmed, so "'A', 'B'" checks A but not B, whose token is "
        /// 'B'".
        /// </summary>
        protected void ParseReportTypes(string strReportTypes)
        {
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType != BriviRen.Framework.ClientType.Office ||
                (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office &&
                    !roleList.Contains(UserRole.Admin.ToString())))
            {
                // For anyone but an Office admin, the string is stored as-is for BuildReportTypes
                // and m_listReportTypes is not touched.
                m_strReportTypesBak = strReportTypes;
                return;
            }
            // A null or empty string leaves every entry's Checked state as it was.
            if (string.IsNullOrEmpty(strReportTypes))
            {
                return;
            }
            string[] arrTypes = strReportTypes.Split(',');
            foreach (string strType in arrTypes)
            {
                // On this path m_listReportTypes must already be filled by InitReportTypes.
                foreach (TypeInfo var in m_listReportTypes)
                {
                    if (string.Compare("'" + var.Type + "'", strType, true) == 0)
                    {
                        var.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Static, so one value is shared by every instance and can be read without one; nothing in
        /// this class reads them.
        /// </summary>
        public static bool UseConfigForLocal = false;
        public static bool UseConfigForAllCounter = true;

        /// <summary>
        /// Inverse of ParseReportTypes: checked types are joined as quoted codes, so checking A and
        /// C gives "'A','C'". It returns null, not an empty string, when nothing is checked.
        /// </summary>
        protected string BuildReportTypes()
        {
            string strTypes = null;

            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType != BriviRen.Framework.ClientType.Office ||
                (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office &&
                    !roleList.Contains(UserRole.Admin.ToString())))
            {
                // Non-admins get back exactly what ParseReportTypes stored, which is null if it
                // was never called.
                return m_strReportTypesBak;
            }
            foreach (TypeInfo var in m_listReportTypes)
            {
                if (var.Checked)
                {
                    if (strTypes == null)
                        strTypes = "'" + var.Type + "'";
                    else
                        strTypes += ",'" + var.Type + "'";
                }
            }

            return strTypes;
        }
    }
}
