/*
 * Reads mail settings and mail templates from DivisionConfig.xml in the executing assembly's
 * folder. EMailConfig carries SMTP settings, defaulting to port 25 with SSL off. GetMailConfigInfo
 * picks the section by the terminal's configured client type and the brand, then copies recognised
 * child elements into an EMailConfig. GetMailTemplateInfo turns a named template's children into a
 * name-to-text dictionary. Both methods log any exception and return whatever result they have at
 * that point.
 */
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace MivoLix.Utilities
{
    public class EMailConfig
    {
        public string FromAddress;
        public string UserName;
        public string Password;
        public string SmtpServer;
        public int SmtpPort;
        public bool EnableSSL;

        public EMailConfig()
        {
            // These defaults stay when the XML omits SmtpPort or EnableSSL, or when their text
            // does not parse.
            SmtpPort = 25;
            EnableSSL = false;
        }
    }

    public class ReadDivisionConfigFile
    {
        /// <summary>
        /// Returns null when the file cannot be loaded, the section is missing, or the brand is
        /// none of the three store constants. The branch is chosen from
        /// Config.GetInstance.Terminal.ClientType.
        /// </summary>
        public static EMailConfig GetMailConfigInfo(string brand, ClientType _clientType)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities while
            // loading.
            xmldoc.XmlResolver = null;
            XmlNode Node;
            XmlNodeList NodeList = null;
            EMailConfig objPopup = null;
            try
            {
                string fileConfig = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\DivisionConfig.xml";
                xmldoc.Load(fileConfig);

                Node = xmldoc.DocumentElement;
                if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
                {
                    if (brand == BriviRen.Common.Constant.BRIDATO_STORE)
                    {
                        // SelectSingleNode returns null when the path is absent. Reading
                        // ChildNodes then throws, and the catch turns that into a null result.
                        NodeList = Node.SelectSingleNode("Office/MailConfig/" + brand).ChildNodes;
                    }
                    else if (brand == BriviRen.Common.Constant.VALVORIA_STORE)
                    {
                        NodeList = Node.SelectSingleNode("Office/MailConfig/" + brand).ChildNodes;
                    }
                    else if (brand == BriviRen.Common.Constant.CPD_STORE)
                    {
                        NodeList = Node.SelectSingleNode("Office/MailConfig/" + brand).ChildNodes;
                    }
                }
                else if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                {
                    if (brand == BriviRen.Common.Constant.BRIDATO_STORE)
                    {
                        NodeList = Node.SelectSingleNode("Counter/MailConfig/" + brand).ChildNodes;
                    }
                    else if (brand == BriviRen.Common.Constant.VALVORIA_STORE)
                    {
                        NodeList = Node.SelectSingleNode("Counter/MailConfig/" + brand).ChildNodes;
                    }
                    else if (brand == BriviRen.Common.Constant.CPD_STORE)
                    {
                        NodeList = Node.SelectSingleNode("Counter/MailConfig/" + brand).ChildNodes;
                    }
                }
                if (NodeList != null)
                {
                    objPopup = new EMailConfig();
                    // Element names are matched case-sensitively. Unrecognised children are
                    // ignored, and text is trimmed before it is stored.
                    foreach (XmlNode sNode in NodeList)
                    {
                        if (sNode.Name == "FromAddress")
                        {
                            objPopup.FromAddress = sNode.InnerText.Trim();
                        }
                        else if (sNode.Name == "UserName")
                        {
                            objPopup.UserName = sNode.InnerText.Trim();
                        }
                        else if (sNode.Name == "Password")
                        {
                            objPopup.Password = sNode.InnerText.Trim();
                        }
                        else if (sNode.Name == "SmtpServer")
                        {
                            objPopup.SmtpServer = sNode.InnerText.Trim();
                        }
                        else if (sNode.Name == "SmtpPort")
                        {
                            int value = 25;
                            // A non-numeric port such as "abc" fails TryParse and leaves the port
                            // at its default.
                            if (Int32.TryParse(sNode.InnerText.Trim(), out value))
                            {
                                objPopup.SmtpPort = value;
                            }
                        }
                        else if (sNode.Name == "EnableSSL")
                        {
                            bool value = false;
                            // Boolean.TryParse accepts "true" or "false" in any case, but not "1"
                            // or "yes".
                            if (Boolean.TryParse(sNode.InnerText.Trim(), out value))
                            {
                                objPopup.EnableSSL = value;
                            }
                        }
                    }
                }
                xmldoc = null;
                Node = null;
                NodeList = null;
            }
            catch (Exception ex)
            {
                xmldoc = null;
                Node = null;
                NodeList = null;
                Logger.Write(ex.Message);
            }
            return objPopup;
        }

        /// <summary>
        /// Returns null when the template node is missing or loading fails, because the dictionary
        /// is created only after the node is found.
        /// </summary>
        public static Dictionary<string, string> GetMailTemplateInfo(string MailTemplate)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            XmlNodeList NodeList = null;
            Dictionary<string, string> dicList = null;
            try
            {
                string fileConfig = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\DivisionConfig.xml";
                xmldoc.Load(fileConfig);
                NodeList = xmldoc.DocumentElement.SelectSingleNode("MailTemplate/" + MailTemplate)
                    .ChildNodes;

                if (NodeList != null)
                {
                    dicList = new Dictionary<string, string>();
                    foreach (XmlNode sNode in NodeList)
                    {
                        if (!string.IsNullOrWhiteSpace(sNode.Name) && !string.IsNullOrEmpty(sNode.Name))
                        {
                            // A repeated element name makes Add throw. The catch then returns the
                            // dictionary holding the entries added before the repeat.
                            dicList.Add(sNode.Name, sNode.InnerText.Trim());
                        }
                    }
                }
                xmldoc = null;
                NodeList = null;
            }
            catch (Exception ex)
            {
                xmldoc = null;
                NodeList = null;
                Logger.Write(ex.Message);
            }
            return dicList;
        }
    }
}
