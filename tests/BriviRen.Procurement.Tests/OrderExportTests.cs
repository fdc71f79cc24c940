/*
 * Checks the purchase order exporters for each distributor format against sheets read back with
 * the spreadsheet library. Order and Detail build orders per counter with fixed names, barcodes
 * and price, so each test states only counters, SKUs and quantities. The tests cover how
 * quantities of one product are summed, that OnSuccess is raised only when the file is written,
 * and that the template-based exporters fill their layouts. Files get unique names in the temp
 * folder and are deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;
using BriviRen.Procurement.Services;
using BriviRen.Procurement.Services.Impl;
using DevExpress.Spreadsheet;
using Xunit;

namespace BriviRen.Procurement.Tests
{
    /// <summary>
    /// Purchase orders exported in the distributors' formats.
    /// </summary>
    public class OrderExportTests
    {
        /// <summary>
        /// The counter string serves as both abbreviation and code, and it is what the sheets show
        /// as column headings.
        /// </summary>
        private static POItemVO Order(string counter, params POItemDetailVO[] details)
        {
            return new POItemVO { counterAbb = counter, counterCode = counter, details = new List<POItemDetailVO>(details) };
        }

        /// <summary>
        /// realQty defaults to 0 for tests where only the ordered quantity matters.
        /// </summary>
        private static POItemDetailVO Detail(string sku, decimal quantity, decimal realQty = 0)
        {
            return new POItemDetailVO { sku = sku, itemNameEn = "Item " + sku, upc = "UPC-" + sku, price = 110, quantity = quantity, realQty = realQty };
        }

        [Fact]
        public void TheIdsExportSumsEachProductPerCounterAndReportsThroughTheExportContract()
        {
            // C1 orders S1 twice (4 and 1) plus S2, while C2 orders only S2. The sheet must merge
            // the duplicate lines and show 0 for S1 under C2.
            var orders = new List<POItemVO>
            {
                Order("C1", Detail("S1", 4), Detail("S1", 1), Detail("S2", 3)),
                Order("C2", Detail("S2", 6))
            };
            // A new GUID name keeps runs from clashing over one file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            IExportService export = new ExportIDSServicesImpl();
            bool succeeded = false;
            export.OnSuccess += (sender, e) => succeeded = true;

            try
            {
                export.ExportData(orders, file, null);
                var book = new Workbook();
                book.LoadDocument(file);
                var sheet = book.Worksheets[0];

                Assert.True(succeeded);
                Assert.Equal("C1", sheet.Cells["I3"].Value.TextValue);
                Assert.Equal("C2", sheet.Cells["J3"].Value.TextValue);
                Assert.Equal("S1", sheet.Cells["C4"].Value.TextValue);
                Assert.Equal(5, sheet.Cells["I4"].Value.NumericValue);
                Assert.Equal(0, sheet.Cells["J4"].Value.NumericValue);
                Assert.Equal(3, sheet.Cells["I5"].Value.NumericValue);
                Assert.Equal(6, sheet.Cells["J5"].Value.NumericValue);
                Assert.Contains("I5:J5", sheet.Cells["K5"].Formula);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheRobinsSheetHasOneRowPerProductWithOrderedAndRealQuantitiesSummed()
        {
            var orders = new List<POItemVO>
            {
                Order("C1", Detail("S1", 4, 2), Detail("S2", 3, 1)),
                Order("C2", Detail("S1", 1, 1))
            };
            // This overload writes straight into an in-memory worksheet, so no file is written.
            var sheet = new Workbook().Worksheets.ActiveWorksheet;

            new ExportRobinServiceImpl().ExportData(orders, sheet);

            // Row 3 holds S1 with ordered 4 + 1 = 5 in L and real 2 + 1 = 3 in O, and row 4 holds
            // S2 with 3. Row 5 stays empty, so each product takes one row whatever the counter.
            Assert.Equal("S1", sheet.Cells["D3"].Value.TextValue);
            Assert.Equal(5, sheet.Cells["L3"].Value.NumericValue);
            Assert.Equal(3, sheet.Cells["O3"].Value.NumericValue);
            Assert.Equal("S2", sheet.Cells["D4"].Value.TextValue);
            Assert.Equal(3, sheet.Cells["L4"].Value.NumericValue);
            Assert.True(sheet.Cells["D5"].Value.IsEmpty);
        }

        [Theory]
        [InlineData(typeof(ExportIDSServicesImpl))]
        [InlineData(typeof(ExportObroraServiceImpl))]
        [InlineData(typeof(ExportRobinServiceImpl))]
        [InlineData(typeof(ExportElredexServiceBaseImpl))]
        public void AFileThatCannotBeWrittenIsNotReportedAsSavedWhenNoErrorHandlerIsAttached(Type exporter)
        {
            var orders = new List<POItemVO> { Order("C1", Detail("S1", 4)) };
            // The path names a folder that does not exist, so writing fails with
            // DirectoryNotFoundException, which derives from IOException.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "order.xlsx");
            var export = (IExportService)Activator.CreateInstance(exporter);
            bool succeeded = false;
            export.OnSuccess += (sender, e) => succeeded = true;

            // With no error handler attached, the exception is expected to escape ExportData and
            // OnSuccess must not have fired.
            Assert.ThrowsAny<IOException>(() => export.ExportData(orders, file, null));
            Assert.False(succeeded);
        }

        /// <summary>
        /// Each row gives a template's heading cell, the text expected there, and the cell where
        /// the first SKU lands.
        /// </summary>
        [Theory]
        [InlineData(typeof(ExportElredexServiceBaseImpl), "A3", "MC Code", "B5")]
        [InlineData(typeof(ExportObroraServiceImpl), "B2", "SKU", "B3")]
        [InlineData(typeof(ExportRobinServiceImpl), "D2", "SKU", "D3")]
        public void EachDistributorFileIsFilledFromItsShippedTemplate(Type exporter, string heading, string headingText, string skuCell)
        {
            var orders = new List<POItemVO> { Order("C1", Detail("S1", 4)) };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            var export = (IExportService)Activator.CreateInstance(exporter);
            bool succeeded = false;
            export.OnSuccess += (sender, e) => succeeded = true;

            try
            {
                // The template is read from ReportTemplate beside the program.
                export.ExportData(orders, file, null);
                var book = new Workbook();
                book.LoadDocument(file);
                var sheet = book.Worksheets[0];

                Assert.True(succeeded);
                // The heading text comes from the template and the SKU from the order, so both
                // show the file was filled from the template.
                Assert.Equal(headingText, sheet.Cells[heading].Value.TextValue);
                Assert.Equal("S1", sheet.Cells[skuCell].Value.TextValue);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
