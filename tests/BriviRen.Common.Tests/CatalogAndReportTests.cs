/*
 * Tests of the catalog helpers that check promotion allocations and of the helpers that import and
 * export spreadsheets. Two tests save a workbook under a random temporary .xlsx name and delete it
 * in a finally block, so a failing assertion still removes the file; the import test works on a
 * sheet that is never saved.
 */
using System.Collections.Generic;
using System.IO;
using BriviRen.Common.Model;
using BriviRen.Common.Model.ExcelValidate;
using BriviRen.Common.PoS;
using BriviRen.Common.Procurement;
using BriviRen.Common.Utils;
using Xunit;

namespace BriviRen.Common.Tests
{
    /// <summary>
    /// The promotion allocation check.
    /// </summary>
    public class CatalogAndReportTests
    {
        [Fact]
        public void CalculatorNeedsFreeUnitsBelowTheAllocationAndTheQuantityInStock()
        {
            var item = new ItemWrapper { SKU = "SKU1", Store = "S01" };

            // The three calls differ only in the first and fourth arguments, with the fifth and
            // sixth fixed at 5 and 3: (2, 1) must pass, while (1, 3) and (6, 1) must fail.
            Assert.True(CatalogUtils.Calculator(2, item, "PROMO", 1, 5, 3));
            Assert.False(CatalogUtils.Calculator(1, item, "PROMO", 3, 5, 3));
            Assert.False(CatalogUtils.Calculator(6, item, "PROMO", 1, 5, 3));
        }

        [Fact]
        public void ReadFileGivesNoAllocationToASkuThatTheSheetDoesNotList()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var workbook = SpreadsheetGear.Factory.GetWorkbook();
            var sheet = workbook.Worksheets[0];
            // Row 1 holds the titles, row 2 a store code under Stores, and data starts on row 3;
            // SKU2 has no value in the S01 column.
            sheet.Cells["A1"].Value = "SKU";
            sheet.Cells["B1"].Value = "Allocated";
            sheet.Cells["C1"].Value = "Stores";
            sheet.Cells["C2"].Value = "S01";
            sheet.Cells["A3"].Value = "SKU1";
            sheet.Cells["B3"].Value = 7d;
            sheet.Cells["C3"].Value = 5d;
            sheet.Cells["A4"].Value = "SKU2";
            sheet.Cells["B4"].Value = 9d;
            workbook.SaveAs(path, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            try
            {
                // SKU1 must give 5 from its S01 column rather than its Allocated 7, SKU2 with an
                // empty S01 cell its Allocated 9, and SKU3, listed nowhere, 0.
                Assert.Equal(5, CatalogUtils.ReadFile(new ItemWrapper { SKU = "SKU1", Store = "S01" }, path));
                Assert.Equal(9, CatalogUtils.ReadFile(new ItemWrapper { SKU = "SKU2", Store = "S01" }, path));
                Assert.Equal(0, CatalogUtils.ReadFile(new ItemWrapper { SKU = "SKU3", Store = "S01" }, path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ExportDataToFileWritesTheHeaderRowWhenThereAreNoRecords()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var columns = new List<ColumnFormatModel>
            {
                new ColumnFormatModel { ColumnName = "Material Code", PropertyName = "SKU" },
                new ColumnFormatModel { ColumnName = "Stock Qty After Adjust", PropertyName = "Quantity" }
            };
            try
            {
                // Even an empty record list must produce the sheet named by the last argument,
                // with the titles in column order; the file is reopened from disk to check what
                // was saved.
                ExportUtil.ExportDataToFile(new object[0], columns, path, "NegativeAdjust");

                var sheet = SpreadsheetGear.Factory.GetWorkbook(path).Worksheets["NegativeAdjust"];
                Assert.Equal("Material Code", sheet.Cells["A1"].Text);
                Assert.Equal("Stock Qty After Adjust", sheet.Cells["B1"].Text);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AnImportSheetWithoutAnExpectedTitleGivesAFormatErrorAndNoRows()
        {
            var sheet = SpreadsheetGear.Factory.GetWorkbook().Worksheets[0];
            sheet.Cells["A1"].Value = "Code";
            sheet.Cells["A2"].Value = "C1";
            var headers = new List<ColumnFormatModel>
            {
                new ColumnFormatModel { ColumnName = "Code", PropertyName = "Code" },
                new ColumnFormatModel { ColumnName = "Name", PropertyName = "Name", EndColumn = true }
            };
            var errors = new List<ErrorImportDTO>();

            // A2 holds data, yet no row comes back; the one error, added through the ref list,
            // must name the missing Name title.
            Assert.Empty(ImportUtils.GetImportData<ConditionWrapper>(sheet, headers, ref errors, 2));
            Assert.Equal("INVALID_FORMAT", Assert.Single(errors).ErrorCode);
            Assert.Equal("Name", errors[0].Value);
        }
    }
}
