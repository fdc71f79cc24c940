/*
 * Small spreadsheet helpers: one picks a SpreadsheetGear save format from a file path, the other
 * tests whether a DataRow has no content.
 */
using System;
using DevExpress.Spreadsheet;
using Client = SpreadsheetGear;
using System.Windows;
using System.Windows.Threading;
using System.Data;


namespace MivoLix.Views.Common
{
    public static class ExcelUtility
    {
        /// <summary>
        /// Checks only the text after the last dot, ignoring case. "Book.XLS" gives Excel8 and
        /// "a.xlsm" gives the macro-enabled format. Any other extension, or no dot at all, gives
        /// OpenXMLWorkbook.
        /// </summary>
        public static Client.FileFormat GetFileFormat(string filePath)
        {
            int dot = filePath.LastIndexOf('.');

            if (dot >= 0)
            {
                string ext = filePath.Substring(dot + 1);
                if (string.Compare(ext, "xls", true) == 0) return Client.FileFormat.Excel8;
                if (string.Compare(ext, "xlsm", true) == 0) return Client.FileFormat.OpenXMLWorkbookMacroEnabled;
            }

            return Client.FileFormat.OpenXMLWorkbook;

        }

        public static bool IsEmtyRow(DataRow row)
        {
            if (row == null)
            {
                return true;
            }

            // A cell counts as empty when its ToString is empty, so DBNull cells count as empty
            // but a cell holding only spaces does not.
            foreach (var r in row.ItemArray)
            {
                if (!string.IsNullOrEmpty(r.ToString()))
                    return false;
            }

            return true;
        }

    }
}
