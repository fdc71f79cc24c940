/*
 * Parses hand-written sync packages the way a downloaded package is parsed, then copies single
 * rows onto local entity rows and checks the results. Each package test parses one XML string with
 * Read, casts a row out of one of the package's lists, and calls CopyTo on a new or pre-filled
 * entity. The assertions check three things: which columns change, which columns keep their old
 * values, and what the bool result says. The remaining facts cover the static helpers on their
 * own: table-name formatting, cursor-date formatting, date fallbacks, and two entity copies built
 * without XML.
 */
using System;
using System.Linq;
using System.Text;
using BriviRen.DBEntity;
using BriviRen.Synchronizer.Serialization.Tables;
using BriviRen.Synchronizer.SyncTables.Tables;
using Xunit;

namespace BriviRen.Synchronizer.Tests
{
    /// <summary>
    /// The packages the server's SyncWS sends for each module, read the way DoSyncDownload reads
    /// them (UTF-8 bytes, TableUpdate.DeserializeObject) and copied onto local rows the way
    /// CommitToDB does.
    /// </summary>
    public class SyncPackageTests
    {
        /// <summary>
        /// Encodes the text to UTF-8 bytes and decodes it again before deserializing, so the string
        /// handed to DeserializeObject has been through the same byte step as a downloaded file.
        /// The class constraint limits T to reference types such as the package classes.
        /// </summary>
        private static T Read<T>(string xml) where T : class
        {
            byte[] file = Encoding.UTF8.GetBytes(xml);
            return TableUpdate.DeserializeObject<T>(Encoding.UTF8.GetString(file));
        }

        [Fact]
        public void MasterPackageIsReadIntoItsTablesAndEachRowCopiesOntoItsLocalRow()
        {
            // Two card types, one brand and one config row. The second card has a note and
            // deleteFlag true, and there is no PaymentTypeTbls element at all.
            var package = Read<MasterUpdate>(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<Sync><dataList>" +
                "<CreditCardTypeTbls>" +
                "<CreditCardTypeTbl><creditCardTypeId>7</creditCardTypeId><creditCardTypeName>VISA</creditCardTypeName>" +
                "<updateDate>2024-05-06 10:20:30</updateDate><deleteFlag>false</deleteFlag></CreditCardTypeTbl>" +
                "<CreditCardTypeTbl><creditCardTypeId>8</creditCardTypeId><creditCardTypeName>JCB</creditCardTypeName>" +
                "<note>old</note><updateDate>2024-05-07 08:00:00</updateDate><deleteFlag>true</deleteFlag></CreditCardTypeTbl>" +
                "</CreditCardTypeTbls>" +
                "<BrandTbls><BrandTbl><brandCode>LAN</brandCode><brandName>Lancome</brandName><updateDate>2024-05-01 00:00:00</updateDate></BrandTbl></BrandTbls>" +
                "<ConfigTbls><ConfigTbl><configKey>download_schedule_duration</configKey><configValue>10</configValue>" +
                "<syncConfigFlag>true</syncConfigFlag><allowChangeSyncConfigFlag>false</allowChangeSyncConfigFlag></ConfigTbl></ConfigTbls>" +
                "</dataList></Sync>");

            // MasterUpdate must be usable as an ITableUpdate, the type the download path handles
            // packages through.
            Assert.IsAssignableFrom<ITableUpdate>(package);
            Assert.Equal(2, package.tables.CreditCardTypeTbls.Count);
            // PaymentTypeTbls has no element in the XML, yet the list exists and is empty rather
            // than null.
            Assert.Empty(package.tables.PaymentTypeTbls);

            // Rows keep document order: index 0 is id 7 and index 1 is id 8. KeyID is the id as
            // text.
            var visa = (CreditCardTypeTbl)package.tables.CreditCardTypeTbls[0];
            Assert.Equal("7", visa.KeyID);
            // The row starts with icon_path and note filled in. The VISA element has neither, so
            // both values must survive CopyTo; an absent element does not blank a column.
            var row = new credit_card_type_tbl { icon_path = "visa.png", note = "kept" };
            // True on a fresh row because name, date and flag all differ from the entity's
            // defaults.
            Assert.True(visa.CopyTo(row, null));
            Assert.Equal("VISA", row.credit_card_type_name);
            Assert.Equal("visa.png", row.icon_path);
            Assert.Equal("kept", row.note);
            // The text 2024-05-06 10:20:30 becomes a DateTime exact to the second.
            Assert.Equal(new DateTime(2024, 5, 6, 10, 20, 30), row.update_date);
            Assert.False(row.delete_flag);

            var jcb = (CreditCardTypeTbl)package.tables.CreditCardTypeTbls[1];
            var deleted = new credit_card_type_tbl();
            // The result is ignored here; only the copied deleteFlag true and the note "old" are
            // checked.
            jcb.CopyTo(deleted, null);
            Assert.True(deleted.delete_flag);
            Assert.Equal("old", deleted.note);

            var brand = new brand_tbl();
            ((BrandTbl)Assert.Single(package.tables.BrandTbls)).CopyTo(brand, null);
            Assert.Equal("LAN", brand.brand_code);
            Assert.Equal("Lancome", brand.brand_name);

            // Config rows are keyed by configKey text, not by a numeric id.
            var config = (ConfigTbl)Assert.Single(package.tables.ConfigTbls);
            Assert.Equal("download_schedule_duration", config.KeyID);
            var configRow = new config_tbl();
            config.CopyTo(configRow, null);
            // configValue stays the text "10"; it is not parsed as a number.
            Assert.Equal("10", configRow.config_value);
            Assert.True(configRow.sync_config_flag);
            // A row sent without a date is stamped 2000-01-01, so it sorts as old.
            Assert.Equal(new DateTime(2000, 1, 1), configRow.update_date);
        }

        [Fact]
        public void CatalogItemsCarryTheirServicesAndIngredientsAndAbsentListsAreEmpty()
        {
            // One item carries one nested service line and two ingredient lines. The second
            // ingredient has no quantity and no unit, which must not stop it from being read.
            var package = Read<CatalogUpdate>(
                "<Sync><dataList><ItemTbls><ItemTbl><itemId>55</itemId><sku>SKU-1</sku><itemType>2</itemType><volume>1.5</volume>" +
                "<serviceDetailTbls><ServiceDetailTbl><serviceDetailId>1</serviceDetailId><sku>SRV-1</sku><quantity>2</quantity></ServiceDetailTbl></serviceDetailTbls>" +
                "<itemIngredientTbls>" +
                "<ItemIngredientTbl><itemIngredientId>3</itemIngredientId><ingredientCode>ING-A</ingredientCode><quantity>0.5</quantity><unit>g</unit></ItemIngredientTbl>" +
                "<ItemIngredientTbl><itemIngredientId>4</itemIngredientId><ingredientCode>ING-B</ingredientCode></ItemIngredientTbl>" +
                "</itemIngredientTbls>" +
                "</ItemTbl></ItemTbls></dataList></Sync>");

            var item = (ItemTbl)Assert.Single(package.tables.ItemTbls);
            Assert.Equal("55", item.KeyID);
            // Nested lists come from lower-case wrapper elements inside the item and keep their
            // element order.
            Assert.Equal("SRV-1", ((ServiceDetailTbl)Assert.Single(item.serviceDetailTbls)).sku);
            Assert.Equal(new[] { "ING-A", "ING-B" }, item.itemIngredientTbls.Cast<ItemIngredientTbl>().Select(i => i.ingredientCode));
            // DoUpdateToDatabase tests Count on each list, so an absent list must read as empty.
            Assert.Empty(package.tables.ItemMappingTbls);
            Assert.Empty(package.tables.PriceTbls);

            var row = new item_tbl();
            item.CopyTo(row, null);
            Assert.Equal("SKU-1", row.sku);
            // The volume text "1.5" becomes the decimal 1.5m on the entity.
            Assert.Equal(1.5m, row.volume);
        }

        /// <summary>
        /// The same BillTbl object is copied onto the same row four times. The first copy uses true
        /// as the third argument and the later ones use false, and each result must match whether a
        /// column actually moved.
        /// </summary>
        [Fact]
        public void SaleReceiptIsReportedChangedOnlyWhenAFieldDiffers()
        {
            // The lines sit in an Items element of BillItemTbl children and are read into the
            // bill's items list.
            var package = Read<SaleUpdate>(
                "<Sync><dataList><BillTbls><BillTbl><saleReceiptId>9</saleReceiptId><receiptNumber>R0001</receiptNumber>" +
                "<total>150000</total><createDate>2024-05-06 09:00:00</createDate><updateDate>2024-05-06 09:05:00</updateDate>" +
                "<Items><BillItemTbl><sku>SKU-1</sku><quantity>3</quantity></BillItemTbl></Items>" +
                "</BillTbl></BillTbls></dataList></Sync>");

            // The XML's BillTbls land in SaleReceiptTbls with their lines.
            var bill = (BillTbl)Assert.Single(package.tables.SaleReceiptTbls);
            Assert.Equal(3m, ((BillItemTbl)Assert.Single(bill.items)).quantity);

            var row = new sale_receipt_tbl();
            // The first copy onto an empty row reports a change and fills receipt number, total
            // and creation date.
            Assert.True(bill.CopyTo(row, null, true));
            Assert.Equal("R0001", row.receipt_number);
            Assert.Equal(150000m, row.total);
            Assert.Equal(new DateTime(2024, 5, 6, 9, 0, 0), row.create_date);

            // Same receipt again, only the case of its number differs: nothing to save.
            bill.receiptNumber = "r0001";
            // "r0001" against the stored "R0001" counts as equal, so the result is false and the
            // stored upper-case text stays.
            Assert.False(bill.CopyTo(row, null, false));
            Assert.Equal("R0001", row.receipt_number);

            // An unreadable creation date keeps the stored one and is no change.
            bill.createDate = "not a date";
            Assert.False(bill.CopyTo(row, null, false));
            Assert.Equal(new DateTime(2024, 5, 6, 9, 0, 0), row.create_date);

            bill.total = 120000m;
            // 120000 against the stored 150000 is a real difference, so the result is true. This
            // holds even though the earlier case-only number and bad date are still set on the
            // object; neither of them is written.
            Assert.True(bill.CopyTo(row, null, false));
            Assert.Equal(120000m, row.total);
        }

        [Fact]
        public void AvailableRecordsAreLookedUpByTheTableNameSentToTheServer()
        {
            // The reply spells table names in mixed case: "CreditCardTypeTbl" and "brandtbl".
            var available = Read<AvailableDownloadRecords>(
                "<Sync><availableRecords>" +
                "<checkDownloadInfo><tableName>CreditCardTypeTbl</tableName><count>120</count></checkDownloadInfo>" +
                "<checkDownloadInfo><tableName>brandtbl</tableName><count>0</count></checkDownloadInfo>" +
                "</availableRecords></Sync>");

            // QueryDownloadInfo sends the table names of synchronization_tbl without underscores.
            string sent = TableUpdate.FormatTableName("credit_card_type_tbl");
            // credit_card_type_tbl loses its underscores and is lower-cased to creditcardtypetbl.
            // It still finds "CreditCardTypeTbl" in the reply, so GetNumberOfRecord matches names
            // regardless of case.
            Assert.Equal("creditcardtypetbl", sent);
            Assert.Equal(120, available.GetNumberOfRecord(sent));
            Assert.Equal(0, available.GetNumberOfRecord(TableUpdate.FormatTableName("brand_tbl")));
            // price_tbl is not in the reply and also gives 0, so a missing table cannot be told
            // apart from one with zero records.
            Assert.Equal(0, available.GetNumberOfRecord(TableUpdate.FormatTableName("price_tbl")));
        }

        [Fact]
        public void DownloadCursorDateIsWrittenInTheFormItIsParsedBackWith()
        {
            // A null date comes back as null, not as an empty string.
            Assert.Null(TableUpdate.FormatDateTime(null));
            // DoSyncDownload parses the stored cursor with the pattern "yyyy-MM-dd HH:mm:ss".
            Assert.Equal("2024-01-31 23:05:00", TableUpdate.FormatDateTime(new DateTime(2024, 1, 31, 23, 5, 0)));
        }

        [Fact]
        public void DatesOfAPackageRowFallBackInsteadOfFailingTheRow()
        {
            var row = new BrandTbl();

            Assert.Null(row.convertDate(null));
            // Month 31 cannot be parsed; the result is null instead of an exception.
            Assert.Null(row.convertDate("31/31/2024"));
            // A date-only string is accepted, and 29 February 2024 parses because 2024 is a leap
            // year.
            Assert.Equal(new DateTime(2024, 2, 29), row.convertDate("2024-02-29"));
            Assert.False(EntityTableMapBase<brand_tbl>.isValidDate(null));
            // DateTime.MinValue is rejected like null, while 1 January 1801 already passes.
            Assert.False(EntityTableMapBase<brand_tbl>.isValidDate(DateTime.MinValue));
            Assert.True(EntityTableMapBase<brand_tbl>.isValidDate(new DateTime(1801, 1, 1)));
        }

        [Fact]
        public void ACustomerWithALevelButNoTotalPointsGivesAHistoryRowWithZeroPoints()
        {
            // No total points are set on the customer.
            var customer = new CustomerTbl { customerCode = "C001", levelCode = "GOLD" };
            var history = new membership_history_tbl();

            customer.ExtractMembershipHistory(history);

            Assert.Equal("GOLD", history.membership_level_code);
            // Missing points become 0m in the history row rather than null.
            Assert.Equal(0m, history.points);
        }

        [Fact]
        public void ACustomerCallWithoutACreatedDateIsCopiedAndKeepsTheStoredDate()
        {
            var stored = new DateTime(2024, 5, 6);
            var row = new customer_calling_tbl { created_date = stored };

            // The call has no created date and returns true, because the note differs.
            Assert.True(new CustomerCallingTbl { customerCallingId = 3, note = "call back" }.CopyTo(row, null));

            Assert.Equal("call back", row.note);
            // The missing created date leaves the stored 6 May 2024 in place.
            Assert.Equal(stored, row.created_date);
        }
    }
}
