/*
 * Checks the round trip of purchase request approvals through a worksheet. ImportUtils.Build
 * groups request lines into one request per counter, ExportIDSValidationServicesImpl writes those
 * requests to the sheet, and ImportStockServiceImpl.ReadData reads the approved quantities and
 * comments back per counter. Line builds request lines with a fixed store, a price of 100 and a
 * barcode and name derived from the SKU, so each test states only counter, SKU, quantities and
 * comment. The sheets are in-memory workbooks.
 */
using System.Collections.Generic;
using System.Linq;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using BriviRen.Procurement.Services.Impl;
using DevExpress.Spreadsheet;
using Xunit;

namespace BriviRen.Procurement.Tests
{
    /// <summary>
    /// Approving requests in a spreadsheet: the request lines are written to the "Validate Order"
    /// sheet, one column per counter, and the approved quantities are read back per counter.
    /// </summary>
    public class RequestApprovalSheetTests
    {
        private static PRItemDetailVO Line(string counter, string sku, decimal requested, decimal approved, string comment = null)
        {
            return new PRItemDetailVO
            {
                counterCode = counter,
                counterAbb = counter,
                departmentStore = "DS1",
                sku = sku,
                upc = "UPC-" + sku,
                itemNameEn = "Item " + sku,
                price = 100,
                requestQty = requested,
                approvedQty = approved,
                approveComment = comment
            };
        }

        [Fact]
        public void LinesAreGroupedByCounterInCounterOrderWithTheirUpcAsBarcode()
        {
            // The first line belongs to C2 and has no store. The expected grouping puts C1 first,
            // keeps C2's lines in input order, copies each UPC into barcode and gives C2 the store
            // DS1 from its other line.
            var first = Line("C2", "S2", 2, 2);
            first.departmentStore = null;
            var lines = new List<PRItemDetailVO> { first, Line("C1", "S1", 1, 1), Line("C2", "S3", 4, 3) };

            var requests = ImportUtils.Build(lines);

            Assert.Equal(new[] { "C1", "C2" }, requests.Select(x => x.counterAbb));
            Assert.Equal(new[] { "S2", "S3" }, requests[1].details.Select(x => x.sku));
            Assert.Equal("UPC-S2", requests[1].details[0].barcode);
            Assert.Equal("DS1", requests[1].departmentStore);
            Assert.Equal(3, requests[1].details[1].approvedQty);
        }

        [Fact]
        public void ApprovedQuantitiesWrittenToTheSheetAreReadBackPerCounter()
        {
            // C1 approves 8 of the 10 S1 with a comment and all 5 of S2; C2 requests only S2.
            var requests = ImportUtils.Build(new List<PRItemDetailVO>
            {
                Line("C1", "S1", 10, 8, "short"),
                Line("C1", "S2", 5, 5),
                Line("C2", "S2", 2, 2, "split")
            });
            var sheet = new Workbook().Worksheets.ActiveWorksheet;
            bool filled = false;

            // The callback is expected to run once the sheet is filled.
            new ExportIDSValidationServicesImpl().ExportData(requests, sheet, callBack: () => filled = true);
            // Without a counter ReadData reads every counter column; with "C2" it reads only that
            // column.
            var all = new ImportStockServiceImpl().ReadData(sheet).Cast<ImportVO>().ToList();
            var c2 = new ImportStockServiceImpl().ReadData(sheet, "C2").Cast<ImportVO>().ToList();

            Assert.True(filled);
            Assert.Equal(new[] { "C1", "C2" }, all.Select(x => x.Counter));
            // The sheet has one row per product across all counters, so each counter reads both S1
            // and S2.
            Assert.Equal(new[] { "S1", "S2" }, all[0].details.Select(x => x.sku));
            Assert.Equal(new[] { 8m, 5m }, all[0].details.Select(x => x.qty));
            // A counter without the product reads 0; the comment belongs to the product row.
            Assert.Equal(new[] { 0m, 2m }, all[1].details.Select(x => x.qty));
            Assert.Equal(new[] { "short", "split" }, all[0].details.Select(x => x.approvedComment));
            Assert.Equal("C2", Assert.Single(c2).Counter);
        }

        [Fact]
        public void ARequestWithoutLinesGetsZeroAndTheOtherCountersAreStillWritten()
        {
            var requests = ImportUtils.Build(new List<PRItemDetailVO> { Line("C1", "S1", 10, 8) });
            // A request with null details must not stop the export. It still gets its column and
            // reads 0 on the one product row.
            requests.Add(new PRItemVO { counterCode = "C2", counterAbb = "C2", details = null });
            var sheet = new Workbook().Worksheets.ActiveWorksheet;

            new ExportIDSValidationServicesImpl().ExportData(requests, sheet);
            var all = new ImportStockServiceImpl().ReadData(sheet).Cast<ImportVO>().ToList();

            Assert.Equal(new[] { "C1", "C2" }, all.Select(x => x.Counter));
            Assert.Equal(8m, all[0].details.Single().qty);
            Assert.Equal(0m, all[1].details.Single().qty);
        }

        [Fact]
        public void ASheetWithoutTheValidateOrderHeadersIsNotRead()
        {
            // A sheet with only these two headings is not recognised, and ReadData returns null
            // rather than an empty list.
            var sheet = new Workbook().Worksheets.ActiveWorksheet;
            sheet.Cells["B3"].SetValue("SAP code");
            sheet.Cells["C3"].SetValue("Material Description");

            Assert.Null(new ImportStockServiceImpl().ReadData(sheet));
        }
    }
}
