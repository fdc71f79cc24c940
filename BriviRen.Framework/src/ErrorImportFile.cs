/*
 * Plain data holder for one import error: the sheet index and name, the row and column, the kind,
 * the item number and a flag. Every property is a bare get/set over its own field with no checks,
 * so any value, including a null string, is stored as given.
 */
namespace BriviRen.Framework
{
    public class ErrorImportFile
    {
        private int sheet;
        private string sheetName;
        private int rowError;
        private string colError;
        private string kindError;
        private bool errorImport;
        private string itemNo;

        public int Sheet
        {
            get { return sheet; }
            set { sheet = value; }
        }

        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }
        
        public int RowError
        {
            get { return rowError; }
            set { rowError = value; }
        }

        public string ColError
        {
            get { return colError; }
            set { colError = value; }
        }

        public string KindError
        {
            get { return kindError; }
            set { kindError = value; }
        }
        public bool ErrorImport
        {
            get { return errorImport; }
            set { errorImport = value; }
        }

        public string ItemNo
        {
            get { return itemNo; }
            set { itemNo = value; }
        }
    }
}
