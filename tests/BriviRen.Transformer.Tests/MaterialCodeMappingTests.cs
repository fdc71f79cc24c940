/*
 * Tests GenericTransformManager, which converts material code mappings between the DTO and the
 * service's poItemMappingVO in both directions and also converts a single detail row. One
 * overloaded name serves both directions, and the argument type picks the overload. The fields map
 * pairwise: Breif_Names to briefNames, Material_items to itemMappingList, SkuOld to oldSku, SkuNew
 * to newSku, Breif_name to briefName, and ExcelRowIndex to lineNumber.
 */
using System.Collections.Generic;
using BriviRen.Transformer.MaterialCodeMapping;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfMasterDataService;
using Xunit;

namespace BriviRen.Transformer.Tests
{
    public class MaterialCodeMappingTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so no manager state carries between tests.
        /// </summary>
        private readonly GenericTransformManager manager = new GenericTransformManager();

        [Fact]
        public void MappingDTOToVOSendsBriefNamesAndRowsWithTheirLineNumbers()
        {
            // StoreCode is set but not checked after the conversion.
            var dto = new MaterialCodeMappingDTO
            {
                Breif_Names = new List<string> { "B1" },
                Material_items = new List<MaterialCodeMapppingDetailDTO>
                {
                    new MaterialCodeMapppingDetailDTO { SkuOld = "OLD", SkuNew = "NEW", Breif_name = "B1", ExcelRowIndex = 4, StoreCode = "S" }
                }
            };

            var vo = manager.TransformToMaterialCodeMappingVO(dto);

            Assert.Equal(new[] { "B1" }, vo.briefNames);
            var row = vo.itemMappingList[0];
            Assert.Equal("OLD", row.oldSku);
            Assert.Equal("NEW", row.newSku);
            Assert.Equal("B1", row.briefName);
            // ExcelRowIndex 4 is sent as lineNumber 4.
            Assert.Equal(4, row.lineNumber);
        }

        [Fact]
        public void NullListsStayNullInBothDirections()
        {
            var vo = manager.TransformToMaterialCodeMappingVO(new MaterialCodeMappingDTO());
            // Given a VO, this overload returns a DTO.
            var dto = manager.TransformToMaterialCodeMappingVO(new poItemMappingVO());

            Assert.Null(vo.briefNames);
            Assert.Null(vo.itemMappingList);
            Assert.Null(dto.Breif_Names);
            Assert.Null(dto.Material_items);
            // The cast picks the DTO overload; a null DTO gives null rather than an exception.
            Assert.Null(manager.TransformToMaterialCodeMappingVO((MaterialCodeMappingDTO)null));
        }

        [Fact]
        public void MappingVOToDTOKeepsBriefNamesAndOneRowPerDetail()
        {
            var vo = new poItemMappingVO
            {
                briefNames = new[] { "B1", "B2" },
                itemMappingList = new[] { new poItemMappingDetailVO { oldSku = "OLD" }, new poItemMappingDetailVO() }
            };

            var dto = manager.TransformToMaterialCodeMappingVO(vo);

            Assert.Equal(new List<string> { "B1", "B2" }, dto.Breif_Names);
            Assert.Equal(2, dto.Material_items.Count);
        }

        [Fact]
        public void AServiceRowComesBackWithItsCodesBriefNameAndRowIndex()
        {
            var detail = new poItemMappingDetailVO { oldSku = "OLD", newSku = "NEW", briefName = "B1", lineNumber = 4 };

            // The same detail goes through the whole-mapping path and the single-detail
            // TransformToMaterialCodeDTO path, and both must give the same row.
            var rows = new[] { manager.TransformToMaterialCodeMappingVO(new poItemMappingVO { itemMappingList = new[] { detail } }).Material_items[0], manager.TransformToMaterialCodeDTO(detail) };

            foreach (var row in rows)
            {
                Assert.Equal("OLD", row.SkuOld);
                Assert.Equal("NEW", row.SkuNew);
                Assert.Equal("B1", row.Breif_name);
                Assert.Equal(4, row.ExcelRowIndex);
            }
        }
    }
}
