/*
 * Checks ValidateUtils.ValidateFormatExcelFile against a SpreadsheetGear sheet laid out like a
 * sales-target import: fixed labels in column A with their values beside them, then a header row.
 * SalesTargetSheet and SalesTargetLayout build fresh objects on every call. One test can therefore
 * change a layout and then start again from an untouched one.
 */
using System.Collections.Generic;
using BriviRen.Common.Model.ExcelValidate;
using BriviRen.Common.Utils;
using SpreadsheetGear;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Sales targets: a sales-target workbook is checked against its import layout before any
    /// value is read.
    /// </summary>
    public class GoalRulesTests
    {
        private static IWorksheet SalesTargetSheet()
        {
            IWorksheet sheet = Factory.GetWorkbook().Worksheets[0];
            // The labels are capitalised while the layout lists them in lower case, so a pass
            // shows that the check ignores case.
            sheet.Cells["A1"].Value = "Tháng";
            sheet.Cells["B1"].Value = "'05/2026";
            sheet.Cells["A2"].Value = "Cửa hàng";
            sheet.Cells["B2"].Value = "C001";
            sheet.Cells["A4"].Value = "BA code";
            sheet.Cells["B4"].Value = "Sales target (with VAT)";
            sheet.Cells["C4"].Value = "New customer target";
            sheet.Cells["D4"].Value = "Growth";
            sheet.Cells["A5"].Value = "BA01";
            return sheet;
        }

        private static ExcelValidateModel SalesTargetLayout()
        {
            // Each fixed field is a label searched as a whole cell. The header with vat is only
            // part of the caption Sales target (with VAT), and the sheet still passes.
            return new ExcelValidateModel
            {
                ListFormat = new List<FormatFieldModel>
                {
                    new FormatFieldModel { Value = "tháng", SearchMode = LookAt.Whole, NextColumn = 1 },
                    new FormatFieldModel { Value = "cửa hàng", SearchMode = LookAt.Whole, NextColumn = 1 }
                },
                HeaderFormat = new List<string> { "ba code", "with vat", "new customer target", "growth" }
            };
        }

        [Fact]
        public void ASheetInTheImportLayoutPassesWhateverTheCaseOfItsLabels()
        {
            Assert.True(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), SalesTargetLayout()));
        }

        [Fact]
        public void AMissingHeaderOrAFieldLabelThatIsOnlyPartOfACellFailsTheLayout()
        {
            ExcelValidateModel layout = SalesTargetLayout();
            // One header that no cell on the sheet holds makes the whole check fail.
            layout.HeaderFormat.Add("hoa hồng");
            Assert.False(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), layout));

            // A fixed field searched as a whole cell does not match a longer caption.
            layout = SalesTargetLayout();
            // No cell holds target on its own, so a whole-cell search fails. ListFormat[2] is this
            // added field; searched as part of a cell it passes, because New customer target
            // contains it.
            layout.ListFormat.Add(new FormatFieldModel { Value = "target", SearchMode = LookAt.Whole });
            Assert.False(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), layout));
            layout.ListFormat[2].SearchMode = LookAt.Part;
            Assert.True(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), layout));
        }
    }
}
