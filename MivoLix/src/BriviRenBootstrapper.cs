/*
 * Starts the application through Caliburn.Micro on a MEF container built over the application
 * assemblies and the BriviRen.*.dll files in the working directory. Configure registers the window
 * manager and cache, then starts a background thread that adds the event aggregator, the converter
 * resources and settings read from ExtenalConfig.xml. GetInstance resolves services by contract
 * name and caches each result in objectDictionary, which that thread also writes under the same
 * lock. DisplayRootView may run a first-start setup dialog and re-register the sync tool on
 * counter terminals, then shows the shell modally and shuts down when it closes.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Cache.MemCache;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.Converter;
using MivoLix.Converter;
using MivoLix.Views;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Xml;

namespace MivoLix
{
    /// <summary>
    /// Caliburn calls SelectAssemblies, Configure, then DisplayRootView; GetInstance,
    /// GetAllInstances and BuildUp back IoC.Get and view-model composition.
    /// </summary>
    class BriviRenBootstrapper : Bootstrapper<IBriviRenShell>
    {
        /// <summary>
        /// Created in Configure, so every method that resolves services needs Configure to have run
        /// first.
        /// </summary>
        private CompositionContainer container;
        /// <summary>
        /// Filled on the first SelectAssemblies call and returned as is afterwards, so the DLLs are
        /// loaded only once.
        /// </summary>
        private List<Assembly> assemblies = new List<Assembly>();
        /// <summary>
        /// Maps contract names to resolved instances, including null for contracts with no export,
        /// and is also the lock object shared with the import thread.
        /// </summary>
        protected Dictionary<string, object> objectDictionary = new Dictionary<string, object>();

        public BriviRenBootstrapper()
        {
            // Formatting and parsing on this thread use the invariant culture whatever the
            // machine's regional settings are.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        protected override void Configure()
        {
            // Caliburn fills AssemblySource from SelectAssemblies before calling Configure, so the
            // catalog covers the BriviRen DLLs.
            container = new CompositionContainer(new AggregateCatalog(AssemblySource.Instance.Select(x => new AssemblyCatalog(x))));

            var batch = new CompositionBatch();
            // The custom view lookup must be in place before any view is located.
            ViewLocatorConfigurator.Configure();

            var wm = new WindowManager();
            // Keyed by the contract name GetInstance derives for the type, so
            // IoC.Get<IWindowManager>() is answered from the dictionary without querying the
            // container.
            objectDictionary.Add("Caliburn.Micro.IWindowManager", wm);
            batch.AddExportedValue<IWindowManager>(wm);
            
            var cacheService = new BriviRenCache();
            objectDictionary.Add("BriviRen.Cache.MemCache.ICache", cacheService);
            // This composes at once, apart from the batch, so the cache is exportable before the
            // import thread starts and calls IoC.Get<ICache>().
            container.ComposeExportedValue<ICache>(cacheService);

            // Exports the container itself, so parts can import it.
            batch.AddExportedValue<CompositionContainer>(container);
            container.Compose(batch);

            // Configure does not wait for this thread, so startup goes on while it registers the
            // event aggregator and the converters.
            Thread importThread = new Thread(new ParameterizedThreadStart(ImportToContainer));
            importThread.Start(container);

            //Generate constant from external file
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/" + "ExtenalConfig.xml";
            XmlDocument doc = new XmlDocument();
            // The file must sit beside the executing assembly and its root must hold a
            // CacheExpireTime element; otherwise Load or the null Item(0) throws and startup
            // stops.
            doc.Load(path);
            CacheConstant.CACHE_EXPIRE_TIME = doc.DocumentElement.SelectNodes("CacheExpireTime").Item(0).InnerText;

        }

        /// <summary>
        /// Runs on the thread started in Configure and receives the container as its argument.
        /// </summary>
        protected void ImportToContainer(object container)
        {
            // set infinite grid size
            Execute.OnUIThread(() =>
            {
                DataControlBase.AllowInfiniteGridSize = true;
            });
            // Null if the argument is not a CompositionContainer.
            var compContainer = container as CompositionContainer;

            #region CACHE Global

            #region PROMOTION STATUS REJECTED

            // Resolved through GetInstance from the entry Configure added under
            // "BriviRen.Cache.MemCache.ICache".
            IoC.Get<ICache>().Push("Promotion__Rejected", (Object)"Reject all promotion");

            #endregion

            var eventAggregator = new EventAggregator();
            // Under the lock that GetInstance, GetAllInstances and BuildUp take on the UI thread
            // meanwhile. The indexer replaces a null that GetInstance cached before this export.
            lock (objectDictionary)
            {
                AttributedModelServices.ComposeExportedValue<IEventAggregator>(compContainer, eventAggregator);
                objectDictionary["Caliburn.Micro.IEventAggregator"] = eventAggregator;
            }

            #region Preload cache for converter

            GenderConverter gender = new GenderConverter();
            MaritalStatusConverter marital = new MaritalStatusConverter();
            StatusConverter status = new StatusConverter();
            RevertBoolConverter revertboolconverter = new RevertBoolConverter();
            PromotionStatusConverter poststatusconverter = new PromotionStatusConverter();
            VoucherStatusConverter voststatusconverter = new VoucherStatusConverter();
            BoolToVisibilityConverter boolVisibilityConverter = new BoolToVisibilityConverter();

            // A non-empty key is used directly as the contract name; if nothing exports it,
            // GetInstance caches null and null is stored in the resources.
            IValueConverter prStatusConverter = IoC.Get<IValueConverter>("prStatusConverter");
            IValueConverter poStatusConverter = IoC.Get<IValueConverter>("poStatusConverter");

            // Resources.Add throws on a duplicate key, so this method must run only once. The
            // views read the application resources on the UI thread, so they are added there.
            // App.xaml already declares the first three, so those are set instead.
            Execute.OnUIThread(() =>
            {
                Application.Current.Resources["genderConverter"] = gender;
                Application.Current.Resources["maritalConverter"] = marital;
                Application.Current.Resources["statusConverter"] = status;
                Application.Current.Resources.Add("BoolToVisibilityConverter", boolVisibilityConverter);
                Application.Current.Resources.Add("revertBoolConverter", revertboolconverter);
                Application.Current.Resources.Add("promotionStatusConverter", poststatusconverter);
                Application.Current.Resources.Add("voucherStatusConverter", voststatusconverter);
                Application.Current.Resources.Add("prStatusConverter", prStatusConverter);
                Application.Current.Resources.Add("poStatusConverter", poStatusConverter);
            });

            #endregion

            //Generate constant from external file
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/ExtenalConfig.xml";

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            XmlElement root = doc.DocumentElement;
            // Item(0) is null when the element is absent, so a missing element throws here and the
            // remaining constants stay unset.
            Constant.PROMOTION_SAMPLE_REASON = root.SelectNodes("PromotionSampleReason").Item(0).InnerText;
            // Both elements must exist. A value that fails to parse leaves the constant at 0. The
            // file is written in the invariant culture, so that culture parses it, not this thread's.
            decimal.TryParse(root.SelectNodes("WhoseSaleBillConstant").Item(0).InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out Constant.WhoseSaleBillConstant);
            int.TryParse(root.SelectNodes("WhoseSaleQuantityConstant").Item(0).InnerText, out Constant.WhoseSaleQuantityConstant);
            #endregion
        }

        protected override object GetInstance(Type serviceType, string key)
        {
            // The key wins when given; otherwise the contract is the type's name, e.g.
            // IWindowManager gives "Caliburn.Micro.IWindowManager".
            string contract = string.IsNullOrEmpty(key) ? AttributedModelServices.GetContractName(serviceType) : key;
            object instance = null;
            // The import thread fills the dictionary and the container while the UI thread
            // resolves services here, so both take this lock.
            lock (objectDictionary)
            {
                // Only the first lookup of a contract reaches the container; later ones get the
                // cached value, even a cached null, unless another writer replaces the entry.
                if (!objectDictionary.ContainsKey(contract))
                {
                    var exports = container.GetExportedValues<object>(contract);
                    if (exports.Count() > 0)
                    {
                        // With several exports only the first is returned.
                        instance = exports.ElementAt(0);
                    }
                    objectDictionary.Add(contract, instance);
                }
                else
                {
                    instance = objectDictionary[contract];
                }
            }
            return instance;
        }

        protected override IEnumerable<object> GetAllInstances(Type serviceType)
        {
            lock (objectDictionary)
            {
                // Not cached: each call asks the container again and returns every export.
                return container.GetExportedValues<object>(AttributedModelServices.GetContractName(serviceType));
            }
        }

        protected override void BuildUp(object instance)
        {
            lock (objectDictionary)
            {
                // Fills the object's imports once, without recomposing it when exports change
                // later.
                AttributedModelServices.SatisfyImportsOnce(container, instance);
            }
        }

        protected override IEnumerable<Assembly> SelectAssemblies()
        {
            if (assemblies.Count != 0)
            {
                return assemblies;
            }
            assemblies.AddRange(base.SelectAssemblies());
            // Scans the current working directory, which may differ from the executable's folder;
            // the match is case-sensitive, so "BriviRen.Common.dll" is loaded but
            // "briviren.common.dll" is not.
            foreach (String path in Directory.GetFiles(Directory.GetCurrentDirectory()))
            {
                FileInfo file = new FileInfo(path);
                if (file.Name.StartsWith("BriviRen.") && file.Name.EndsWith(".dll")) assemblies.Add(Assembly.LoadFile(path));
            }
            return assemblies;
        }

        protected override void DisplayRootView()
        {
            IWindowManager windowManager = null;
            try
            {
                windowManager = IoC.Get<IWindowManager>();
            }
            catch (Exception e)
            {
                Logger.Write("Window manager is null when try to get\n" + e.Message);
            }
            if (windowManager == null) Application.Shutdown();

            // On first start the setup dialog must succeed; a false result shuts down, while a
            // null result goes on as if accepted.
            if (BriviRen.Framework.Config.IsFirstStart())
            {
                var settingModel = new InstallingMainModel();
                var result = windowManager.ShowDialog(settingModel, null);
                if (result == false)
                {
                    Application.Shutdown();
                    return;
                }
            }
            // Check and upgrade synchronization tool

            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter) UpgradeSyncTool();
            var mdi = IoC.Get<IBriviRenShell>();
            // Blocks until the shell closes, after which the application shuts down.
            windowManager.ShowDialog(mdi, null);
            Logger.Write("Application shutdown", "General");
            Application.Shutdown();
        }

        private void UpgradeSyncTool()
        {
            LogUtil.WriteLog("Check to upgrade the synchronization tool...", LogCategory.General, TraceEventType.Information);
            var service = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
            string currentVersion = string.Empty;
            // A missing setting is stored as an empty string, which never equals the current
            // version, so registration runs on that start.
            string requiredVersion = service.getConfigByKey(ConfigKey.POS_VERSION);
            if (requiredVersion == null)
            {
                requiredVersion = string.Empty;
                service.AddConfig(ConfigKey.POS_VERSION, requiredVersion);
            }
            currentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            LogUtil.WriteLog(String.Format("Current version {0} VS required version {1}", currentVersion, requiredVersion), LogCategory.General, TraceEventType.Information);
            var syncService = SynchronizationModel.getSyncServices();
            // Re-registration also runs when versions match but no sync services are found.
            if (requiredVersion != currentVersion || syncService == null)
            {
                if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    string workHome = System.IO.Path.Combine((System.IO.Directory.GetCurrentDirectory()));
                    string toolPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "BriviRen.Synchronizer.exe");
                    string registerCmdPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "register_sync_tool.bat");
                    var cmdLine = System.IO.File.ReadAllText(registerCmdPath);
                    // Execute the register task
                    cmdLine = cmdLine.Replace("%1%", "\"" + toolPath + "\"");
                    System.IO.File.WriteAllText(registerCmdPath, cmdLine);
            
                    try
                    {
                        ExecuteCmd(workHome, "register_sync_tool.bat", toolPath);
                    }
                    catch (System.ComponentModel.Win32Exception e)
                    {
                        Logger.Write("Synchronization tool is not registered\n" + e.Message);
                        return;
                    }
                    LogUtil.WriteLog(String.Format("Mark sync version {0} into database", currentVersion), LogCategory.General, TraceEventType.Information);
                    // The version is recorded only after the batch exits. If elevation is refused,
                    // nothing is recorded, the shell still opens and the next start tries again.
                    service.UpdateConfig(ConfigKey.POS_VERSION, currentVersion);
                }
            }
        }

        private void ExecuteCmd(string workHome, string cmd, string arguments)
        {
            ProcessStartInfo exec = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Normal,
                FileName = cmd,
                UseShellExecute = true,
                WorkingDirectory = workHome,
                Verb = "runas"
            };
            Process p = Process.Start(exec);
            // Waiting makes the version update run only after the batch ends; its exit code is not
            // read, so any run that starts and exits counts.
            p.WaitForExit();
        }
    }
}
