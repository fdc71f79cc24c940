using System;
using System.Xml;
using System.Windows.Data;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.Framework
{
    /// <summary>
    /// Dynamic Resource Dictionaries
    /// </summary>
    public class LanguageDOM
    {
        /// <summary>
        /// Serves localized text from an XML document taken from a WPF data provider. The document
        /// is shared through a single static instance.
        /// </summary>
        private XmlDocument m_xmlDoc;
        private static LanguageDOM language;
        private LanguageDOM(XmlDataProvider p_xmlProvider)
        {
            try
            {
                if (p_xmlProvider != null)
                    m_xmlDoc = p_xmlProvider.Document;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
                m_xmlDoc = null;
            }

        }

        public static LanguageDOM GetLanguageInstance(XmlDataProvider p_xmlProvider)
        {
            // A new instance is made when none exists or the last one failed to get a document, so
            // a later call with a working provider can recover.
            if (language == null || language.m_xmlDoc == null)
            {
                language = new LanguageDOM(p_xmlProvider);
            }
            return language;
        }
        /// <summary>
        /// Change language by selected Dll file
        /// </summary>
        /// <param name="p_xmlProvider"></param>
        public static void changeLanguage(XmlDataProvider p_xmlProvider)
        {
            language = new LanguageDOM(p_xmlProvider);
        }
        /// <summary>
        /// Get text by xml tagName 
        /// </summary>
        /// <param name="p_strtagName"></param>
        /// <returns>A localized string that matches the specified tagname and XmlDoucment.</returns>
        public string GetLanguageByTagName(string p_strtagName)
        {
            string strLanguageText = string.Empty;
            if (m_xmlDoc != null)
            {
                string[] path = p_strtagName.Split('/');//Get path in xml    
                XmlNodeList xmlNodeList = null;
                xmlNodeList = m_xmlDoc.GetElementsByTagName(path[path.Length - 1]);//Get all nodes by name of tagName
                if (xmlNodeList != null && xmlNodeList.Count >= 1)
                {
                    //find node by tagname and path
                    if (path.Length > 1)
                    {
                        for (int i = 0; i < xmlNodeList.Count; i++)
                        {
                            // The parent chain is checked against the path from the right,
                            // starting at the second-to-last segment.
                            if (CheckPathNode(xmlNodeList[i].ParentNode, path, path.Length - 2))
                                return xmlNodeList[i].InnerXml;

                        }
                    }
                    else
                        return xmlNodeList[0].InnerXml;
                }
            }
            return strLanguageText;
        }

        /// <summary>
        /// Walks up one ancestor per path segment and returns true only when every segment down to
        /// index 0 matches by name.
        /// </summary>
        private bool CheckPathNode(XmlNode node, string[] path, int index)
        {
            bool IsCorrect = false;
            if (node.Name.Equals(path[index]))
            {
                if (index > 0)
                {
                    int index2 = index - 1;
                    IsCorrect = this.CheckPathNode(node.ParentNode, path, index2);

                }
                else
                    return true;
            }
            return IsCorrect;
        }
        /// <summary>
        /// Get info for Error Message
        /// </summary>
        /// <returns></returns>
        public string GetLanguageErrorText()
        {
            string strLanguageText = string.Empty;
            if (m_xmlDoc != null)
            {
                string p_strtagName = "Message_ErrorCaption";
                XmlNodeList xmlNodeList = null;
                xmlNodeList = m_xmlDoc.GetElementsByTagName(p_strtagName);//Get all nodes by name of tagName
                if (xmlNodeList != null && xmlNodeList.Count >= 1)
                {
                    strLanguageText = xmlNodeList[0].InnerXml;//get the first  node because all node has some tagName
                }
            }
            return strLanguageText;
        }
        /// <summary>
        /// Get info for Confirm Message
        /// </summary>
        /// <returns></returns>
        public string GetLanguageConfirmText()
        {
            string strLanguageText = string.Empty;
            if (m_xmlDoc != null)
            {
                string p_strtagName = "ConfirmMessage";
                XmlNodeList xmlNodeList = null;
                xmlNodeList = m_xmlDoc.GetElementsByTagName(p_strtagName);//Get all nodes by name of tagName
                if (xmlNodeList != null && xmlNodeList.Count >= 1)
                {
                    strLanguageText = xmlNodeList[0].InnerXml;//get the first  node because all node has some tagName
                }
            }
            return strLanguageText;
        }

        public static string GetTagNameByContent(string name, XmlDocument xmlDoc)
        {
            // Searches from the second child of the document, assuming the first is the XML
            // declaration. Returns null when no single-child node has exactly this inner text.
            return FindNode(name, xmlDoc.ChildNodes[1]);
        }

        public string GetTagNameByContent(string name)
        {
            // Throws when no document is loaded, because m_xmlDoc is used without a null check.
            return FindNode(name, m_xmlDoc.ChildNodes[1]);
        }

        private static string FindNode(string name, XmlNode xn)
        {
            foreach (XmlNode node in xn)
            {
                // A node with exactly one child, usually its text node, is treated as a leaf and
                // compared by its text. Every other node is searched recursively.
                if (1 == node.ChildNodes.Count)
                {
                    if (node.InnerText.Equals(name))
                        return node.Name;
                }
                else
                {
                    string found = LanguageDOM.FindNode(name, node);
                    if (found != null)
                        return found;
                }
            }

            return null;
        }
    }
}
