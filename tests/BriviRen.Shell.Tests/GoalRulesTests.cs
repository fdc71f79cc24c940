using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using BriviRen.Common.Model.ExcelValidate;
using BriviRen.Common.Utils;
using MivoLix.Views.Goal.Class;
using SpreadsheetGear;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Goal metrics and sales targets: the metric file the goal screens write is the one the
    /// sales-target screens read, and a sales-target workbook is checked against its import layout
    /// before any value is read.
    /// </summary>
    public class GoalRulesTests
    {
        [Fact]
        public void ASavedMetricIsFoundByNameWithItsNumberFormatAndReadsBackWithItsRollupFields()
        {
            var file = new GoalMetricList
            {
                ListGoalMetric = new List<GoalMetric>
                {
                    new GoalMetric { ID = "1", Name = "Sell-out", MetricType = "Amount", AmountDataType = "Money" },
                    new GoalMetric { ID = "2", Name = "Units", MetricType = "Count", AmountDataType = "Integer" }
                }
            };
            file.ListGoalMetric[1].RollupFieldsList.Add(new RollupVO
            {
                ID = "1", RollupField = "Quantity", SourceRecordType = "Sale", SourceField = "qty", DateField = "saleDate"
            });
            var serializer = new XmlSerializer(typeof(GoalMetricList));
            var text = new StringWriter();
            serializer.Serialize(text, file);

            // The sales-target screens pick the target inputs from the metric named in the goal.
            XElement units = XDocument.Parse(text.ToString()).Descendants("GoalMetric")
                .FirstOrDefault(g => g.Attribute("Name").Value.Equals("Units"));
            Assert.NotNull(units);
            Assert.Equal("Integer", units.Element("AmountDataType").Value);

            // The metric list and the add screen read the whole file back, IDs included.
            var back = (GoalMetricList)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(new[] { "1", "2" }, back.ListGoalMetric.Select(g => g.ID));
            Assert.Equal("Count", back.ListGoalMetric[1].MetricType);
            RollupVO field = Assert.Single(back.ListGoalMetric[1].RollupFieldsList);
            Assert.Equal("Quantity", field.RollupField);
            Assert.Equal("saleDate", field.DateField);
            Assert.Empty(back.ListGoalMetric[0].RollupFieldsList);
        }

        private static IWorksheet SalesTargetSheet()
        {
            IWorksheet sheet = Factory.GetWorkbook().Worksheets[0];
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
            layout.HeaderFormat.Add("hoa hồng");
            Assert.False(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), layout));

            // A fixed field searched as a whole cell does not match a longer caption.
            layout = SalesTargetLayout();
            layout.ListFormat.Add(new FormatFieldModel { Value = "target", SearchMode = LookAt.Whole });
            Assert.False(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), layout));
            layout.ListFormat[2].SearchMode = LookAt.Part;
            Assert.True(ValidateUtils.ValidateFormatExcelFile(SalesTargetSheet(), layout));
        }
    }
}
