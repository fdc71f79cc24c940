/*
 * Reads and writes a ListVoucherListImport as XML at one fixed relative path, with XmlSerializer
 * handling both directions. Reading lets exceptions reach the caller, while saving logs them and
 * returns normally.
 */
namespace MivoLix.Views
{
    using System;
    using System.IO;
    using System.Xml.Serialization;  
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    public class XMLManagerVoucherListImport
    {
        /// <summary>
        /// A relative path, so it resolves against the process's current working directory.
        /// </summary>
        private string XMLItemPath = "XmlData/Demo/Sale/ListVoucherImport.xml";

        public ListVoucherListImport GetListVoucherImport()
        {
            ListVoucherListImport list = new ListVoucherListImport();

            XmlSerializer xs = new XmlSerializer(typeof(ListVoucherListImport));
            // FileMode.Open throws when the file is missing, and that exception goes straight to
            // the caller.
            FileStream fs = new FileStream(XMLItemPath, FileMode.Open);
            ListVoucherListImport importItem = (ListVoucherListImport)xs.Deserialize(fs);
            fs.Close();

            return importItem;
        }

        public void SaveListVouCherImport(ListVoucherListImport list)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ListVoucherListImport));
                // StreamWriter creates the file or overwrites an existing one.
                TextWriter tw = new StreamWriter(XMLItemPath);
                xs.Serialize(tw, list);
                tw.Close();
            }
            catch (Exception ex)
            {
                // Logged under the "Promotion" category and not rethrown; the inner exception's
                // stack trace is appended only when one exists.
                Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.StackTrace : string.Empty) + "\n", "Promotion");
            }
        }
    }
}
