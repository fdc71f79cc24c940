/*
 * Checks the text report that LogSyncInfo builds for one sync module and how GetEntry groups a
 * table's counts.
 */
using Xunit;

namespace BriviRen.Synchronizer.Tests
{
    public class LogSyncInfoTests
    {
        [Fact]
        public void ModuleWithNoTablesSaysSo()
        {
            // A module with no entries gives a single tab-indented line.
            Assert.Equal("\tNo tables was synchronized for 'SURVEY' module.\r\n", new LogSyncInfo("SURVEY").GetReport());
        }

        [Fact]
        public void CountsOfATableAddUpUnderOneEntryWhateverTheCaseOfItsName()
        {
            var log = new LogSyncInfo("CATALOG");

            // The three numbers add to Added, Updated and Deleted in that order: 3+2, 1+0 and 0+4
            // below.
            log.GetEntry("item_tbl").AddModifiedRecords(3, 1, 0);
            log.GetEntry("price_tbl");
            log.GetEntry("ITEM_TBL").AddModifiedRecords(2, 0, 4);

            // Lookups ignore case and return the same entry. The report keeps the first spelling
            // and lists an entry with no counts as zeros.
            Assert.Same(log.GetEntry("Item_Tbl"), log.GetEntry("item_tbl"));
            Assert.Equal(
                "\tSync report for 'CATALOG' module:\r\n" +
                "\t\tTable 'item_tbl':\r\n\t\t\tAdded: 5\tUpdated: 1\tDeleted: 4\r\n" +
                "\t\tTable 'price_tbl':\r\n\t\t\tAdded: 0\tUpdated: 0\tDeleted: 0\r\n",
                log.GetReport());
        }
    }
}
