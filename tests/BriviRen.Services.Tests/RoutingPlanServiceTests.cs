using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriviRen.Services.Models.RoutingPlan;
using BriviRen.Services.RoutingPlanServices;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// XMLRoutingPlanService keeps visit plans in three XML files; each test points it at copies
    /// of its own.
    /// </summary>
    public class RoutingPlanServiceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "BriviRen.Services.Tests." + Guid.NewGuid().ToString("N"));
        private readonly string[] savedPaths =
        {
            XMLRoutingPlanService.ROUTINGPLANDATA, XMLRoutingPlanService.EMPLOYEEDATA, XMLRoutingPlanService.ACCOUNTDATA
        };
        private readonly XMLRoutingPlanService service = new XMLRoutingPlanService();

        public RoutingPlanServiceTests()
        {
            Directory.CreateDirectory(folder);
            XMLRoutingPlanService.ROUTINGPLANDATA = Path.Combine(folder, "RoutingPlan.xml");
            XMLRoutingPlanService.EMPLOYEEDATA = Path.Combine(folder, "Employee.xml");
            XMLRoutingPlanService.ACCOUNTDATA = Path.Combine(folder, "Customer.xml");
            File.WriteAllText(XMLRoutingPlanService.ROUTINGPLANDATA,
                "<RoutingPlan>" +
                "<Weekdays><Weekday ID=\"2\" Name=\"Monday\" /><Weekday ID=\"3\" Name=\"Tuesday\" /></Weekdays>" +
                "<Units><Unit ID=\"M\" Name=\"Minutes\" /><Unit ID=\"H\" Name=\"Hours\" /></Units>" +
                "<PrepTimeUnits><PrepTimeUnit ID=\"PM\" Name=\"Prep minutes\" /></PrepTimeUnits>" +
                "<ActivityTypes><ActivityType ID=\"A1\" Name=\"Visit\" /></ActivityTypes>" +
                "<Statuses><Status ID=\"1\" Name=\"Open\" /><Status ID=\"2\" Name=\"Closed\" /></Statuses>" +
                "<Categories><Category ID=\"K1\" Name=\"Pharmacy\" /></Categories>" +
                "<VisitPlans MaxID=\"7\">" +
                "<VisitPlan ID=\"VP5\" Description=\"West shops\" ValidFrom=\"2024-02-01T00:00:00\" ValidTo=\"2024-02-28T00:00:00\" EmployeeResponsibleID=\"E2\" StatusID=\"2\" />" +
                "<VisitPlan ID=\"VP6\" Description=\"North pharmacies\" ValidFrom=\"2024-01-01T00:00:00\" ValidTo=\"2024-06-30T00:00:00\" EmployeeResponsibleID=\"E1\" StatusID=\"1\" />" +
                "<VisitPlan ID=\"VP7\" Description=\"South clinics\" ValidFrom=\"2024-03-01T00:00:00\" ValidTo=\"2024-03-31T00:00:00\" EmployeeResponsibleID=\"E1\" StatusID=\"1\" />" +
                "</VisitPlans>" +
                "<VisitPlanAccountInfos MaxID=\"41\">" +
                "<VisitPlanAccountInfo ID=\"VA40\" VisitPlanID=\"VP6\" SequenceNo=\"1\" AccountID=\"ALFKI\" WeekNo=\"1\" WeekdayID=\"2\" StartTime=\"2024-01-01T09:00:00\" AllDay=\"false\" Duration=\"30\" DurationUnit=\"M\" />" +
                "<VisitPlanAccountInfo ID=\"VA41\" VisitPlanID=\"VP7\" SequenceNo=\"1\" AccountID=\"ANATR\" WeekNo=\"2\" WeekdayID=\"3\" StartTime=\"2024-03-05T10:00:00\" AllDay=\"true\" />" +
                "</VisitPlanAccountInfos>" +
                "</RoutingPlan>");
            File.WriteAllText(XMLRoutingPlanService.EMPLOYEEDATA,
                "<Employees>" +
                "<Employee><EmployeeID>E1</EmployeeID><LastName>Nguyen</LastName><FirstName>Lan</FirstName></Employee>" +
                "<Employee><EmployeeID>E2</EmployeeID><LastName>Tran</LastName><FirstName>Minh</FirstName></Employee>" +
                "</Employees>");
            File.WriteAllText(XMLRoutingPlanService.ACCOUNTDATA,
                "<Customers>" +
                "<Customer ID=\"ALFKI\" CompanyName=\"Alfreds\" ContactName=\"Maria\" />" +
                "<Customer ID=\"ANATR\" CompanyName=\"Ana Trujillo\" ContactName=\"Ana\" />" +
                "</Customers>");
        }

        public void Dispose()
        {
            XMLRoutingPlanService.ROUTINGPLANDATA = savedPaths[0];
            XMLRoutingPlanService.EMPLOYEEDATA = savedPaths[1];
            XMLRoutingPlanService.ACCOUNTDATA = savedPaths[2];
            Directory.Delete(folder, true);
        }

        private static VisitPlanAccountInfo Stop(string accountId, bool allDay)
        {
            var stop = new VisitPlanAccountInfo();
            stop.SequenceNo = 1;
            stop.Account = new Account(accountId, null, null);
            stop.WeekNo = 1;
            stop.Weekday = new Weekday { ID = "2" };
            stop.StartTime = new DateTime(2024, 4, 1, 9, 30, 0);
            stop.AllDay = allDay;
            stop.Duration = new Duration(45, new Unit("M", null));
            stop.Preparation = new Preparation(10, new Unit("PM", null));
            stop.ActivityType = new ActivityType("A1", null);
            stop.Category = new Category("K1", null);
            return stop;
        }

        [Fact]
        public void AnAddedPlanTakesTheNextNumbersAndKeepsTimingOnlyForTimedVisits()
        {
            var plan = new VisitPlan("NEW", "East drugstores", new DateTime(2024, 4, 1), new DateTime(2024, 4, 30),
                new Status("1", null), new Employee("E2", null),
                new List<VisitPlanAccountInfo> { Stop("ALFKI", true), Stop("ANATR", false) });

            Assert.True(service.AddRoutingPlan(plan));
            Assert.False(service.AddRoutingPlan(plan));

            Assert.Equal("VP8", plan.ID);
            Assert.Equal(new[] { "VA42", "VA43" }, plan.ListAccoutInfo.Select(a => a.ID));
            var stops = service.GetAccountInfoListFromVisitPlan(plan).ToList();
            Assert.Equal(new[] { "VA42", "VA43" }, stops.Select(a => a.ID));
            Assert.Equal(0, stops[0].Duration.Value);
            Assert.Equal(0, stops[0].Preparation.Value);
            Assert.Equal(45, stops[1].Duration.Value);
            Assert.Equal("Minutes", stops[1].Duration.Unit.Name);
            Assert.Equal("Prep minutes", stops[1].Preparation.Unit.Name);
            Assert.Equal("Ana Trujillo", stops[1].Account.Name);
            Assert.Equal("Monday", stops[1].Weekday.Name);
            Assert.Equal(new DateTime(2024, 4, 1, 9, 30, 0), stops[1].StartTime);
        }

        [Fact]
        public void AnUpdatedPlanReplacesItsOwnStopsOnly()
        {
            var plan = new VisitPlan("VP6", "North pharmacies", new DateTime(2024, 1, 1), new DateTime(2024, 6, 30),
                new Status("2", null), new Employee("E1", null),
                new List<VisitPlanAccountInfo> { Stop("ANATR", false) });

            Assert.True(service.UpdateRoutingPlan(plan));
            Assert.False(service.UpdateRoutingPlan(new VisitPlan("VP99", "", DateTime.Today, DateTime.Today, new Status("1", null), new Employee("E1", null))));

            Assert.Equal(new[] { "VA42" }, service.GetAccountInfoListFromVisitPlan(plan).Select(a => a.ID));
            Assert.Equal(new[] { "VA41" }, service.GetAccountInfoListFromVisitPlan(new VisitPlan { ID = "VP7" }).Select(a => a.ID));
            Assert.Equal("Closed", service.SearchRoutingPlan("VP6", null, null, null).Single().Status.Name);
        }

        [Fact]
        public void SearchFiltersByDescriptionStatusAndEmployeeNewestFirst()
        {
            var byEmployee = service.SearchRoutingPlan(null, null, null, "E1").ToList();
            var byDescription = service.SearchRoutingPlan(null, "NORTH", null, null).ToList();
            var byStatus = service.SearchRoutingPlan(null, "", new Status("2", null), "").ToList();

            Assert.Equal(new[] { "VP7", "VP6" }, byEmployee.Select(p => p.ID));
            Assert.Equal("Nguyen Lan", byEmployee[0].Employee.Name);
            Assert.Equal("Open", byEmployee[0].Status.Name);
            Assert.Equal(new[] { "VP6" }, byDescription.Select(p => p.ID));
            Assert.Equal(new[] { "VP5" }, byStatus.Select(p => p.ID));
        }

        [Fact]
        public void TransferTakesTheStopsOfTheEmployeesPlansWithinThePeriod()
        {
            var stops = service.GetTransferItem(new Employee("E1", null), new DateTime(2024, 3, 1, 18, 0, 0), new DateTime(2024, 3, 31)).ToList();

            Assert.Equal(new[] { "VA41" }, stops.Select(s => s.ID));
            Assert.Equal("VP7", stops[0].VisitPlan.ID);
            Assert.True(stops[0].AllDay);
            Assert.Equal("Tuesday", stops[0].Weekday.Name);
        }
    }
}
