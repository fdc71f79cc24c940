using System.Collections.Generic;
using BriviRen.Common.Model;

namespace MivoLix.Models.Importer
{
    /// <summary>
    /// Reads an import error file back into the rows of the import error list (ErrorImportDlgModel).
    /// </summary>
    public static class ErrorImportFileReader
    {
        /// <summary>
        /// The file as ErrorImportDlgModel.ExportToFile writes it: from row 2 of the first sheet, one
        /// error per row with its sheet name, row, column and description in A to D. Rows whose four
        /// cells are all empty are skipped.
        /// </summary>
        public static List<ErrorImportDTO> Read(string fileName)
        {
            List<ErrorImportDTO> errors = new List<ErrorImportDTO>();
            DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
            workbook.LoadDocument(fileName);
            DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];
            int lastRow = worksheet.GetUsedRange().BottomRowIndex + 1;
            for (int index = 2; index <= lastRow; index++)
            {
                string sheetName = worksheet.Cells["A" + index.ToString()].Value.ToString();
                string row = worksheet.Cells["B" + index.ToString()].Value.ToString();
                string column = worksheet.Cells["C" + index.ToString()].Value.ToString();
                string description = worksheet.Cells["D" + index.ToString()].Value.ToString();
                if (sheetName.Length == 0 && row.Length == 0 && column.Length == 0 && description.Length == 0)
                {
                    continue;
                }
                int rowError;
                int.TryParse(row, out rowError);
                errors.Add(new ErrorImportDTO
                {
                    SheetName = sheetName,
                    RowError = rowError,
                    ColError = column,
                    ErrorDescription = description
                });
            }
            return errors;
        }
    }
}
