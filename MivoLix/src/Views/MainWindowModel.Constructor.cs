/*
 * Sets up the main shell view model. It shows the top bar, bottom bar and tab area in a normal
 * bordered, non-fullscreen window and picks the UI language from the terminal config. A background
 * thread then starts a 30-second connection-status timer, reads whether the "RemoteWS" network is
 * online, subscribes to its state changes, records the assembly version and child screens, and
 * hooks power-mode events. On the calling thread, Office clients reconcile the sequence file with
 * the database: file values go to the database, and database maxima fill empty file entries.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Core;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Security;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.SmartClient.ConnectionMonitor;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MivoLix.Views
{
    public partial class MainWindowModel : Caliburn.Micro.Conductor<Caliburn.Micro.IScreen>.Collection.OneActive, IBriviRenShell, IHandle<object>
    {
        LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        int NumOfItemInRequestQueue = -1;
        int NUmOfItemInFailedQueue = -1;
        /// <summary>
        /// The sync service status is assumed Running until something updates it.
        /// </summary>
        ServiceControllerStatus SyncServiceAppStatus = ServiceControllerStatus.Running;
        public ClientType m_ClientType = Config.GetInstance.Terminal.ClientType;
        private object locker_checkNewReminder = new object();
        private object locker_checkFailedQueue = new object();
        private bool _MainKeyBoard = true;

        [ImportingConstructor]
        public MainWindowModel(IWindowManager wndManager) : base()
        {
            this.TopControl = Visibility.Visible;
            this.BottomControl = Visibility.Visible;
            this.MainTabControl = Visibility.Visible;
            this.MainWinDowStyle = WindowStyle.SingleBorderWindow;
            this._checkFullScreen = false;

            this.m_wndManager = wndManager;

            // The comparison is exact and case-sensitive, so any other value, including null,
            // selects Vietnamese.
            if (Config.GetInstance.Terminal.Language != "English")
            {
                App.OnReflectChangeLanguageResource();
                LanguageManager.ChangeLanguage("Vietnamese");
            }
            else
            {
                LanguageManager.ChangeLanguage("English");
            }
            // Background threads don't keep the process alive. The constructor returns without
            // waiting, so IsOnline, Version and ListScreen may be set after construction finishes.
            Thread thread = new Thread(() =>
            {
                //Thread Query Connection Status with Svr WS
                m_QueryConectionStatusTimer = new System.Timers.Timer(30000);
                m_QueryConectionStatusTimer.Elapsed += m_QueryConectionStatusTimer_Elapsed;
                m_QueryConectionStatusTimer.Start();
                //
                CALDAVIOCommonServicesProvider m_servicePrivider = CALDAVIOCommonServicesProvider.Current;
                if (m_servicePrivider.ConnectionMonitor != null)
                {
                    // The initial state comes from the indexer. The loop then attaches the handler
                    // to the first network whose name matches exactly, and stops there.
                    this.IsOnline = m_servicePrivider.ConnectionMonitor.Networks["RemoteWS"].Connected;
                    foreach (Network network in m_servicePrivider.ConnectionMonitor.Networks)
                    {
                        if (network.Name.Equals("RemoteWS"))
                        {
                            network.StateChanged += Network_StateChanged;
                            break;
                        }
                    }
                }
                else
                {
                    // With no connection monitor the shell starts offline and never gets a
                    // state-change handler.
                    this.IsOnline = false;
                }
                this.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                ListScreen = this.GetChildren();
                Microsoft.Win32.SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(OnPowerChange);
            })
            { IsBackground = true };
            thread.Start();


            //ConfigSequence
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "/Sequence.briviren";
            // The file is read synchronously. A missing file or invalid JSON throws out of the
            // constructor.
            dynamic sequences = JsonConvert.DeserializeObject(File.ReadAllText(path));
            bool jsonChanged = false;
            if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                IMasterLocalService MasterService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();
                int valueInFile = 0;
                // Each entry is a top-level JSON property: Path is its name and Value.Value is its
                // text.
                foreach (var sequence in sequences)
                {
                    string maxInDatabase = MasterService.GetMaxSequenceByPrefix(sequence.Path);
                    var hasValueInFile = !string.IsNullOrEmpty(sequence.Value.Value);
                    // Entries empty both in the file and in the database are left alone.
                    if (hasValueInFile || !string.IsNullOrEmpty(maxInDatabase))
                    {
                        if (!string.IsNullOrEmpty(sequence.Value.Value))
                        {
                            if (string.IsNullOrEmpty(maxInDatabase))
                            {
                                // When the database has no value for this prefix, the file value
                                // is added as-is, without parsing.
                                MasterService.AddSequence(sequence.Path, sequence.Value.Value);
                            }
                            else
                            {
                                int valueInDatabase = 0;
                                // Both values must parse as integers and the file must be larger.
                                // For example, file "120" over database "100" adds 120, while file
                                // "90" or a non-numeric value adds nothing.
                                if (int.TryParse(sequence.Value.Value, out valueInFile) && int.TryParse(maxInDatabase, out valueInDatabase) && valueInFile > valueInDatabase)
                                {
                                    MasterService.AddSequence(sequence.Path, sequence.Value.Value);
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(maxInDatabase))
                        {
                            // An empty file entry takes the database maximum, e.g. "57", and marks
                            // the file for rewriting.
                            sequences[sequence.Path] = maxInDatabase;
                            jsonChanged = true;
                        }
                    }
                }
                // The file is rewritten, indented, only when at least one entry was filled from
                // the database.
                if (jsonChanged)
                {
                    string output = JsonConvert.SerializeObject(sequences, Formatting.Indented);
                    System.IO.File.WriteAllText(path, output);
                }
            }
        }
    }
}
