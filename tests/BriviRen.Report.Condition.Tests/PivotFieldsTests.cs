/*
 * Checks how Service.Request turns the server's pivot reply into the field tree. A stub
 * IReportService is put into the static Service.ReportService before each call; it records the
 * channel it was asked for and returns a fixed JSON string. The JSON that Service.Request returns
 * is then deserialized into DataPivotResponse and checked. The tests expect every dimension under
 * one root node coded "D", ordered by sortOrder. Measures are expected in groups named by their
 * group, with ungrouped ones under "Measure".
 */
using System.Linq;
using BriviRen.Report.Condition.ConditionTemplate;
using BriviRen.Report.Condition.Infrastructure.VO;
using BriviRen.Services.ReportServices;
using BriviRen.WSProxy.WcfReportService;
using Newtonsoft.Json;
using Xunit;

namespace BriviRen.Report.Condition.Tests
{
    /// <summary>
    /// The pivot condition's field tree: the server's dimensions and measures for a channel,
    /// reshaped by Service.Request into the nodes that ExcelPivot lists.
    /// </summary>
    public class PivotFieldsTests
    {
        /// <summary>
        /// Answers GetPivotData with a fixed reply and keeps the channel that was asked for.
        /// </summary>
        private class ReportServiceReply : IReportService
        {
            /// <summary>
            /// Returned unchanged by every GetPivotData call.
            /// </summary>
            private readonly string reply;

            /// <summary>
            /// Null until GetPivotData runs, so Request can check that the channel passed to
            /// Service.Request reached the server call unchanged.
            /// </summary>
            public string Channel { get; private set; }

            public ReportServiceReply(string reply)
            {
                this.reply = reply;
            }

            public override string GetPivotData(string channel)
            {
                Channel = channel;
                return reply;
            }

            /// <summary>
            /// The remaining members are stubbed with no reply, null or nothing.
            /// </summary>
            public override string GetListReports()
            {
                return null;
            }

            public override string Submit(requestCommand command, string data)
            {
                return null;
            }

            public override void RunDailyReportImmediately(string[] inventories, string[] emails)
            {
            }
        }

        /// <summary>
        /// Service.ReportService is static, so each call replaces the stub. The service in use is
        /// always the one set by the latest Request.
        /// </summary>
        private static DataPivotResponse Request(string serverReply, string channel)
        {
            var service = new ReportServiceReply(serverReply);
            Service.ReportService = service;

            string json = Service.Request(channel);

            Assert.Equal(channel, service.Channel);
            return JsonConvert.DeserializeObject<DataPivotResponse>(json);
        }

        [Fact]
        public void DimensionsGoUnderOneNodeInSortOrderAndMeasuresUnderTheirGroups()
        {
            // Traced: COUNTER (sortOrder 1) comes before BRAND (2). AMT (1) comes before QTY (3)
            // inside "Sales". STOCK has no group, so it lands in "Measure", listed after "Sales".
            const string reply = @"{
                ""dimensionVOs"": [
                    { ""code"": ""BRAND"", ""name"": ""Brand"", ""sortOrder"": 2, ""allowFilterFlag"": true,
                      ""data"": [ { ""code"": ""B1"", ""name"": ""Brand one"" } ] },
                    { ""code"": ""COUNTER"", ""name"": ""Counter"", ""sortOrder"": 1, ""allowDragColumnFlag"": true }
                ],
                ""measureVOs"": [
                    { ""code"": ""QTY"", ""name"": ""Quantity"", ""group"": ""Sales"", ""sortOrder"": 3 },
                    { ""code"": ""STOCK"", ""name"": ""Stock"", ""sortOrder"": 2 },
                    { ""code"": ""AMT"", ""name"": ""Amount"", ""group"": ""Sales"", ""sortOrder"": 1 }
                ]
            }";

            DataPivotResponse fields = Request(reply, "P");

            // The root allows no filtering even though BRAND does; the flags stay on each child.
            // BRAND's data items become its FilterData.
            Dimension root = Assert.Single(fields.Dimension);
            Assert.Equal("D", root.Code);
            Assert.False(root.AllowFilterFlag);
            Assert.Equal(new[] { "COUNTER", "BRAND" }, root.Data.Select(x => x.Code));
            Assert.True(root.Data[0].AllowDragColumn);
            Assert.True(root.Data[1].AllowFilterFlag);
            Assert.Equal("B1", Assert.Single(root.Data[1].FilterData).Code);

            Assert.Equal(new[] { "Sales", "Measure" }, fields.Measure.Select(x => x.Name));
            Assert.Equal(new[] { "AMT", "QTY" }, fields.Measure[0].Measures.Select(x => x.Code));
            Assert.Equal("STOCK", Assert.Single(fields.Measure[1].Measures).Code);
        }

        [Fact]
        public void AReplyWithoutFieldsGivesNoNodes()
        {
            // "{}" carries neither dimensionVOs nor measureVOs, and both lists are expected to be
            // empty rather than null.
            DataPivotResponse fields = Request("{}", "R");

            Assert.Empty(fields.Dimension);
            Assert.Empty(fields.Measure);
        }
    }
}
