/*
 * Extension list and open-file dialog filter used when importing Excel files.
 */
using System.Windows;
using BriviRen.DBEntity;

namespace BriviRen.Framework
{
    public class ImportExportConstants
    {
        #region Constants
        public const string DefaultImportExt = ".xlsx;.xls";
        public const string ImportFilter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
        #endregion
    }
}
