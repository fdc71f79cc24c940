using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.ServiceProcess;
using System.Windows;
using Caliburn.Micro;
using AutomaticUpdaterWPF;
using BriviRen.Framework;
using BriviRen.Services.SyncUploadServices;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's automatic update, through the updater control of the main window, and the
    /// terminal commands that the server sends in reminders.
    /// </summary>
    public partial class MainWindowModel
    {
        /// <summary>
        /// Set by the server's "Force Update Version" command: the next downloaded update is
        /// installed without asking the user.
        /// </summary>
        private bool m_bForceInstallUpdate;

        /// <summary>
        /// Asks the updater to look for a new version now. Nothing happens before the main window
        /// is loaded.
        /// </summary>
        public void CheckUpdateApp()
        {
            if (Viewer == null)
            {
                return;
            }
            Execute.OnUIThread(() => Viewer.automatic_Updater.ForceCheckForUpdate(true));
        }

        /// <summary>
        /// A new version has been downloaded. A forced update is installed at once; otherwise the
        /// user chooses, and a refused update stays ready for the next start.
        /// </summary>
        private void ReadyForInstallUpdate(object sender, EventArgs e)
        {
            CountAutoUpdate++;
            Logger.Write(string.Format("Update ready to be installed ({0})", CountAutoUpdate), "General");
            Execute.OnUIThread(() =>
            {
                if (m_bForceInstallUpdate
                    || DialogHelper.ShowMessage(Common.LanguageResource.GetLanguage("Message_InstallNewVersion"), Common.LanguageResource.GetLanguage("Message_InfoCaption"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    Viewer.automatic_Updater.InstallNow();
                }
            });
        }

        /// <summary>
        /// The program starts on a newly installed version: it shows the version and reports it,
        /// with the terminal and its database version, to the server once.
        /// </summary>
        private void UpdateNewVersionSuccessfully(object sender, SuccessArgs e)
        {
            Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Logger.Write(string.Format("Updated to version {0}", e.Version), "General");
            if (!IsSendAppVersion)
            {
                try
                {
                    CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>().UpdateTerminalVersion(Version, Config.GetInstance.Terminal.ID, Config.GetInstance.POS.DBVersion);
                    IsSendAppVersion = true;
                }
                catch (Exception ex)
                {
                    Logger.Write(string.Format("Can not send the new version {0} to the server: {1}", Version, ex.Message), "General");
                }
            }
        }

        /// <summary>
        /// Before a counter terminal downloads a new version, its local database is backed up
        /// into the Backup folder beside the program. When the backup fails the download is
        /// cancelled, so no version is installed over a database that has no copy.
        /// </summary>
        private void BackupDatabaseBeforeUpdateNewVersion(object sender, BeforeArgs e)
        {
            if (Config.GetInstance.Terminal.ClientType != ClientType.Counter)
            {
                return;
            }
            try
            {
                var terminal = Config.GetInstance.Terminal;
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backup");
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, string.Format("{0}_{1}_{2:yyyyMMddHHmmss}.bak", terminal.DatabaseName, Version, DateTime.Now));
                using (var connection = new SqlConnection(Config.GenerateConnectionString(terminal)))
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "BACKUP DATABASE @database TO DISK = @file WITH INIT";
                    command.CommandTimeout = 0;
                    command.Parameters.Add("@database", SqlDbType.NVarChar, 128).Value = terminal.DatabaseName;
                    command.Parameters.Add("@file", SqlDbType.NVarChar, 260).Value = file;
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                Logger.Write(string.Format("Database backed up to {0} before the update", file), "General");
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Database backup before the update failed, the update is cancelled: {0}", ex.Message), "General");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// "Force Update Version": checks for the new version and installs it when it is ready.
        /// </summary>
        private void ForceUpdateTerminalVersion()
        {
            m_bForceInstallUpdate = true;
            CheckUpdateApp();
        }

        /// <summary>
        /// "Notify Update Version": checks for the new version; the user is asked before it is
        /// installed.
        /// </summary>
        private void NotifyUpdateNewVersion()
        {
            CheckUpdateApp();
        }

        /// <summary>
        /// "Force Commit Request Queue": asks the sync service to upload the queued requests
        /// (sync_upload_tbl) now, as "Synchronize now" does.
        /// </summary>
        private void ForceCommitRequestQueue()
        {
            RetryDispatcher.DispatchAll();
        }

        /// <summary>
        /// State of the synchronization service; Stopped when it is not installed.
        /// </summary>
        private ServiceControllerStatus CheckSyncServiceStatus()
        {
            ServiceController syncService = SynchronizationModel.getSyncServices();
            if (syncService == null)
            {
                return ServiceControllerStatus.Stopped;
            }
            return syncService.Status;
        }
    }
}
