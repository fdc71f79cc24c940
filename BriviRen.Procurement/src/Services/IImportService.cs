using DevExpress.Spreadsheet;
using System.Collections;

namespace BriviRen.Procurement.Services
{
    /// <summary>
    /// Import contract reading rows from a spreadsheet file or an open worksheet into an untyped
    /// list.
    /// </summary>
    public interface IImportService
    {

        /// <summary>
        /// Reads the data.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="CounterCode">The counter code.</param>
        /// <returns></returns>
        IList ReadData(string fileName, string CounterCode = null);

        /// <summary>
        /// Reads the data.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="CounterCode">The counter code.</param>
        /// <returns></returns>
        IList ReadData(Worksheet worksheet, string CounterCode = null);       

    }
}
