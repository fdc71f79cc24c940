using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using MivoLix.Views.Goal.Class;
using BriviRen.Tests.Shared;
using MivoLix.Views.Master_Data.Inventory;
using Xunit;
using Inventory = BriviRen.WSProxy.WcfInventoryService;
using Master = BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Locations, store areas and zones, and sales targets: a location is saved inside its
    /// counter's update, store areas and zones are categories of their own class, and the goal
    /// files the sales-target and goal-metric screens open ship with the program.
    /// </summary>
    public class MasterDataJobsTests
    {
        [Fact]
        public void ALocationAddedToItsCounterIsSentWithTheCounterUpdate()
        {
            const string ns = "http://webservices.rms.briviren.example/";
            var counter = new Inventory.counterVO
            {
                counterCode = "C001",
                inventoryVOs = new[]
                {
                    new Inventory.inventoryVO { inventoryCode = "C001", inventoryType = 1 },
                    new Inventory.inventoryVO { inventoryCode = "C001/001", inventoryName = "Back room", inventoryType = 2, counterCode = "C001" }
                }
            };

            XElement sent = SoapExchange.Run("<ns2:updateCounterResponse xmlns:ns2=\"" + ns + "\"/>",
                (binding, address) => new Inventory.InventoryWSClient(binding, address),
                client => client.updateCounter(counter));

            Assert.Equal(XName.Get("updateCounter", ns), sent.Name);
            XElement sentCounter = sent.Element("counter");
            Assert.Equal("C001", sentCounter.Element("counterCode").Value);
            var locations = sentCounter.Elements("inventoryVOs").ToList();
            Assert.Equal(2, locations.Count);
            Assert.Equal("C001/001", locations[1].Element("inventoryCode").Value);
            Assert.Equal("Back room", locations[1].Element("inventoryName").Value);
            Assert.Equal("2", locations[1].Element("inventoryType").Value);
        }

        [Fact]
        public void AStoreAreaIsAddedAndListedAsACategoryOfItsClass()
        {
            const string ns = "http://webservices.rms.briviren.ralvoria.com/";
            var area = new Master.categoryVO
            {
                categoryClass = LocationConstant.STORE_AREA,
                categoryCode = "FLOOR1",
                categoryName = "First floor",
                sortOrder = 3,
                sortOrderSpecified = true
            };
            int id = 0;
            XElement added = SoapExchange.Run("<ns2:addCategoryResponse xmlns:ns2=\"" + ns + "\"><return>17</return></ns2:addCategoryResponse>",
                (binding, address) => new Master.MasterWSClient(binding, address),
                client => id = client.addCategory(area));

            Assert.Equal(XName.Get("addCategory", ns), added.Name);
            XElement sentArea = added.Element("category");
            Assert.Equal("STORE_AREA", sentArea.Element("categoryClass").Value);
            Assert.Equal("FLOOR1", sentArea.Element("categoryCode").Value);
            Assert.Equal("3", sentArea.Element("sortOrder").Value);
            Assert.Equal(17, id);

            // A sort order not marked as given is not sent at all.
            area.sortOrderSpecified = false;
            added = SoapExchange.Run("<ns2:addCategoryResponse xmlns:ns2=\"" + ns + "\"><return>18</return></ns2:addCategoryResponse>",
                (binding, address) => new Master.MasterWSClient(binding, address),
                client => client.addCategory(area));
            Assert.Null(added.Element("category").Element("sortOrder"));

            Master.categoryVO[] zones = null;
            XElement listed = SoapExchange.Run("<ns2:getCategoryByClassResponse xmlns:ns2=\"" + ns + "\"><return>" +
                "<categoryClass>ZONE</categoryClass><categoryCode>Z1</categoryCode><categoryName>Cold room</categoryName></return></ns2:getCategoryByClassResponse>",
                (binding, address) => new Master.MasterWSClient(binding, address),
                client => zones = client.getCategoryByClass(LocationConstant.ZONE));

            Assert.Equal(XName.Get("getCategoryByClass", ns), listed.Name);
            Assert.Equal("ZONE", listed.Elements().Single().Value);
            Assert.Equal("Cold room", Assert.Single(zones).categoryName);
        }

        [Fact]
        public void TheGoalFilesShipEmptyAndLoadIntoTheTypesTheScreensRead()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "Goal");

            using (var file = File.OpenRead(Path.Combine(folder, "GoalMetric.xml")))
            {
                var metrics = (GoalMetricList)new XmlSerializer(typeof(GoalMetricList)).Deserialize(file);
                Assert.Empty(metrics.ListGoalMetric);
            }

            // The add and edit sales-target screens both walk the goal array, so it must read
            // back empty, not missing.
            using (var file = File.OpenRead(Path.Combine(folder, "ChildGoal.xml")))
            {
                var goals = (ChildGoalList)new XmlSerializer(typeof(ChildGoalList)).Deserialize(file);
                Assert.NotNull(goals.ListChildGoal);
                Assert.Empty(goals.ListChildGoal);
            }

            using (var file = File.OpenRead(Path.Combine(folder, "RollupData.xml")))
            {
                var rollups = (XmlRollup)new XmlSerializer(typeof(XmlRollup)).Deserialize(file);
                Assert.NotNull(rollups.RollupList);
            }
        }
    }
}
