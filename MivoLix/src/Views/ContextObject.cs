/*
 * Bundles four values (a template name, a DataSet, an unsigned copy count and a printer name) that
 * only the constructor sets; the private setters leave them read-only to callers afterwards.
 */
using System.Data;

namespace MivoLix.Views
{
    /// <summary>
    /// Name: MivoLix.Views.ContextObject
    /// Description: ContextObject Class
    /// </summary>
    public class ContextObject 
    {
        #region properties

        public string TemplateName { get; private set; }

        public DataSet DataSource { get; private set; }

        public uint NumOfCopy { get; private set; }

        public string PrinterName { get; private set; }

        #endregion

        #region ContextObject members

        /// <summary>
        /// Stores each argument as given with no null or range check, so a null DataSet or a copy
        /// count of zero passes straight through.
        /// </summary>
        public ContextObject(string p_strTemplateName, DataSet p_DataSource, uint p_nNumOfCopy, string p_PrinterName)
        {
            TemplateName = p_strTemplateName;
            DataSource = p_DataSource;
            NumOfCopy = p_nNumOfCopy;
            PrinterName = p_PrinterName;
        }

        #endregion
    }
}
