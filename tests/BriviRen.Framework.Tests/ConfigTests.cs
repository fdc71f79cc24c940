/*
 * Tests of Config, which keeps terminal settings in Config.xml under the machine's common
 * application data, and of the database helpers it drives. xUnit builds a new ConfigTests for each
 * test, so the constructor saves any existing file, writes an empty config element and resets the
 * singleton, and Dispose restores or deletes the file and resets again. Each test therefore starts
 * at a first start, and the tests call Reset after an update so that the following reads come from
 * a fresh Config.
 */
using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

namespace BriviRen.Framework.Tests
{
    /// <summary>
    /// Config keeps the terminal settings in the machine's Config.xml; these tests write that
    /// file, so they run one after the other and remove it at the end.
    /// </summary>
    public class ConfigTests : IDisposable
    {
        private static readonly string ConfigFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BriviRen-RMS-VALVORIA", "Config.xml");

        /// <summary>
        /// Text of a Config.xml found before the test, or null when there was none; Dispose uses it
        /// to choose between restoring and deleting.
        /// </summary>
        private readonly string savedFile;

        public ConfigTests()
        {
            savedFile = File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            File.WriteAllText(ConfigFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><config />");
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
            Config.GetInstance.Reset();
        }

        private static Config.TerminalInfo OfficeTerminal()
        {
            var terminal = new Config.TerminalInfo();
            terminal.ClientType = ClientType.Office;
            terminal.Language = "English";
            terminal.ServerURL = "http://localhost:8080/rms";
            terminal.DatabaseIP = "localhost";
            terminal.DatabaseName = "rms_store";
            terminal.DatabaseUser = "pos";
            terminal.DatabasePass = "s3cret";
            terminal.URLReport = "http://localhost:8080/olap";
            terminal.ServerReportURL = "http://localhost:8080/rms-report";
            return terminal;
        }

        [Fact]
        public void SavedTerminalSettingsAreReadBackAndThePasswordIsStoredEncrypted()
        {
            Assert.True(Config.IsFirstStart());
            bool restart;

            // OfficeTerminal never sets Channel, so the "R" asserted below is supplied by the code
            // under test, not by the test.
            Assert.True(Config.GetInstance.UpdateConfigInfo(OfficeTerminal(), null, null, true, out restart, false));
            Config.GetInstance.Reset();
            var terminal = Config.GetInstance.Terminal;

            Assert.False(Config.IsFirstStart());
            Assert.Equal(ClientType.Office, terminal.ClientType);
            Assert.Equal("rms_store", terminal.DatabaseName);
            Assert.Equal("http://localhost:8080/rms", terminal.ServerURL);
            Assert.Equal("s3cret", terminal.DatabasePass);
            Assert.Equal("R", terminal.Channel);
            // The raw databasePass element must differ from the plain password, and getAESValue
            // with false must turn it back.
            var stored = new XmlDocument();
            stored.Load(ConfigFile);
            var storedPass = stored.DocumentElement.SelectSingleNode("databasePass").InnerText;
            Assert.NotEqual("s3cret", storedPass);
            Assert.Equal("s3cret", Config.getAESValue(storedPass, false));
        }

        [Fact]
        public void ARestartIsAskedOnlyWhenAConnectionSettingChanges()
        {
            bool restart;
            Config.GetInstance.UpdateConfigInfo(OfficeTerminal(), null, null, true, out restart, false);

            var languageOnly = OfficeTerminal();
            languageOnly.Language = "Vietnamese";
            // Only the language and the case of ServerURL differ from the saved settings, so no
            // restart is asked; a new DatabaseName then asks for one.
            languageOnly.ServerURL = "HTTP://LOCALHOST:8080/RMS";
            Config.GetInstance.UpdateConfigInfo(languageOnly, null, null, true, out restart, false);
            Assert.False(restart);
            Assert.Equal("Vietnamese", Config.GetInstance.Terminal.Language);

            var otherDatabase = OfficeTerminal();
            otherDatabase.DatabaseName = "rms_other";
            Config.GetInstance.UpdateConfigInfo(otherDatabase, null, null, true, out restart, false);
            Assert.True(restart);
        }

        [Fact]
        public void TheConnectionStringCarriesTheTerminalDatabaseSettings()
        {
            // The generated string is parsed back so that each setting is checked by meaning, not
            // by text layout.
            var builder = new SqlConnectionStringBuilder(Config.GenerateConnectionString(OfficeTerminal()));

            Assert.Equal("localhost", builder.DataSource);
            Assert.Equal("rms_store", builder.InitialCatalog);
            Assert.Equal("pos", builder.UserID);
            Assert.Equal("s3cret", builder.Password);
            Assert.True(builder.MultipleActiveResultSets);
        }

        [Fact]
        public void TheUnitGroupSeasonAndPaymentForTypeCategoryKeysNameTheirClassifierLists()
        {
            Assert.Equal("ITEM_UOM", CategoryConstant.ITEM_UOM);
            Assert.Equal("ITEM_GROUP", CategoryConstant.ITEM_GROUP);
            Assert.Equal("ITEM_SEASON", CategoryConstant.ITEM_SEASON);
            Assert.Equal("PAYMENT_FOR_TYPE", CategoryConstant.PAYMENT_FOR_TYPE);
        }

        [Fact]
        public void TheEntityModelIsLoadedBeforeTheDatabaseIsReached()
        {
            // A listener that hangs up at once stands where the database server would be.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port; this background thread closes every
            // accepted socket, so each connection attempt is hung up on.
            new Thread(() =>
            {
                while (true)
                {
                    listener.AcceptSocket().Close();
                }
            }) { IsBackground = true }.Start();
            var terminal = OfficeTerminal();
            // The host,port form of a SQL Server data source points the terminal at the listener.
            terminal.DatabaseIP = "localhost," + ((IPEndPoint)listener.LocalEndpoint).Port;
            // Cleared first so that the check below proves GenerateConnectionInfo set it, and
            // cleared again at the end so that later tests do not inherit it.
            SQLConnectionManager.ConnectionString = null;

            // The call must throw, yet by then the connection string and the entity model, with
            // types such as sale_receipt_tbl and config_tbl, must be in place.
            Assert.ThrowsAny<Exception>(() => Config.GenerateConnectionInfo(terminal));

            Assert.Contains(terminal.DatabaseIP, SQLConnectionManager.ConnectionString);
            var entities = Config.metadata.GetItems<EntityType>(DataSpace.CSpace).Select(e => e.Name).ToList();
            Assert.Contains("sale_receipt_tbl", entities);
            Assert.Contains("config_tbl", entities);
            SQLConnectionManager.ConnectionString = null;
        }
    }
}
