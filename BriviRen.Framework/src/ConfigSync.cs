/*
 * Maps the whole settings file to one object through XmlSerializer, where each public field
 * becomes a child element of the configuration root with the field's name. UpdateConfigFile
 * overwrites the file with a serialized instance and ReadConfigFile turns the file back into one.
 * Both use the same path as ConfigFileUtils, so a serialized write replaces any elements outside
 * these fields. Load reads a given file and passes the two password fields through
 * Config.getAESValue, while ReadConfigFile returns them as stored. GetAttribute gives by-name
 * string access to most fields.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Framework
{

    /// <summary>
    /// This class is wrote for reading config.xml file which is gotten from server. 
    /// </summary>
    [XmlRoot("configuration", Namespace = "", IsNullable = false)]
    public class ConfigSync
    {
        /// <summary>
        /// Field names are the XML element names, so renaming one breaks reading existing files and
        /// the string cases in GetAttribute.
        /// </summary>
        public string clientType;
        public string language;
        public string division;
        public string serverURL;
        public string serverReportURL;
        public string serverUser;
        public string serverPass;
        public string databaseIP;
        public string databaseName;
        public string databaseUser;
        public string databasePass;
        public string terminalID;
        public string urlReport;
        public string bankURL;
        public string emailSmsCampaignURL;
        /// <summary>
        /// These empty-string defaults survive when the file lacks these elements, because
        /// XmlSerializer only assigns the fields it finds; the other fields stay null in that case,
        /// and null fields are omitted on writing.
        /// </summary>
        public string receiptPrinter = "";
        public string transactionPrinter = "";
        public string reportPrinter = "";
        public string vatPrinter = "";
        /// <summary>
        /// Returns the field whose name matches field exactly and case-sensitively. An unknown name
        /// yields string.Empty, while a matched field that is null yields null. serverReportURL and
        /// emailSmsCampaignURL have no case and so come back empty.
        /// </summary>
        public string GetAttribute(string field)
        {
            string value = string.Empty;
            try
            {
                switch (field)
                {
                    case "clientType":
                        value = clientType;
                        break;
                    case "language":
                        value = language;
                        break;
                    case "division":
                        value = division;
                        break;
                    case "serverURL":
                        value = serverURL;
                        break;
                    case "serverUser":
                        value = serverUser;
                        break;
                    case "serverPass":
                        value = serverPass;
                        break;
                    case "databaseIP":
                        value = databaseIP;
                        break;
                    case "databaseName":
                        value = databaseName;
                        break;
                    case "databaseUser":
                        value = databaseUser;
                        break;
                    case "databasePass":
                        value = databasePass;
                        break;
                    case "terminalID":
                        value = terminalID;
                        break;
                    case "urlReport":
                        value = urlReport;
                        break;
                    case "bankURL":
                        value = bankURL;
                        break;
                    case "receiptPrinter":
                        value = receiptPrinter;
                        break;
                    case "transactionPrinter":
                        value = transactionPrinter;
                        break;
                    case "reportPrinter":
                        value = reportPrinter;
                        break;
                    case "vatPrinter":
                        value = vatPrinter;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in GetAtttribute {0}\n{1}", ex.Message, ex.StackTrace));
            }
            return value;
        }

        /// <summary>
        /// Builds the same path as ConfigFileUtils.GetConfigFilePath and likewise creates the
        /// folder when it is absent.
        /// </summary>
        public static string GetConfigFilePath()
        {
            var commonAppPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "BriviRen-RMS-VALVORIA");
            if (!System.IO.Directory.Exists(commonAppPath))
            {
                System.IO.Directory.CreateDirectory(commonAppPath);
            }
            var path = System.IO.Path.Combine(commonAppPath, "Config.xml");

            return path;
        }

        /// <summary>
        /// Update config file from server
        /// </summary>
        /// <param name="pConfigSync"></param>
        public static void UpdateConfigFile(ConfigSync pConfigSync)
        {
            try
            {
                string path_config = GetConfigFilePath();
                FileStream fs = null;
                // FileMode.Create truncates an existing file and CreateNew makes a missing one, so
                // either way the serialized object becomes the entire file content.
                if (File.Exists(path_config))
                {
                    fs = new FileStream(path_config, FileMode.Create, FileAccess.Write, FileShare.Write);
                }
                else
                {
                    fs = new FileStream(path_config, FileMode.CreateNew, FileAccess.Write, FileShare.Write);
                }
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigSync));
                // Only this type's public fields are written, so keys added through
                // ConfigFileUtils.WriteKey are lost on the next update.
                serializer.Serialize(fs, pConfigSync);
                fs.Close();
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in UpdateConfigFile {0}\n{1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Read config information from file
        /// </summary>
        /// <returns></returns>
        public static ConfigSync ReadConfigFile()
        {
            // The result stays null when the file is missing or deserialization throws, so callers
            // must handle a null result.
            ConfigSync oConfig = null;
            try
            {
                string path_config = GetConfigFilePath();
                if (File.Exists(path_config))
                {
                    FileStream fs = new FileStream(path_config, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    XmlSerializer serializer = new XmlSerializer(typeof(ConfigSync));
                    // Elements that match no field are skipped, so a file holding extra keys still
                    // loads, and the password fields come back exactly as stored.
                    oConfig = (ConfigSync)serializer.Deserialize(fs);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in ConfigSync {0}\n{1}", ex.Message, ex.StackTrace));
            }
            return oConfig;

        }

        /// <summary>
        /// Unlike ReadConfigFile, this method has no catch, so a missing file or malformed XML
        /// throws to the caller. The two passwords are converted only when the deserialized result
        /// is not null.
        /// </summary>
        public static T Load<T>(string strFile) where T : ConfigSync
        {
            T dataObject;
            using (FileStream stream = new System.IO.FileStream(strFile,
                System.IO.FileMode.Open, System.IO.FileAccess.Read,
                System.IO.FileShare.ReadWrite))
            {
                var serializer = new XmlSerializer(typeof(T));
                dataObject = serializer.Deserialize(stream) as T;
            }
            if (dataObject != null)
            {
                // The false flag here is the counterpart of the true flag that Save uses on the
                // same two fields.
                dataObject.databasePass = Config.getAESValue(dataObject.databasePass, false);
                dataObject.serverPass = Config.getAESValue(dataObject.serverPass, false);
                return dataObject;
            }
            return dataObject;
        }

        public void Save(string strFile)
        {
            // The original passwords are kept in locals so the fields can be restored after
            // conversion, leaving this instance's values as they were.
            var tmpDatabasePass = this.databasePass;
            var tmpServerPass = this.serverPass;
            this.databasePass = Config.getAESValue(this.databasePass, true);
            this.serverPass = Config.getAESValue(this.serverPass, true);

            this.databasePass = tmpDatabasePass;
            this.serverPass = tmpServerPass;
        }
    }
}
