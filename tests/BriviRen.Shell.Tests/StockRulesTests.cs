/*
 * Tests for stock counts. They parse scanner text files and table rows, check how counts are
 * coloured against the system quantity, and send an inventory check back through the service value
 * objects. The last test reads a return line from its value object. Each test instance owns a
 * fresh temp file path, which only the scanner-file test writes and which Dispose removes
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BriviRen.WSProxy.WcfInventoryService;
using Caliburn.Micro;
using MivoLix.Models.InventoryCheck;
using MivoLix.Models.StockInventory;
using MivoLix.Views.Common;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Stock counts: the scanner file a count is imported from, the colours that mark a counted
    /// quantity against the system quantity, and the count lines sent to and read back from the
    /// inventory service.
    /// </summary>
    public class StockRulesTests : IDisposable
    {
        /// <summary>
        /// The "N" format writes the Guid as 32 hex digits with no hyphens, so each test instance
        /// gets its own file name.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "stock-tests-" + Guid.NewGuid().ToString("N") + ".txt");

        public void Dispose()
        {
            // Most tests never create the file, so their Dispose finds nothing to delete.
            if (File.Exists(m_file))
            {
                File.Delete(m_file);
            }
        }

        [Fact]
        public void AScannerFileGivesOneEntryPerLineAndOnlyCodeCommaWholeQuantityLinesPass()
        {
            // The text mixes \r\n and \n endings and has one blank line. The expected array shows
            // that both endings split lines, that "SKU1 , 3" becomes "SKU1,3" and that the empty
            // line is dropped, giving five entries.
            File.WriteAllText(m_file, "SKU1 , 3\r\n\r\nAB 12,1\nBAD\nX,1,2\nY,a\n");

            string[] lines = InventoryScannedDataParser.LoadTextScannedData(m_file);

            // Spaces go, even inside the code; blank lines give no entry.
            Assert.Equal(new[] { "SKU1,3", "AB12,1", "BAD", "X,1,2", "Y,a" }, lines);
            string sku;
            int? qty;
            DateTime? date;
            string error;
            // A code, a comma and a whole number pass and leave error null; the date out value is
            // not checked.
            Assert.True(InventoryScannedDataParser.ParseScannedItemData(lines[0], out sku, out qty, out date, out error));
            Assert.Equal("SKU1", sku);
            Assert.Equal(3, qty);
            Assert.Null(error);
            // "BAD" has no comma, so parsing fails and sets an error.
            Assert.False(InventoryScannedDataParser.ParseScannedItemData(lines[2], out sku, out qty, out date, out error));
            Assert.NotNull(error);
            // "X,1,2" has three fields and fails.
            Assert.False(InventoryScannedDataParser.ParseScannedItemData(lines[3], out sku, out qty, out date, out error));
            // "Y,a" fails on its quantity, yet the code is still given back as "Y" with the
            // quantity left null.
            Assert.False(InventoryScannedDataParser.ParseScannedItemData(lines[4], out sku, out qty, out date, out error));
            Assert.Equal("Y", sku);
            Assert.Null(qty);
        }

        [Fact]
        public void AScannedTableWithOneColumnIsABadRow()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("SKU");
            string sku;
            int? qty;
            string error;

            // Rows.Add returns the new row. This overload reports with an int, -1 for a row that
            // has only the code column.
            Assert.Equal(-1, InventoryScannedDataParser.ParseScannedItemData(table.Rows.Add("SKU1"), out sku, out qty, out error));
            Assert.NotNull(error);
        }

        [Fact]
        public void ACountIsColouredByItsDifferenceFromTheSystemQuantity()
        {
            // With a system quantity of 5, a first count of 0 is Blue, a count of 3 is Yellow and
            // a second count of 5 is White. After the system quantity is set to 0, both colours
            // become Green while the counts stay 3 and 5, so the colours follow later changes.
            var line = new InventoryCheckItemDTO { SystemQty = 5 };

            line.QtyOfFirstCount = 0;
            line.QtyOfSecondCount = 5;
            Assert.Equal(GrapColor.Blue, line.Color1);
            Assert.Equal(GrapColor.White, line.Color2);

            line.QtyOfFirstCount = 3;
            Assert.Equal(GrapColor.Yellow, line.Color1);

            line.SystemQty = 0;
            Assert.Equal(GrapColor.Green, line.Color1);
            Assert.Equal(GrapColor.Green, line.Color2);
        }

        [Fact]
        public void ACountReadBackFromTheServiceIsSentAgainWithItsPassLinesAndIds()
        {
            var fromService = new inventoryCheckVO
            {
                inventoryCheckId = 42,
                checkNumber = "IC-0042",
                status = 0,
                firstCheck = false,
                counterCode = "C01",
                counterName = "Main Hall",
                requestDate = new DateTime(2026, 12, 1),
                inventoryCheckItemList = new[]
                {
                    new inventoryCheckItemVO { inventoryCheckItemId = 7, inventoryCheckId = 42, sku = "SKU1", checkedQty1 = 4, checkedQty2 = 5, realQty = 5 }
                }
            };
            var count = new InventoryCheckDTO();
            // Loads the service record into the DTO; PutInventoryCheckVO then builds a new value
            // object from it.
            count.GetInventoryCheckVO(fromService);
            count.InventoryCheckItemList.Add(new InventoryCheckItemDTO { SKU = "NEW", QtyOfSecondCount = 2 });

            inventoryCheckVO sent = count.PutInventoryCheckVO();

            // Code and name are joined with a hyphen: "C01" and "Main Hall" give "C01-Main Hall".
            Assert.Equal("C01-Main Hall", count.CounterFullName);
            // The *Specified flags follow the XmlSerializer convention, under which a value-type
            // field is written only when its flag is true.
            Assert.True(sent.inventoryCheckIdSpecified);
            Assert.Equal(42, sent.inventoryCheckId);
            Assert.Equal("IC-0042", sent.checkNumber);
            Assert.False(sent.firstCheck);
            Assert.Equal("C01", sent.counterCode);
            // The sent check date takes the request date.
            Assert.Equal(sent.requestDate, sent.checkDate);
            Assert.Equal(2, sent.inventoryCheckItemList.Length);
            inventoryCheckItemVO known = sent.inventoryCheckItemList[0];
            Assert.True(known.inventoryCheckItemIdSpecified && known.inventoryCheckIdSpecified);
            Assert.Equal(7, known.inventoryCheckItemId);
            // The counts 4 and 5 come back unchanged as decimals.
            Assert.Equal(4m, known.checkedQty1);
            Assert.Equal(5m, known.checkedQty2);
            Assert.True(known.realQtySpecified);
            // A line counted here has no ids yet, so none are flagged for the service.
            inventoryCheckItemVO added = sent.inventoryCheckItemList[1];
            Assert.False(added.inventoryCheckItemIdSpecified);
            Assert.False(added.inventoryCheckIdSpecified);
            // QtyOfSecondCount 2 is sent as checkedQty2 2m.
            Assert.Equal(2m, added.checkedQty2);
        }

        [Fact]
        public void AReturnLineWithoutANoteOrWithAPlainNoteReadsItsPriceAndUpc()
        {
            // The reason codes and the line's security service come from servers that the tests
            // have not, so the codes are set empty and the line is made without its constructor.
            typeof(BriviRen.Common.MasterData).GetField("_reasonCodes", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new BriviRen.WSProxy.WcfMasterDataService.categoryVO[0]);
            // A null note and a plain text note must both leave price and UPC read.
            foreach (string note in new[] { null, "Box damaged" })
            {
                // GetUninitializedObject runs no constructor, so every field starts at its default
                // value.
                var line = (ReturnRequestDetailDTO)FormatterServices.GetUninitializedObject(typeof(ReturnRequestDetailDTO));
                line.GetDataFromReturnRequestDetailVO(new returnRequestDetailVO { sku = "SKU1", note = note, price = 12000m, upc = "8930001" }, 0);

                Assert.Equal(12000m, line.ReturnPrice);
                Assert.Equal("8930001", line.Upc);
                // The note comes back as given, null included.
                Assert.Equal(note, line.ReturnRequestNote);
            }
        }
    }
}
