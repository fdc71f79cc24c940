/*
 * Serializes any object with an XmlSerializer built for its run-time type, either into an
 * XmlDocument or into a string. Both methods call GetType on the input, so null input throws
 * NullReferenceException.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BriviRen.Framework
{
    public static class XMLUtil
    {
        public static XmlDocument SerializeToXmlDocument(object input)
        {
            XmlSerializer ser = new XmlSerializer(input.GetType());
            XmlDocument xd = null;
            using (MemoryStream memStm = new MemoryStream())
            {
                ser.Serialize(memStm, input);

                // Rewinds the stream so the reader starts at the beginning of what was just
                // written.
                memStm.Position = 0;

                XmlReaderSettings settings = new XmlReaderSettings();
                // Whitespace-only text nodes are dropped, so indentation does not become nodes in
                // the document.
                settings.IgnoreWhitespace = true;

                using (var xtr = XmlReader.Create(memStm, settings))
                {
                    xd = new XmlDocument();
                    xd.Load(xtr);
                }
            }

            return xd;
        }

        public static string SerializeToXml(object input)
        {
            XmlSerializer ser = new XmlSerializer(input.GetType());
            string xmlResult = string.Empty;
            using (StringWriter textWriter = new Utf8StringWriter())
            {
                ser.Serialize(textWriter, input);
                xmlResult = textWriter.ToString();
            }
            return xmlResult;
        }

        /// <summary>
        /// StringWriter reports UTF-16 by default, and XmlSerializer writes that into the XML
        /// declaration. Reporting UTF-8 makes the string declare encoding="utf-8" even though it is
        /// still a .NET UTF-16 string.
        /// </summary>
        public class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
