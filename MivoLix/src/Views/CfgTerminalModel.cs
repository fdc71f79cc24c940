/*
 * Drives a two-step terminal setup wizard page. Step one picks Counter (POS) or Office mode and,
 * for Counter with OverwriteDB set, runs a local database install script. Step two takes a
 * division, service URL, store and install code. Division choices and their report URLs come from
 * DivisionConfig.xml beside the executing assembly; the constructor reads it once, and
 * LoadDivisions rereads a section when a mode is picked. GetStoreList fills the stores from the
 * inventory service and records the server URL and terminal ID on MainView.Terminal. On finish,
 * SaveConfig validates through the IDataErrorInfo indexer, checks the install code with the master
 * data service and saves the terminal remotely and locally, after which OnDone registers the
 * synchronizer and closes the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Transactions;
using System.Xml;
using System.Runtime.CompilerServices;
using BriviRen.Services.LocalService;
using BriviRen.Framework;
using BriviRen.Framework.Configurable;
using System.IO;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Security;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Cache;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy;
using System.Threading;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Win32;
using MivoLix.Views.Common;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace MivoLix.Views
{
    class CfgTerminalModel : ICfgPageModel, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Validate clears this when a required field is empty; SaveConfig resets it to true before
        /// validating, so true after that pass means every checked field had a value.
        /// </summary>
        bool HasError = true;
        /// <summary>
        /// While true, GetStoreList queries the services; it turns false after a successful load
        /// and UrlChange turns it back on, so the same URL is not queried twice.
        /// </summary>
        bool LoadStore = true;
        /// <summary>
        /// Wizard step, 1 or 2; ShowStep1, ShowStep2 and the CanGo properties all read it.
        /// </summary>
        int currentStep = 1;
        private bool _posMode = true;
        private bool _overwriteDB = true;
        /// <summary>
        /// Campaign address from the chosen section's emailSMSCampaign node; SaveConfig copies it
        /// to the terminal.
        /// </summary>
        string str_emailSmsCampaign = "";
        /// <summary>
        /// Root of DivisionConfig.xml, kept so LoadDivisions can reread another section; it stays
        /// null if the file could not be loaded, and LoadDivisions then does nothing.
        /// </summary>
        XmlNode divisionConfig;

        ObservableCollection<string> m_listLanguages;
        public ObservableCollection<string> Languages
        {
            get
            {
                // Built on first read with the two language names and reused afterwards.
                if (m_listLanguages == null)
                {
                    m_listLanguages = new ObservableCollection<string>();
                    m_listLanguages.Add("English");
                    m_listLanguages.Add("Việt Nam");
                }
                return m_listLanguages;
            }
        }

        private ValueObject _division;
        public ValueObject Division
        {
            get { return _division; }
            // Setting a division copies its Value as the service URL and derives the report
            // service URL by appending "-report", so a Value of X gives X-report.
            set
            {
                _division = value;
                _serviceUrl = _division.Value;
                _serviceReportUrl = _serviceUrl + "-report";
                // The report URL is found by matching labels in the list built from ReportUrl
                // nodes; with no match, reportUrl keeps whatever it held before, and SaveConfig
                // stores that.
                foreach (ValueObject valOb in _urlreportList)
                {
                    if (valOb.Label.Equals(_division.Label))
                    {
                        reportUrl = valOb.Value;
                        break;
                    }
                }
                // The store list is replaced with an empty one because the stores came from the
                // previous division's service; GetStoreList refills it.
                _storeList = new BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO>();
                NotifyOfPropertyChange(() => Division);
                NotifyOfPropertyChange(() => ServiceUrl);
                NotifyOfPropertyChange(() => ServiceReportUrl);
                NotifyOfPropertyChange(() => StoreList);
            }
        }
        private string _serviceUrl;
        public string ServiceUrl
        {
            get { return _serviceUrl; }
            set
            {
                // Editing the URL directly also overwrites any hand-entered report URL with the
                // derived "-report" form.
                _serviceUrl = value;
                _serviceReportUrl = _serviceUrl + "-report";
                NotifyOfPropertyChange(() => ServiceUrl);
                NotifyOfPropertyChange(() => ServiceReportUrl);
            }
        }
        /// <summary>
        /// True only during SaveConfig's notification pass; outside it the indexer reports no
        /// errors, so fields show no messages while the user is still typing.
        /// </summary>
        bool validate = false;
        /// <summary>
        /// Report URL of the selected division; SaveConfig stores it on the terminal as URLReport.
        /// </summary>
        string reportUrl;
        public string ServiceReportUrl
        {
            get { return _serviceReportUrl; }
            set
            {
                _serviceReportUrl = value;
                NotifyOfPropertyChange(() => ServiceReportUrl);
            }
        }

        private string _serviceReportUrl;
        /// <summary>
        /// Pairs of report URL and division name; the Division setter matches them by label.
        /// </summary>
        private ObservableCollection<ValueObject> _urlreportList;
        public ObservableCollection<ValueObject> UrlreportList
        {
            get { return _urlreportList; }
            set { _urlreportList = value; }
        }
        private ObservableCollection<ValueObject> _divisionList;
        public ObservableCollection<ValueObject> DivisionList
        {
            get { return _divisionList; }
            set { _divisionList = value; }
        }
        private string _selectedStore;
        public string SelectedStore
        {
            get { return _selectedStore; }
            set
            {
                _selectedStore = value;
                NotifyOfPropertyChange(() => SelectedStore);
            }
        }

        private BindableCollection<inventoryVO> _storeList;
        public BindableCollection<inventoryVO> StoreList
        {
            get { return _storeList; }
            set
            {
                _storeList = value;              
                NotifyOfPropertyChange(() => StoreList);
            }
        }

        private inventoryVO _selectedItemStore;

        public inventoryVO SelectedItemStore
        {
            get { return _selectedItemStore; }
            set { _selectedItemStore = value; NotifyOfPropertyChange(() => SelectedItemStore); }
        }
        private Config.StoreInfo _store;
        public Config.StoreInfo Store
        {
            get { return _store; }
        }

        /// <summary>
        /// Master data client, rebuilt by GetStoreList and SaveConfig against the current server
        /// URL.
        /// </summary>
        MasterWSClient configWS;

        string installCode;
        public string InstallCode
        {
            get { return installCode; }
            set { installCode = value; NotifyOfPropertyChange(() => InstallCode); }
        }

        public bool OverwriteDB
        {
            get { return _overwriteDB; }
            set { _overwriteDB = value; }
        }

        public string DatabaseIP { get; set; }

        public bool PosMode
        {
            get { return _posMode; }
            set
            {
                // Whatever the value, the client type is set to Counter. Only true reloads the
                // Counter divisions. WSPassVisibility is refreshed because it follows PosMode.
                _posMode = value;
                NotifyOfPropertyChange(() => PosMode);
                NotifyOfPropertyChange(() => WSPassVisibility);
                this.MainView.Terminal.ClientType = ClientType.Counter;
                if (value)
                {
                    LoadDivisions("Counter");
                }
            }
        }
        /// <summary>
        /// The step 1 panel is visible only while currentStep is 1; ShowStep2 below does the same
        /// for step 2.
        /// </summary>
        public Visibility ShowStep1
        {
            get
            {
                if (currentStep != 1)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public Visibility ShowStep2
        {
            get
            {
                if (currentStep != 2)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Reads the divisions for the client type already saved in Config, then starts building
        /// the store info on a background thread.
        /// </summary>
        public CfgTerminalModel()
        {
            _divisionList = new ObservableCollection<ValueObject>();
            _urlreportList = new ObservableCollection<ValueObject>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNodeList divisionNodeList = null;


            #region Default Value
            // Default local SQL Server Express instance offered for the database step.
            DatabaseIP = @".\SQLEXPRESS";
            #endregion
            try
            {
                #region Division

                // The file is looked up next to the executing assembly, not in the current
                // directory.
                string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\DivisionConfig.xml";
                xmlDoc.Load(configFile);

                XmlNode rootNode = xmlDoc.DocumentElement;
                divisionConfig = rootNode;
                // The division list starts from the client type saved before this page opens;
                // picking a mode on this page loads that mode's divisions through LoadDivisions.
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    divisionNodeList = rootNode.SelectNodes("Office/Divisions/Division");
                    str_emailSmsCampaign = rootNode.SelectSingleNode("Office/emailSMSCampaign").InnerText;
                }
                else
                {
                    divisionNodeList = rootNode.SelectNodes("Counter/Divisions/Division");
                    str_emailSmsCampaign = rootNode.SelectSingleNode("Counter/emailSMSCampaign").InnerText;
                }
                if (divisionNodeList != null)
                {
                    foreach (XmlNode divisionNode in divisionNodeList)
                    {
                        // Each Division node must carry url and name attributes, which become
                        // Value and Label. A missing attribute throws to the catch below, leaving
                        // the divisions read so far in the lists.
                        _divisionList.Add(new ValueObject(divisionNode.Attributes["url"].InnerText, divisionNode.Attributes["name"].InnerText));
                        if (divisionNode.ChildNodes != null)
                        {
                            // ReportUrl is optional; a division without it gets no report entry,
                            // so selecting that division leaves reportUrl unchanged.
                            XmlNode reportUrlNode = divisionNode.SelectSingleNode("ReportUrl");
                            if (reportUrlNode != null)
                            {
                                _urlreportList.Add(new ValueObject(reportUrlNode.InnerText, divisionNode.Attributes["name"].InnerText));
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Load failures are only logged; the page then opens with whatever divisions were
                // read, possibly none.
                Logger.Write(ex.Message);
            }
            // _store stays null until this thread finishes; GetStoreList and SaveConfig write to
            // it, so both depend on it having been assigned.
            ThreadStart t = new ThreadStart(() =>
            {
                _store = new Config.StoreInfo(Config.GetInstance.Store);
            }
            );
            new Thread(t).Start();

        }

        /// <summary>
        /// Fills the divisions, their report URLs and the campaign address from the section of
        /// DivisionConfig.xml for the mode just picked, "Office" or "Counter".
        /// </summary>
        private void LoadDivisions(string section)
        {
            if (divisionConfig == null)
            {
                return;
            }
            // Both lists are cleared first so the other mode's divisions do not remain; the view
            // sees the changes because the same observable instances are kept.
            _divisionList.Clear();
            _urlreportList.Clear();
            foreach (XmlNode divisionNode in divisionConfig.SelectNodes(section + "/Divisions/Division"))
            {
                _divisionList.Add(new ValueObject(divisionNode.Attributes["url"].InnerText, divisionNode.Attributes["name"].InnerText));
                XmlNode reportUrlNode = divisionNode.SelectSingleNode("ReportUrl");
                if (reportUrlNode != null)
                {
                    _urlreportList.Add(new ValueObject(reportUrlNode.InnerText, divisionNode.Attributes["name"].InnerText));
                }
            }
            // The section must contain an emailSMSCampaign node; without one this throws to the
            // PosMode or HOMode setter that called it.
            str_emailSmsCampaign = divisionConfig.SelectSingleNode(section + "/emailSMSCampaign").InnerText;
        }
        /// <summary>
        /// Returns true only when the install code is accepted, the sync connection test passes,
        /// the terminal is saved remotely and the local configuration update succeeds; each failure
        /// shows a message and yields false.
        /// </summary>
        private bool SaveConfig()
        {
            bool result = false;
            try
            {
                bool syncFlag = false;
                // Customer prefix kept when no counter brand matches the selected store's brand.
                string sysCode = "C";
                XmlDataProvider lang = (XmlDataProvider)Application.Current.Resources["Language"];
                LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Configuration");


                // With validate on, raising these notifications lets bindings that read the
                // indexer call Validate, which clears HasError for any empty field. The store is
                // skipped for Office clients, which pick no store.
                validate = true;
                HasError = true;
                NotifyOfPropertyChange(() => Division);
                NotifyOfPropertyChange(() => ServiceUrl);
                NotifyOfPropertyChange(() => ServiceReportUrl);
                if (MainView.Terminal.ClientType != ClientType.Office)
                {
                    NotifyOfPropertyChange(() => SelectedStore);
                }
                NotifyOfPropertyChange(() => InstallCode);
                validate = false;
                // True here means no validated field was empty.
                if (HasError)
                {
                    configWS = new BriviRen.WSProxy.WcfMasterDataService.MasterWSClient();
                    // The proxy's configured endpoint serves as a template: its "https:/" text is
                    // replaced by the service URL, so whatever followed it, such as "/host/path",
                    // is appended to ServiceUrl.
                    EndpointAddress newAddress = new EndpointAddress(configWS.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", ServiceUrl));
                    configWS.Endpoint.Address = newAddress;
                    configWS.ClientCredentials.UserName.UserName = MainView.Terminal.ServerUser;
                    configWS.ClientCredentials.UserName.Password = MainView.Terminal.ServerPass;
                    // The server checks the install code before anything is written to
                    // MainView.Terminal.
                    if (configWS.validateInstallation(InstallCode))
                    {
                        //save ServiceURL, Division name, ReportURL here
                        MainView.Terminal.Division = _division.Label;
                        MainView.Terminal.ServerURL = _serviceUrl;
                        MainView.Terminal.ServerReportURL = _serviceReportUrl;
                        MainView.Terminal.URLReport = reportUrl;
                        MainView.Terminal.EmailSmsCampaign = str_emailSmsCampaign;
                        // The processor ID identifies this machine when its terminal record is
                        // fetched together with the install code.
                        string id = Config.GetProcessorID();
                        BriviRen.WSProxy.WcfMasterDataService.terminalVO vo = new BriviRen.WSProxy.WcfMasterDataService.terminalVO();


                        vo = configWS.getTerminal(id, InstallCode);
                        // A null result from the connection test means success; any other value
                        // aborts with the web service error.
                        if (ConfigurationModel.DoTestSyncWSConnection(MainView.Terminal.ServerURL, MainView.Terminal.ServerUser, MainView.Terminal.ServerPass, vo.dbCode) == null)
                        {
                            //save Terminal/Store info here
                            MainView.Terminal.ID = vo.terminalCode;
                            _store.DBCode = vo.dbCode;

                            // Office terminals are saved with no store code; Counter terminals
                            // take the ID and name of the store picked in step 2.
                            if (MainView.Terminal.ClientType == ClientType.Office)
                            {
                                _store.ImagePath = MainView.ImagePath;
                                vo.storeCode = null;
                            }
                            else
                            {
                                _store.ID = _selectedStore;
                                _store.Name = _selectedItemStore.inventoryName;
                                _store.ImagePath = MainView.ImagePath;
                                vo.storeCode = SelectedStore;
                            }

                            configWS.saveTerminal(vo);
                            // Writes the terminal and store info to the local configuration; its
                            // return value becomes this method's result.
                            result = Config.GetInstance.UpdateConfigInfo(MainView.Terminal as ITerminalInfo, _store, null, true, out syncFlag, true);   
                        }
                        else
                        {
                            DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("InvokeWebserviceError"));
                            return false;
                        }
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("ErrorInstallCode"));
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                // The Counter steps below still run when the local update failed; the return value
                // reports that failure.
                if (!result)
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("DBUpdateErrorMessage"));
                }


                // Reads the client type from the saved configuration, which UpdateConfigInfo has
                // just written.
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {

                    // Runs before the prefix lookup; an exception from DownloadSequence lands in
                    // the catch below and makes the save fail.
                    DownloadSequence();
                    MasterWSClient ws1 = new BriviRen.WSProxy.WcfMasterDataService.MasterWSClient();
                    EndpointAddress newAddress = new EndpointAddress(ws1.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", MainView.Terminal.ServerURL));
                    ws1.Endpoint.Address = newAddress;
                    ws1.ClientCredentials.UserName.UserName = MainView.Terminal.ServerUser;
                    ws1.ClientCredentials.UserName.Password = MainView.Terminal.ServerPass;
                    BriviRen.WSProxy.WcfMasterDataService.categorySCO cate = new BriviRen.WSProxy.WcfMasterDataService.categorySCO();
                    cate.categoryClass = "BRAND";
                    cate.categoryCodes = new string[] { SelectedItemStore.brandCode };
                    // Fetches all counter brands and searches them for the selected store's brand
                    // code; the first match's prefix replaces the default.
                    var brands = ws1.getCounterBrands();
                    if (brands != null && brands.Count() > 0)
                    {
                        foreach (var item in brands)
                        {
                            if (item.counterBrandCode.Equals(SelectedItemStore.brandCode))
                            {
                                sysCode = item.prefix;
                                break;
                            }
                        }
                    }

                    // Stores the prefix locally under CustomerPrefix, whether it is the default or
                    // a matched one.
                    CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IMasterLocalService>().SaveConfig("CustomerPrefix", sysCode, true);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those from web service calls and the sequence download,
                // is logged with its stack trace and reported as a web service error.
                Logger.Write(string.Format("An exception on SaveConfig()  {0}\n{1}", ex.Message, ex.StackTrace), "General");
                XmlDataProvider lang = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("InvokeWebserviceError"));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Lets the user pick an image folder; cancelling yields null and leaves ImagePath
        /// unchanged.
        /// </summary>
        public void OnImageLocation()
        {
            Shell32.Shell shell = new Shell32.Shell();
            Shell32.Folder2 folder = (Shell32.Folder2)shell.BrowseForFolder(0, "Select a directory", 576, Missing.Value);

            if (folder != null)
            {
                MainView.ImagePath = folder.Self.Path;

                NotifyOfPropertyChange("MainView");
            }
        
        }

        /// <summary>
        /// Loads the stores for the given service URL and this machine's terminal record. Does
        /// nothing before a division is chosen, for an empty URL, or after a successful load until
        /// UrlChange re-arms it.
        /// </summary>
        public void GetStoreList(string Url)
        {
            if (LoadStore == true && _division != null && !String.Empty.Equals(Url))
            {
                // The terminal's server URLs are set first so the endpoints below are built from
                // this URL.
                MainView.Terminal.ServerURL = Url;
                MainView.Terminal.ServerReportURL = Url + "-report";
                try
                {
                    InventoryWSClient client = new BriviRen.WSProxy.WcfInventoryService.InventoryWSClient();
                    EndpointAddress newAddress = new EndpointAddress(client.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", MainView.Terminal.ServerURL));
                    client.Endpoint.Address = newAddress;
                    client.ClientCredentials.UserName.UserName = MainView.Terminal.ServerUser;
                    client.ClientCredentials.UserName.Password = MainView.Terminal.ServerPass;
                    BriviRen.WSProxy.WcfInventoryService.inventorySCO sco = new BriviRen.WSProxy.WcfInventoryService.inventorySCO();


                    // Search criteria are inventory type equal to 1, channel "R" and not deleted;
                    // the Specified flags make the serializer send the eq and deleteFlag values.
                    BriviRen.WSProxy.WcfInventoryService.searchNumberVO cd = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO();
                    cd.eq = 1;
                    cd.eqSpecified = true;
                    sco.inventoryType = cd;
                    sco.channel = "R";
                    sco.deleteFlag = false;
                    sco.deleteFlagSpecified = true;

                    BriviRen.WSProxy.WcfInventoryService.inventoryVO[] storeList = client.searchInventory(sco);
                    // The collection is replaced, not refilled, so the change notification is
                    // needed for the view to rebind.
                    _storeList = new BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO>(storeList);
                    NotifyOfPropertyChange(() => StoreList);

                    configWS = new BriviRen.WSProxy.WcfMasterDataService.MasterWSClient();
                    EndpointAddress configAddress = new EndpointAddress(configWS.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", MainView.Terminal.ServerURL));
                    configWS.Endpoint.Address = configAddress;
                    configWS.ClientCredentials.UserName.UserName = MainView.Terminal.ServerUser;
                    configWS.ClientCredentials.UserName.Password = MainView.Terminal.ServerPass;


                    string posId = Config.GetProcessorID();
                    BriviRen.WSProxy.WcfMasterDataService.terminalVO vo = new BriviRen.WSProxy.WcfMasterDataService.terminalVO();
                    // An empty install code is passed here because this call only reads the DB
                    // code and terminal code; SaveConfig repeats it with the real install code.
                    vo = configWS.getTerminal(posId, string.Empty);
                    _store.DBCode = vo.dbCode;
                    MainView.Terminal.ID = vo.terminalCode;

                    NotifyOfPropertyChange(() => Store);
                    NotifyOfPropertyChange(() => MainView);
                    // Cleared only on success, so the next call after a failure queries again.
                    LoadStore = false;
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown; LoadStore stays true, so a later call retries.
                    Logger.Write(ex.Message);
                    XmlDataProvider lang = (XmlDataProvider)Application.Current.Resources["Language"];
                    LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("Configuration");
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(lang).GetLanguageByTagName("InvokeWebserviceError"));
                }
            }
        }
        /// <summary>
        /// Re-arms GetStoreList so its next call queries the edited URL.
        /// </summary>
        public void UrlChange(EventArgs e)
        {
            //Service Url TextBox Changed
            LoadStore = true;
        }

        private void saveReportUrl()
        {
            string reportUrl_online = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetConfigValueForWizard();

            if (reportUrl_online == null || string.Empty.Equals(reportUrl_online))
            {
                BriviRen.WSProxy.WcfMasterDataService.configVO[] cf = new BriviRen.WSProxy.WcfMasterDataService.configVO[1];
                cf[0] = new BriviRen.WSProxy.WcfMasterDataService.configVO()
                {
                    configKey = "report_url",
                    configValue = reportUrl,
                    updateDate = DateTime.Now
                };
                CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().SaveConfigsInWizard(cf);
                CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().SaveConfig("report_url", reportUrl, true);
            }
        }

        private bool _hoMode;

        public bool HOMode
        {
            get { return _hoMode; }
            set
            {
                // Whatever the value, the client type is set to Office; only true reloads the
                // Office divisions.
                _hoMode = value;
                NotifyOfPropertyChange(() => HOMode);
                MainView.Terminal.ClientType = ClientType.Office;
                NotifyOfPropertyChange(() => WSPassVisibility);
                if (value)
                {
                    LoadDivisions("Office");
                }
            }
        }

        /// <summary>
        /// Back is allowed only from step 2, Next only from step 1 and Done only on step 2,
        /// matching the two-step flow.
        /// </summary>
        public override bool CanGoBack
        {
            get
            {
                if (currentStep != 2)
                {
                    return false;
                }
                return true;
            }
        }

        public override bool CanGoNext
        {
            get
            {
                if (currentStep != 1)
                {
                    return false;
                }
                return true;
            }
        }

        public override bool CanGoDone
        {
            get
            {
                if (currentStep != 2)
                {
                    return false;
                }
                return true;
            }
        }

        public override Visibility BackBtnVisibility
        {
            get { return Visibility.Visible; }
        }

        public override Visibility NextBtnVisibility
        {
            get { return Visibility.Visible; }
        }

        /// <summary>
        /// The separate Done button is never shown; step 2 finishes through Next, which OnGoNext
        /// routes to OnDone.
        /// </summary>
        public override Visibility DoneBtnVisibility
        {
            get { return Visibility.Collapsed; }
        }

        /// <summary>
        /// Visible in POS mode only.
        /// </summary>
        public Visibility WSPassVisibility
        {
            get
            {
                if (PosMode)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// CanGoBack allows this only from step 2, so the step always returns to 1.
        /// </summary>
        public override void OnGoBack()
        {
            currentStep--;
            NotifyOfPropertyChange(() => ShowStep1);
            NotifyOfPropertyChange(() => ShowStep2);
        }

        /// <summary>
        /// From step 1, the step advances only if ProcessStep1 succeeds; from step 2, OnGoNext runs
        /// the full save through OnDone.
        /// </summary>
        public override void OnGoNext()
        {
            if (currentStep == 1)
            {
                ProcessStep1();
            }
            else
            {
                OnDone();
            }
            NotifyOfPropertyChange(() => ShowStep1);
            NotifyOfPropertyChange(() => ShowStep2);
        }

        /// <summary>
        /// Saves the configuration. On success, Counter clients also register the synchronizer and
        /// record the application version, and then the user is asked to restart and the window
        /// closes. A failed save leaves the page open.
        /// </summary>
        public override void OnDone()
        {
            var srv = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            // Version in major.minor.build form, dropping the revision part.
            string format = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            if (SaveConfig())
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    {
                        string workdir = System.IO.Path.Combine(Directory.GetCurrentDirectory());
                        string exeFile = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "BriviRen.Synchronizer.exe");

                        // Without the synchronizer executable, registration and the version record
                        // are skipped, and the wizard still completes.
                        if (System.IO.File.Exists(exeFile))
                        {
                            try
                            {
                                string fileCmd = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "register_sync_tool.bat");
                                string con = System.IO.File.ReadAllText(fileCmd);
                                // The %1% placeholder in the batch file is replaced in place with
                                // the quoted executable path; after the first run the file no
                                // longer holds the placeholder, so later runs keep the path
                                // written then.
                                con = con.Replace("%1%", "\"" + exeFile + "\"");
                                System.IO.File.WriteAllText(fileCmd, con);
                                // Runs the batch elevated and blocks until it finishes.
                                ExecuteCmd(workdir, "register_sync_tool.bat", $"{exeFile}");

                                // Adds the version key on first install, otherwise updates it.
                                if (srv.getConfigByKey(ConfigKey.POS_VERSION) == null)
                                {
                                    srv.AddConfig(ConfigKey.POS_VERSION, format);
                                }
                                else
                                {
                                    srv.UpdateConfig(ConfigKey.POS_VERSION, format);
                                }
                            }
                            catch (Exception exError)
                            {
                                // A registration failure is logged and shown, and the method
                                // returns before the completion message, so the window stays open
                                // although the configuration is already saved.
                                LogUtil.WriteLog("Error Starting app " + exError, LogCategory.General, TraceEventType.Error);
                                DialogHelper.ShowErrorMessage(string.Format("Lỗi Đăng kí đồng bộ service BriviRen-DataSync", ""));
                                return;
                            }
                        }
                    }
                }
                DialogHelper.ShowWarningMessage("The installation is completed. Please restart the BriviRen-RMS application.");
                ((Screen)MainView).TryClose(true);
            }
        }

        /// <summary>
        /// The runas verb with shell execute asks Windows for elevation, and WaitForExit blocks the
        /// calling thread until the command ends. If the elevation prompt is declined,
        /// Process.Start throws, and OnDone catches it.
        /// </summary>
        private void ExecuteCmd(string workHome, string cmd, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Normal,
                FileName = cmd,
                UseShellExecute = true,
                WorkingDirectory = workHome,
                Verb = "runas"
            };
            Process.Start(startInfo).WaitForExit();
        }

        /// <summary>
        /// In POS mode this stores the database server and runs the database script if OverwriteDB
        /// is set; Office mode skips both. The step moves to 2 only when the script step did not
        /// fail.
        /// </summary>
        private void ProcessStep1()
        {
            bool result = true;
            if (PosMode)
            {
                MainView.Terminal.DatabaseIP = DatabaseIP;
                MainView.Terminal.ClientType = ClientType.Counter;
                if (OverwriteDB)
                {
                    result = GenerateDB();
                }
            }
            else
            {
                MainView.Terminal.ClientType = ClientType.Office;
            }
            if (result)
            {
                currentStep++;
                NotifyOfPropertyChange(() => ShowStep1);
                NotifyOfPropertyChange(() => ShowStep2);
            }
        }

        /// <summary>
        /// Runs install_local_db.bat from install_db under the current directory, with the database
        /// server as its only argument. A missing script counts as success; only a failure to start
        /// it returns false.
        /// </summary>
        private bool GenerateDB()
        {
            string workdir = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "install_db");
            string cmd = System.IO.Path.Combine(Directory.GetCurrentDirectory(), @"install_db\install_local_db.bat");
            bool result = true;
            if (System.IO.File.Exists(cmd))
            {
                try
                {
                    // Quotes are stripped and the value is wrapped in one pair, so .\SQLEXPRESS is
                    // passed as a single quoted argument after a leading space; null gives an
                    // empty quoted argument.
                    string arguments = string.Format(" \"{0}\"", (DatabaseIP ?? string.Empty).Replace("\"", string.Empty));
                    ProcessStartInfo startInfo = new ProcessStartInfo
                    {
                        WindowStyle = ProcessWindowStyle.Normal,
                        FileName = cmd,
                        Arguments = arguments,
                        UseShellExecute = true,
                        WorkingDirectory = workdir
                    };
                    // Waits for the script to end before the wizard moves on.
                    Process.Start(startInfo).WaitForExit();
                }
                catch (Exception exError)
                {
                    LogUtil.WriteLog("Error Starting app " + exError, LogCategory.General, TraceEventType.Error);
                    DialogHelper.ShowErrorMessage(string.Format("Lỗi tạo Database! Vui Lòng xem log {0}\\db_log.txt", workdir));
                    result = false;
                }
            }
            return result;
        }


        #region IDataErrorInfo Members
        /// <summary>
        /// No object-level error; only per-property errors are reported.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns a message only during SaveConfig's validation pass; at other times it returns
        /// null, so no field shows an error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (validate)
                {
                    return Validate(columnName);
                }
                return null;
            }
        }
        /// <summary>
        /// Checks one bound property for a missing value; for an empty one it returns the message
        /// and clears HasError. Unknown names and filled fields return null.
        /// </summary>
        private string Validate(string column)
        {
            switch (column)
            {
                case "Division":
                    if (_division == null)
                    {
                        HasError = false;
                        return "Must Choose Division";
                    }
                    break;
                case "ServiceUrl":
                    if (_serviceUrl == null || _serviceUrl == string.Empty)
                    {
                        HasError = false;
                        return "Must Enter Service URL";
                    }
                    break;
                case "ServiceReportUrl":
                    if (_serviceReportUrl == null || _serviceReportUrl == string.Empty)
                    {
                        HasError = false;
                        return "Must Enter Service Report URL";
                    }
                    break;
                case "SelectedStore":
                    if (_selectedStore == null || _selectedStore == string.Empty)
                    {
                        HasError = false;
                        return "Must Choose Store";
                    }
                    break;
                case "InstallCode":
                    if (installCode == null || installCode.Equals(string.Empty))
                    {
                        HasError = false;
                        return "Must Enter Install Code";
                    }
                    break;
            }
            return null;
        }
        #endregion

        private MasterWSClient GetMasterDataWSReference()
        {
            // Builds a master data client for the terminal's stored server URL and credentials,
            // the same way SaveConfig and GetStoreList do inline.
            MasterWSClient ws = new BriviRen.WSProxy.WcfMasterDataService.MasterWSClient();
            EndpointAddress newAddress = new EndpointAddress(ws.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", MainView.Terminal.ServerURL));
            ws.Endpoint.Address = newAddress;
            ws.ClientCredentials.UserName.UserName = MainView.Terminal.ServerUser;
            ws.ClientCredentials.UserName.Password = MainView.Terminal.ServerPass;
            return ws;
            
        }

        /// <summary>
        /// Seeds the local sequence table from the server only when the table is empty. Each
        /// returned sequence is inserted in its own transaction, so rows written before a failure
        /// stay.
        /// </summary>
        private void DownloadSequence()
        {
            var ws = GetMasterDataWSReference();
            if (ws != null)
            {
                using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    DbSet<BriviRen.DBEntity.sequence_tbl> dbsetsq = entities.sequence_tbl;
                    // Any existing row skips the whole download, so a database kept from an
                    // earlier install keeps its sequences.
                    if (0 >= dbsetsq.Count())
                    {
                        try
                        {
                            // Uses the DB code and store ID that SaveConfig set just before.
                            var seqVOs = ws.getMaxSequenceOfDB(_store.DBCode, _store.ID);

                            if (seqVOs != null)
                            {
                                foreach (var item in seqVOs)
                                {
                                    using (var transaction = new TransactionScope())
                                    {
                                        var seq = dbsetsq.Create();
                                        seq.prefix = item.prefix;
                                        seq.code_value = item.value;
                                        dbsetsq.Add(seq);
                                        entities.SaveChanges();
                                        transaction.Complete();
                                    }

                                }
                            }
                            else
                            {
                                // A null list is only logged, and the table stays empty.
                                m_logWriter.Write(string.Format("Getting sequence list of db code [{0}] from server, termial list = null", _store.DBCode), "General", 3);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_logWriter.Write(string.Format("Getting sequence list of db code [{0}] from server, with exception [{1}]", _store.DBCode, ex.ToString()), "General", 3);
                            // Rethrown after logging so that SaveConfig's catch reports the
                            // failure and returns false.
                            throw;
                        }
                    }
                }
                // Shared connections are closed once the download is done; a failed download
                // goes to SaveConfig, which reports it, before this line.
                SQLConnectionManager.CloseSharedConnections();
            }
        }
    }
}
