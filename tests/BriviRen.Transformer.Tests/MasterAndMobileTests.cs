/*
 * Checks master-data and mobile-device conversions done by GenericTransformManager, plus a round
 * trip for an item substitution. MasterDTO is filled from JSON and its derived lists are read
 * back. The mobile tests check that nullable DTO values and the VO's Specified flags follow each
 * other in both directions.
 */
using System;
using System.Collections.Generic;
using BriviRen.Transformer.Catalog;
using BriviRen.Transformer.MasterData;
using BriviRen.Transformer.MobileDevice;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfMasterDataService;
using Newtonsoft.Json;
using Xunit;
using itemSubstitutionVO = BriviRen.WSProxy.WcfCatalogService.itemSubstitutionVO;

namespace BriviRen.Transformer.Tests
{
    public class MasterAndMobileTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each fact, so every test gets a manager of
        /// its own.
        /// </summary>
        private readonly GenericTransformManager manager = new GenericTransformManager();

        [Fact]
        public void MasterDataListsAreFilteredByClassIntoCodeNamePairs()
        {
            // Two categories of different classes, plus two SUFIX_INVENTORY types whose notes
            // differ only in case.
            var master = JsonConvert.DeserializeObject<MasterDTO>(@"{
                ""categories"": [ { ""categoryCode"": ""R1"", ""categoryName"": ""North"", ""categoryClass"": ""ASSOCIATION"" },
                                  { ""categoryCode"": ""G1"", ""categoryName"": ""Group"", ""categoryClass"": ""PHARMACY_GROUP"" } ],
                ""types"": [ { ""code"": ""P"", ""name"": ""Promo"", ""typeClass"": ""SUFIX_INVENTORY"", ""note"": ""AP"" },
                             { ""code"": ""FG"", ""name"": ""Goods"", ""typeClass"": ""SUFIX_INVENTORY"", ""note"": ""ap"" } ]
            }");

            // CodeName joins code and name with " - ".
            Assert.Equal("R1 - North", Assert.Single(master.RegionDatas).CodeName);
            Assert.Equal("G1", Assert.Single(master.PharmacyGroups).Code);
            // Lists with nothing to fill them from stay null rather than empty.
            Assert.Null(master.PharmacyTypes);
            Assert.Equal(2, master.SufixInventory.Length);
            // Only P is returned although FG's note is "ap", so the note filter tells "AP" apart
            // from "ap".
            Assert.Equal("P", Assert.Single(master.PharmacySufixInventory).Code);
            Assert.Null(master.AreaDatas);
        }

        [Fact]
        public void TypeVOBecomesAMasterItem()
        {
            var item = manager.TransformtoMasterItem(new typeVO { code = "A1", name = null });

            // A null name still keeps the separator: "A1 - ".
            Assert.Equal("A1 - ", item.CodeName);
            Assert.Null(manager.TransformtoMasterItem(null));
        }

        [Fact]
        public void MobileVOToDTOLeavesUnspecifiedValuesNullAndMapsEmei()
        {
            // mobileId 4 has no Specified flag set, while status and createdDate do.
            var vo = new mobileVO { emei = "IMEI1", mobileId = 4, status = 1, statusSpecified = true, createdDate = new DateTime(2024, 5, 6), createdDateSpecified = true };

            var dto = manager.TransformToMobileDTO(vo);

            Assert.Equal("IMEI1", dto.Imei);
            // An unflagged mobileId comes out as null, not 4.
            Assert.Null(dto.MobileId);
            Assert.Equal(1, dto.Status);
            // The date is written day first: 6 May 2024 gives 06/05/2024.
            Assert.Equal("06/05/2024", dto.CreatedDateExt);
        }

        [Fact]
        public void MobileDTOToVOSetsSpecifiedOnlyForPresentValues()
        {
            var vo = manager.TransformToMobileVO(new MobileDTO { Imei = "IMEI2", MobileId = 9 });

            Assert.Equal("IMEI2", vo.emei);
            Assert.Equal(9, vo.mobileId);
            // Only MobileId has a value, so only its flag is set; unset status and date stay
            // unflagged.
            Assert.True(vo.mobileIdSpecified);
            Assert.False(vo.statusSpecified);
            Assert.False(vo.createdDateSpecified);
            Assert.Null(manager.TransformToMobileVO(null));
        }

        [Fact]
        public void SubstitutionWithoutValidToKeepsItUnsetWhenSavedBack()
        {
            var dto = new ItemSubstitutionDTO();
            dto.GetDataFromVO(new itemSubstitutionVO { sku = "S1", validFrom = new DateTime(2024, 1, 1), validFromSpecified = true });

            var vo = dto.PutitemSubstitutionVO();

            // validTo was neither set nor flagged, so ValidTo stays null and the VO sent back
            // leaves it unspecified.
            Assert.Null(dto.ValidTo);
            Assert.False(vo.validToSpecified);
            Assert.Equal(new DateTime(2024, 1, 1), vo.validFrom);
        }
    }
}
