using System;
using System.IO;
using System.Linq;
using BriviRen.Framework;
using Xunit;

namespace BriviRen.Synchronizer.Tests
{
    /// <summary>
    /// The service reads its settings from the terminal's Config.xml (ConfigSyncEx) and runs the
    /// modules that it enables. These tests write that machine file, so they run one after the
    /// other and put the file back at the end.
    /// </summary>
    public class SyncConfigTests : IDisposable
    {
        private static readonly string ConfigFile = ConfigSync.GetConfigFilePath();

        private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "Synchronizer.Tests.log");

        private readonly string savedFile;

        public SyncConfigTests()
        {
            savedFile = File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : null;
            Config.GetInstance.Reset();
        }

        public void Dispose()
        {
            if (savedFile == null)
            {
                File.Delete(ConfigFile);
            }
            else
            {
                File.WriteAllText(ConfigFile, savedFile);
            }
            SQLConnectionManager.ConnectionString = null;
            Config.GetInstance.Reset();
        }

        /// <summary>
        /// A terminal's Config.xml as the program writes it (passwords encrypted), with the sync
        /// switches given.
        /// </summary>
        private static string TerminalConfig(string syncSwitches)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" +
                   "<clientType>1</clientType><serverURL>http://localhost:8080/rms</serverURL>" +
                   "<serverUser>store01</serverUser><serverPass>" + Config.getAESValue("ws-pass", true) + "</serverPass>" +
                   "<databaseIP>localhost</databaseIP><databaseName>rms</databaseName><databaseUser>pos</databaseUser>" +
                   "<databasePass>" + Config.getAESValue("s3cret", true) + "</databasePass>" +
                   syncSwitches + "</configuration>";
        }

        [Fact]
        public void SyncSwitchesAreOnUnlessTheFileTurnsThemOffAndPasswordsAreDecrypted()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, TerminalConfig("<syncCatalogModule>false</syncCatalogModule><uploadModule>false</uploadModule>"));

                ConfigSyncEx settings = ConfigSync.Load<ConfigSyncEx>(file);

                Assert.False(settings.syncCatalogModule);
                Assert.False(settings.uploadModule);
                Assert.True(settings.syncMasterModule);
                Assert.True(settings.syncSaleHistoryModule);
                Assert.True(settings.syncVoucherModule);
                Assert.False(settings.logDownloadResult);
                Assert.Equal("s3cret", settings.databasePass);
                Assert.Equal("ws-pass", settings.serverPass);
                Assert.Equal("http://localhost:8080/rms", settings.serverURL);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WithoutTheDatabaseTheConfigIsReadButNotAcceptedAndAFailedMasterStepHoldsBackTheOtherModulesAndEndsThePassInError()
        {
            File.WriteAllText(ConfigFile, TerminalConfig(
                "<logDownloadResult>true</logDownloadResult><syncCatalogModule>false</syncCatalogModule>" +
                "<syncSaleModule>false</syncSaleModule><uploadModule>false</uploadModule>"));
            // Nothing listens for SQL Server here; a one second timeout keeps each failed
            // connection short (the program's own waits ten seconds).
            SQLConnectionManager.ConnectionString = "Data Source=localhost;Initial Catalog=rms;User ID=pos;Password=s3cret;Connect Timeout=1";

            // The service's start-up check: read the file, then open the database.
            Assert.False(ConfigInfo.LoadConfigFile());

            Assert.Equal("http://localhost:8080/rms", Config.GetInstance.Terminal.ServerURL);
            Assert.Equal("s3cret", Config.GetInstance.Terminal.DatabasePass);

            long logStart = File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;
            RecordingSyncWS.Calls.Clear();
            var service = new SyncService();

            service.OnSyncDataFromServer();

            // MASTER runs first; without the database it fails, so no other module is started.
            Assert.All(service.Threads, t => Assert.Null(t));
            // The download list comes from the database, so without it the server is never asked.
            Assert.Empty(RecordingSyncWS.Calls);

            string[] lines;
            using (var reader = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                reader.BaseStream.Seek(logStart, SeekOrigin.Begin);
                lines = reader.ReadToEnd().Split('\n');
            }
            string[] begun = lines
                .Where(l => l.Contains("BEGIN - Start downloading data from server for '"))
                .Select(l => l.Split('\'')[1])
                .ToArray();
            Assert.Equal(new[] { "MASTER" }, begun);

            // The state the synchronization screen reads from db_server_tbl: synchronizing while
            // the pass runs, then in error with the pass's result as its note. Without the
            // database each write is logged instead.
            string[] states = lines
                .Where(l => l.Contains("WriteSyncStatus("))
                .Select(l => l.Substring(l.IndexOf("WriteSyncStatus(") + 16).TrimEnd('\r'))
                .ToArray();
            Assert.Equal(new[] { "Synchronizing, )", "Error, Database Error)" }, states);
        }
    }
}
