using System;
using BriviRen.Transformer.Report.DTO;
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.VO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BriviRen.Transformer.Tests
{
    public class ReportDtoJsonTests
    {
        [Fact]
        public void StockMovementReportReadsItsNestedRowsByTheirJsonNames()
        {
            const string json = @"{
                ""sheetName"": ""Stock"", ""fromDate"": ""2024-01-01T00:00:00"", ""counterAbbreviation"": ""HN1"", ""brand"": ""BR"",
                ""itemsList"": [ { ""regionName"": ""North"", ""items"": [ { ""counterName"": ""C1"", ""sapCode"": ""SAP"",
                    ""items"": [ { ""name"": ""Receive"", ""items"": [ { ""sku"": ""S1"", ""oQty"": 4, ""soldQty"": 2, ""axis"": ""AX"" } ] } ] } ] } ]
            }";

            var dto = JsonConvert.DeserializeObject<StockMovementReportDTO>(json);

            Assert.Equal("Stock", dto.SheetName);
            Assert.Equal(new DateTime(2024, 1, 1), dto.FromDate);
            Assert.Equal("HN1", dto.CounterAbb);
            Assert.Equal("BR", dto.brand);
            var item = dto.ReportList[0].items[0].items[0].items[0];
            Assert.Equal("North", dto.ReportList[0].regionName);
            Assert.Equal("S1", item.sku);
            Assert.Equal(4m, item.oQty);
            Assert.Equal(2m, item.soldQty);
            Assert.Equal("AX", item.axis);
        }

        [Fact]
        public void BirthdaySheetKeepsAMissingMonthAsNull()
        {
            var sheet = JsonConvert.DeserializeObject<BRIDATOCusBirthdaySheetDTO>(
                @"{ ""customerBirthdayVOList"": [ { ""customercode"": ""K1"", ""tel"": ""090"", ""birthdaymonth"": 5 } ] }");

            Assert.Null(sheet.BirthdayMonth);
            Assert.Equal("K1", sheet.ReportList[0].CustomerCode);
            Assert.Equal("090", sheet.ReportList[0].Phone);
            Assert.Equal(5m, sheet.ReportList[0].BirthdayMonth);
        }

        [Fact]
        public void SearchConditionUsesItsWireKeysAndAlwaysSendsModeOne()
        {
            var sco = new AbsSCO { pharmacy = new[] { "P1" }, mtd = new MtdVO { Month = new[] { 2 }, year = 2024, DaysOfLastMonth = 31, id = "x" } };

            var json = JObject.Parse(JsonConvert.SerializeObject(sco));

            Assert.Equal("P1", (string)json["pharmacyCodes"][0]);
            Assert.Equal(1, (int)json["mode"]);
            Assert.Equal(31, (int)json["mtd"]["ld"]);
            Assert.Null(json["mtd"]["id"]);
            Assert.Equal(1, JsonConvert.DeserializeObject<AbsSCO>(@"{ ""mode"": 2 }").clientType);
        }
    }
}
