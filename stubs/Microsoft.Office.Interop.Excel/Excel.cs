// Stand-in for the Excel primary interop assembly, namespace Microsoft.Office.Interop.Excel:
// ApplicationClass, Workbooks, Workbook, Sheets and Worksheet, over the shared in-memory workbook
// model (SpreadsheetModel), read and written through NPOI.
using System;
using SpreadsheetModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The Excel application: the workbooks it has open.
    /// </summary>
    public class ApplicationClass
    {
        public ApplicationClass()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// Ends the application; a workbook still open is dropped unsaved, as nothing holds it here.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads the workbook of the file. Of the other arguments (update links, read-only, format,
        /// passwords, ...) none changes how the model reads a file.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(NpoiFile.Load(Filename));
        }
    }

    public class Workbook
    {
        private readonly WorkbookData m_data;

        internal Workbook(WorkbookData data)
        {
            m_data = data;
            Worksheets = new Sheets(data);
            CheckCompatibility = true;
        }

        /// <summary>
        /// Whether saving in an older format checks the workbook's features first; the model holds
        /// nothing that an older format lacks.
        /// </summary>
        public bool CheckCompatibility { get; set; }

        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// Lifts the workbook's protection. The model keeps no sheet or workbook protection when it
        /// reads a file, so a workbook it saves is written unprotected.
        /// </summary>
        public void Unprotect(object Password)
        {
        }

        /// <summary>
        /// Writes the workbook back to its file, in the format of the file's extension.
        /// </summary>
        public void Save()
        {
            NpoiFile.Save(m_data, m_data.FileName, NpoiFile.KindFromExtension(m_data.FileName, FileKind.Xlsx));
        }

        /// <summary>
        /// Closes the workbook, writing it back to its file first when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
        }
    }

    public class Sheets
    {
        private readonly WorkbookData m_data;

        internal Sheets(WorkbookData data)
        {
            m_data = data;
        }

        /// <summary>
        /// The sheet at a position counted from 1.
        /// </summary>
        public object get_Item(object Index)
        {
            int position = Convert.ToInt32(Index);
            if (position < 1 || position > m_data.Sheets.Count)
            {
                throw new ArgumentException("No sheet " + Index);
            }
            return new Worksheet();
        }
    }

    /// <summary>
    /// A sheet of a workbook.
    /// </summary>
    public class Worksheet
    {
        internal Worksheet()
        {
        }
    }
}
