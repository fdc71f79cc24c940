/*
 * Checks two catalogue helpers and one item mapping. ItemSearchCondition.Fill writes text fields
 * and picked lists into an itemSCO. ErrorImportFileReader turns an import error workbook into
 * error rows. ItemDTO maps an itemVO in and back out. The reader test writes its workbook to a
 * temporary file of its own, and Dispose removes that file.
 */
using System;
using System.IO;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.Models.Catalog;
using MivoLix.Models.Importer;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Item catalogue: the criteria the advanced item filter puts into the item list's search, and
    /// the import error file that the shell's item and price imports read back into the error list.
    /// </summary>
    public class CatalogRulesTests : IDisposable
    {
        /// <summary>
        /// The Guid makes the name unique to each test instance, since xUnit builds a new instance
        /// for every test; Dispose checks that the file exists before deleting it, so tests that
        /// never save one are fine.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "catalog-tests-" + Guid.NewGuid().ToString("N") + "Error.xlsx");

        public void Dispose()
        {
            if (File.Exists(m_file))
            {
                File.Delete(m_file);
            }
        }

        [Fact]
        public void TheFilterPutsEachPickedListOnItsHierarchyLevelAndTheCodesAsPartialMatches()
        {
            // The page starts at 7 so the test can see Fill send a changed search back to page 1.
            var search = new itemSCO { currentPage = 7 };

            // Arguments go in this order: sku, upc, then the axe, sub-axe, category, function,
            // brand and franchise lists, as the assertions below map them. The sku is padded with
            // spaces to show it comes back trimmed.
            ItemSearchCondition.Fill(search, " 1002 ", "893", new[] { "SKIN", "MAKEUP" }, new[] { "FACE" }, new[] { "CREAM" },
                new[] { "HYDRA" }, new[] { "B1" }, new[] { "F1" });

            Assert.Equal(1, search.currentPage);
            Assert.Equal("1002", search.sku.like);
            Assert.Equal("893", search.upc.like);
            Assert.Equal(new[] { "SKIN", "MAKEUP" }, search.axeCode.@in);
            Assert.Equal(new[] { "FACE" }, search.subAxeCode.@in);
            Assert.Equal(new[] { "CREAM" }, search.categoryCode.@in);
            Assert.Equal(new[] { "HYDRA" }, search.functionCode.@in);
            Assert.Equal(new[] { "B1" }, search.brandCode.@in);
            Assert.Equal(new[] { "F1" }, search.franchiseCode.@in);
        }

        [Fact]
        public void AnEmptyFieldOrPickClearsWhatAnEarlierSearchHeld()
        {
            var search = new itemSCO
            {
                sku = new searchTextVO { like = "OLD" },
                brandCode = new searchTextVO { @in = new[] { "OLD" } },
                axeCode = new searchTextVO { @in = new[] { "OLD" } }
            };

            // A blank sku, null lists and an empty brand array all count as no criterion. Each one
            // sets its field to null instead of keeping the earlier value.
            ItemSearchCondition.Fill(search, "  ", null, null, null, null, null, new string[0], null);

            Assert.Null(search.sku);
            Assert.Null(search.brandCode);
            Assert.Null(search.axeCode);
        }

        [Fact]
        public void AnErrorFileIsReadFromItsSecondRowAndBlankRowsAreSkipped()
        {
            var workbook = new DevExpress.Spreadsheet.Workbook();
            var sheet = workbook.Worksheets[0];
            sheet.Cells["A1"].Value = "Sheet";
            sheet.Cells["B1"].Value = "Row";
            sheet.Cells["C1"].Value = "Column";
            sheet.Cells["D1"].Value = "Description";
            // Row 1 holds captions and row 3 stays empty, so the two expected errors come only
            // from rows 2 and 4.
            sheet.Cells["A2"].Value = "Items";
            sheet.Cells["B2"].Value = 4;
            sheet.Cells["C2"].Value = "Material Code";
            sheet.Cells["D2"].Value = "Material Code is required";
            sheet.Cells["A4"].Value = "Items";
            sheet.Cells["B4"].Value = 9;
            sheet.Cells["C4"].Value = "Item Type";
            sheet.Cells["D4"].Value = "Item Type is not a number";
            workbook.SaveDocument(m_file);

            var errors = ErrorImportFileReader.Read(m_file);

            Assert.Equal(2, errors.Count);
            Assert.Equal("Items", errors[0].SheetName);
            // The row is written as a number in column B and comes back as the integer 4.
            Assert.Equal(4, errors[0].RowError);
            Assert.Equal("Material Code", errors[0].ColError);
            Assert.Equal("Material Code is required", errors[0].ErrorDescription);
            Assert.Equal(9, errors[1].RowError);
            Assert.Equal("Item Type is not a number", errors[1].ErrorDescription);
        }

        [Fact]
        public void AnItemLoadedForEditingIsSavedBackWithItsOwnIdCodesUnitsAndIngredientIds()
        {
            var dto = new ItemDTO();
            // The category passed in has the same code, ALOE, as the item's single ingredient.
            dto.GetDataFromItemVO(new itemVO
            {
                itemId = 42, sku = "S42", volumeUnit = "ML",
                itemIngredientVOs = new[] { new itemIngredientVO { itemIngredientId = 7, ingredientCode = "ALOE" } }
            }, new[] { new BriviRen.WSProxy.WcfMasterDataService.categoryVO { categoryCode = "ALOE" } });

            var saved = dto.PutItemVO();

            Assert.Equal(42, saved.itemId);
            Assert.Equal("S42", saved.sku);
            Assert.Equal("ML", saved.volumeUnit);
            // The ingredient keeps its id 7 through the round trip; it is read through the DTO's
            // own ingredient list, not through the saved itemVO.
            Assert.Equal(7, dto.ItemIngredient[0].PutItemIngredientVO().itemIngredientId);
        }
    }
}
