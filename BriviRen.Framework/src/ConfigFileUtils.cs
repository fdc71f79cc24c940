/*
 * Reads, checks and writes single values in an XML settings file kept under the common application
 * data folder, in a subfolder the path helper creates on demand. Every public method resolves the
 * path through GetConfigFilePath, loads the whole file into a fresh XmlDocument, evaluates the key
 * as an XPath expression relative to the root element and acts on the first matching node only.
 * Nothing is cached between calls, so each call sees the file as it is on disk, and each write
 * saves the whole document back. Exceptions are caught and logged to the General category, and
 * callers get a default value, false or true instead of an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Framework
{
    public class ConfigFileUtils
    {
        /// <summary>
        /// Returns the inner text of the first node that str_key selects under the root element, or
        /// default_value when the file is missing, nothing matches, or loading or the XPath throws.
        /// For example, with
        /// &lt;configuration&gt;&lt;upload_type&gt;1&lt;/upload_type&gt;&lt;/configuration&gt; on
        /// disk, ReadKey("upload_type", "0") yields "1" and ReadKey("absent", "0") yields "0".
        /// </summary>
        public static string ReadKey(string str_key, string default_value)
        {
            string result = default_value;
            XmlDocument xmldoc = new XmlDocument();
            XmlNodeList nodes = null;
            try
            {
                string path_config = GetConfigFilePath();
                if (File.Exists(path_config))
                {
                    xmldoc.Load(path_config);
                    XmlNode rootNode = xmldoc.DocumentElement;

                    // str_key is an XPath expression, so a bare name selects direct children of
                    // the root and a path such as a/b reaches deeper; an invalid expression throws
                    // and lands in the catch.
                    nodes = rootNode.SelectNodes(str_key);
                    if (nodes.Count > 0)
                    {
                        // Only the first match counts; any duplicate elements after it are
                        // ignored.
                        return nodes[0].InnerText;
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in ReadKey : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            xmldoc = null;
            nodes = null;
            return result;
        }
        /// <summary>
        /// Get path of the config file in the common application data folder
        /// </summary>
        /// <returns></returns>
        private static string GetConfigFilePath()
        {
            // ConfigSync.GetConfigFilePath builds the same folder and file name, so the values
            // handled here and the object that class serializes share one file.
            var commonAppPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "BriviRen-RMS-VALVORIA");
            // The folder is created even by read-only calls, so the File.Exists checks in callers
            // only decide on the file itself.
            if (!System.IO.Directory.Exists(commonAppPath))
            {
                System.IO.Directory.CreateDirectory(commonAppPath);
            }

            var path = System.IO.Path.Combine(commonAppPath, "Config.xml");

            return path;
        }


        /// <summary>
        /// Returns true when the file exists and every key in listkey selects at least one node, so
        /// an empty list yields true once the file exists. A missing reportURL does not fail the
        /// check: in the VALVORIA division UpdateConfigInfo is called and the loop goes on, and in
        /// other divisions the key is simply skipped. Any other missing key returns false at once,
        /// as do a missing file and an exception.
        /// </summary>
        public static bool CheckAllKeyExits(List<string> listkey)
        {
            bool allFound = false;
            XmlDocument xmldoc = new XmlDocument();
            XmlNode rootNode = null;
            try
            {
                string path_config = GetConfigFilePath();
                if (File.Exists(path_config))
                {
                    xmldoc.Load(path_config);

                    rootNode = xmldoc.DocumentElement;
                    XmlNodeList nodes = null;
                    foreach (var key in listkey)
                    {
                        nodes = rootNode.SelectNodes(key);
                        if (nodes != null)
                        {
                            if (nodes.Count <= 0)
                            {
                                // reportURL is the one key allowed to be absent; the branch after
                                // the null check below repeats this same handling.
                                if ("reportURL".Equals(key))
                                {
                                    if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                                    {
                                        // Example: with keys serverURL and reportURL, only
                                        // serverURL present and a ServerURL of X, UpdateConfigInfo
                                        // receives X-report and the method still returns true.
                                        Config.GetInstance.UpdateConfigInfo(Config.GetInstance.Terminal.ServerURL + "-report");
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            nodes = null;
                        }
                        else if ("reportURL".Equals(key))
                        {
                            if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                            {
                                Config.GetInstance.UpdateConfigInfo(Config.GetInstance.Terminal.ServerURL + "-report");
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // This line is reached only when no key returned false, so the loop covered
                    // the whole list.
                    allFound = true;
                }

            }
            catch (Exception ex)
            {
                allFound = false;
                Logger.Write(string.Format("An Exception in EditKey : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            xmldoc = null;
            rootNode = null;
            return allFound;
        }

        /// <summary>
        /// This is the single-key form of the presence check, without the reportURL exception. It
        /// returns true only when the file exists and loads and the XPath selects at least one
        /// node; a missing file, no match or an exception give false.
        /// </summary>
        public static bool CheckKeyExits(string key)
        {
            bool found = false;
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                string path_config = GetConfigFilePath();
                if (File.Exists(path_config))
                {
                    xmldoc.Load(path_config);

                    var rootNode = xmldoc.DocumentElement;
                    XmlNodeList nodes = null;

                    nodes = rootNode.SelectNodes(key);
                    if (nodes != null)
                    {
                        if (nodes.Count > 0)
                        {
                            found = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                found = false;
                Logger.Write(string.Format("An Exception in EditKey : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            xmldoc = null;

            return found;
        }

        /// <summary>
        /// Changes the text of the first node that key selects and saves the file; it never creates
        /// a node or a file. No match returns false and an exception returns false. When the file
        /// does not exist, nothing happens and true is returned.
        /// </summary>
        public static bool EditKey(string key, string value)
        {
            bool succeeded = true;
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                string path_config = GetConfigFilePath();
                if (File.Exists(path_config))
                {
                    xmldoc.Load(path_config);

                    var rootNode = xmldoc.DocumentElement;
                    XmlNodeList nodes = null;

                    nodes = rootNode.SelectNodes(key);
                    if (nodes.Count <= 0)
                    {
                        return false;
                    }

                    // Only the first match changes, and setting InnerText replaces any child
                    // elements of that node with plain text.
                    nodes[0].InnerText = value;
                    xmldoc.Save(path_config);
                }
            }
            catch (Exception ex)
            {
                succeeded = false;
                Logger.Write(string.Format("An Exception in EditKey : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            xmldoc = null;
            return succeeded;
        }

        /// <summary>
        /// This is the insert-or-update form of EditKey. It builds a new document when the file is
        /// missing, updates the first matching node when one exists, and otherwise appends a new
        /// element to the root, saving in every branch. It returns false only when an exception was
        /// caught.
        /// </summary>
        public static bool WriteKey(string str_key, string str_value)
        {
            bool succeeded = true;
            XmlDocument xmldoc = new XmlDocument();
            XmlNode rootNode = null;
            try
            {
                string path_config = GetConfigFilePath();
                if (File.Exists(path_config))
                {
                    xmldoc.Load(path_config);
                    rootNode = xmldoc.DocumentElement;
                }
                else
                {
                    // With no document element yet, InsertBefore gets a null reference node and so
                    // appends the declaration, and the configuration root then follows it, which
                    // puts the declaration first in the saved file.
                    XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    rootNode = xmldoc.CreateElement("configuration");
                    xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);
                    xmldoc.AppendChild(rootNode);
                }
                XmlNodeList nodes = null;
                nodes = rootNode.SelectNodes(str_key);
                if (nodes.Count > 0)
                {
                    nodes[0].InnerText = str_value;
                    xmldoc.Save(path_config);
                }
                else
                {
                    // str_key serves both as the lookup XPath and as the new element's name, so a
                    // key that has to be created must be a valid element name; a path such as a/b
                    // makes CreateNode throw, which is caught and returns false.
                    XmlNode key = xmldoc.CreateNode(XmlNodeType.Element, str_key, null);
                    key.InnerText = str_value;
                    rootNode.AppendChild(key);
                    xmldoc.Save(path_config);
                }

            }
            catch (Exception ex)
            {
                succeeded = false;
                Logger.Write(string.Format("An Exception in WriteKey : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }

            xmldoc = null;
            rootNode = null;
            return succeeded;
        }
    }
}
