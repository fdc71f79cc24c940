/*
 * Supplies fixed daily sales data. The constructor creates one Random and attaches a handler to
 * ReportServiceProxy.GetDailySale. On each call the handler builds three axis rows and two BA
 * lists, then nine DailyReportDTO records, and returns them serialized to JSON. Six records belong
 * to counter "Diamond" (days 1 to 3 of months 1 and 2) and three to "D5" (days 1 to 3 of month 1).
 * Several fields come from the shared Random, so each call returns different numbers while the
 * structure stays fixed.
 */
using BriviRen.Services.ReportServices;
using BriviRen.Transformer.Report.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Report.Test
{
    public class DailySaleTest
    {
        public DailySaleTest()
        {
            // Created once and captured by the handler, so successive calls continue one random
            // sequence rather than each starting a new generator.
            var rand = new Random();
            ReportServiceProxy.GetDailySale += () =>
            {
                // These six values feed every record's Amount: 10000 for Diamond month 1 day 1,
                // 15000 for days 2 and 3, 16000 for month 2 day 1, 1000 for month 2 days 2 and 3,
                // then 9000 for D5 day 1 and 14000 for D5 days 2 and 3.
                var testAmountlevel1 = 10000;
                var testAmountlevel2 = 15000;
                var testAmountlevel3 = 16000;
                var testAmountlevel4 = 1000;
                var testAmountlevel5 = 9000;
                var testAmountlevel6 = 14000;
                //Axis
                List<DRForAxisDTO> listAxis = new List<DRForAxisDTO>();
                
                    DRForAxisDTO itemAxis = new DRForAxisDTO();
                itemAxis.Amount = 100;
                itemAxis.Name = "L'oreal";
                itemAxis.Units = 12;

                // The code sets only Amount, Name and Units on each axis row, so nothing links
                // itemAxisParent to itemAxisChildren; all three sit in one flat list in insertion
                // order.
                var itemAxisParent = new DRForAxisDTO();
                itemAxisParent.Amount = 150;
                itemAxisParent.Name = "Maybeline";
                itemAxisParent.Units = 20;

                var itemAxisChildren = new DRForAxisDTO();
                itemAxisChildren.Amount = 130;
                itemAxisChildren.Name = "Double rick";
                itemAxisChildren.Units = 15;

                listAxis.Add(itemAxis);
                listAxis.Add(itemAxisParent);
                listAxis.Add(itemAxisChildren);

                //BA
                List<DRForBADTO> listBA = new List<DRForBADTO>();

                DRForBADTO itemBA = new DRForBADTO();
                itemBA.Amount = 5000;
                itemBA.Name = "Susan";
                // Each BA row gets two Services values, the same count as the two entries in every
                // record's ListServicesName.
                itemBA.Services = new List<Decimal>();

                // rand.Next(min, max) excludes max, so the first Services value falls in 100..199,
                // the second in 300..399, Unit in 10..49 and Transaction in 20..29; every BA row
                // built here uses these ranges.
                itemBA.Services.Add(rand.Next(100, 200));
                itemBA.Services.Add(rand.Next(300, 400));
                itemBA.Unit = rand.Next(10, 50);
                itemBA.Transaction = rand.Next(20, 30);

                DRForBADTO itemBA2 = new DRForBADTO();
                itemBA2.Amount = 5000;
                itemBA2.Name = "Coca woala";
                itemBA2.Services = new List<Decimal>();
                itemBA2.Services.Add(rand.Next(100, 200));
                itemBA2.Services.Add(rand.Next(300, 400));
                itemBA2.Unit = rand.Next(10, 50);
                itemBA2.Transaction = rand.Next(20, 30);

                DRForBADTO itemBA3 = new DRForBADTO();
                itemBA3.Amount = 1300;
                itemBA3.Name = "Richart";
                itemBA3.Services = new List<Decimal>();
                itemBA3.Services.Add(rand.Next(100, 200));
                itemBA3.Services.Add(rand.Next(300, 400));
                itemBA3.Unit = rand.Next(10, 50);
                itemBA3.Transaction = rand.Next(20, 30);

                // All six Diamond records share listBA by reference, so within one call they show
                // identical BA values even though those values are random.
                listBA.Add(itemBA);
                listBA.Add(itemBA2);
                listBA.Add(itemBA3);

                // lasBA starts with the same itemBA instance that listBA holds, so that row's
                // random values match across the Diamond and D5 records of one call.
                var lasBA = new List<DRForBADTO>();
                lasBA.Add(itemBA);

                var itemBA4 = new DRForBADTO();
                itemBA4.Name = "Minh";
                itemBA4.Amount = 200;
                itemBA4.Services = new List<Decimal>();
                itemBA4.Services.Add(rand.Next(100, 200));
                itemBA4.Services.Add(rand.Next(300, 400));
                itemBA4.Unit = rand.Next(10, 50);
                itemBA4.Transaction = rand.Next(20, 30);

                var itemBA5 = new DRForBADTO();
                itemBA5.Name = "Paul";
                // A zero Amount gives the D5 BA list a row with no sales.
                itemBA5.Amount = 0;
                itemBA5.Services = new List<Decimal>();
                itemBA5.Services.Add(rand.Next(100, 200));
                itemBA5.Services.Add(rand.Next(300, 400));
                itemBA5.Unit = rand.Next(10, 50);
                itemBA5.Transaction = rand.Next(20, 30);

                lasBA.Add(itemBA4);
                lasBA.Add(itemBA5);

                //Data
                var data = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = listBA,
                    Amount = testAmountlevel1,
                    Counter = "Diamond",
                    Day = 1,
                    Month = 1,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(100, 500),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                // In every record, NewCustomerTransaction plus OldCustomerTransaction (20 + 20)
                // equals NumberTransaction 40; Units is 70 and AxisInformation is the same
                // listAxis throughout.
                var data2 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = listBA,
                    Amount = testAmountlevel2,
                    Counter = "Diamond",
                    Day = 2,
                    Month = 1,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                var data3 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = listBA,
                    Amount = testAmountlevel2,
                    Counter = "Diamond",
                    Day = 3,
                    Month = 1,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                var data4 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = listBA,
                    Amount = testAmountlevel3,
                    Counter = "Diamond",
                    Day = 1,
                    Month = 2,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                // whoseSaleCustomerTransaction ranges differ by record: 100..499 for Diamond month
                // 1 day 1 and for D5 day 3; 0 up to int.MaxValue - 1 from rand.Next() for Diamond
                // month 1 days 2 and 3, month 2 day 1 and D5 day 2; 100..199 here; 0..299 for the
                // next record; 0..99 for D5 day 1.
                var data5 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = listBA,
                    Amount = testAmountlevel4,
                    Counter = "Diamond",
                    Day = 2,
                    Month = 2,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(100, 200),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                var data6 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = listBA,
                    Amount = testAmountlevel4,
                    Counter = "Diamond",
                    Day = 3,
                    Month = 2,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(300),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                // The D5 records switch to lasBA but keep the same axis list as the Diamond
                // records.
                var data7 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = lasBA,
                    Amount = testAmountlevel5,
                    Counter = "D5",
                    Day = 1,
                    Month = 1,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(100),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                var data8 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = lasBA,
                    Amount = testAmountlevel6,
                    Counter = "D5",
                    Day = 2,
                    Month = 1,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                // Takes itemBA and itemBA4; the new Paul entry has no Services list, Unit or
                // Transaction, so Services serializes as null unless the DTO sets it.
                var lastBAFirstTwo = lasBA.Take(2).ToList();
                // Its name matches itemBA5 with a different amount, which tests a name repeated
                // across days.
                lastBAFirstTwo.Add(new DRForBADTO() { Name = "Paul", Amount = 500 });

                // Day 3 is the only record whose BA list differs from the other days of its
                // counter.
                var data9 = new DailyReportDTO()
                {
                    AxisInformation = listAxis,
                    BAInformation = lastBAFirstTwo,
                    Amount = testAmountlevel6,
                    Counter = "D5",
                    Day = 3,
                    Month = 1,
                    NewCustomerTransaction = 20,
                    NumberTransaction = 40,
                    OldCustomerTransaction = 20,
                    whoseSaleCustomerTransaction = rand.Next(100, 500),
                    Units = 70,
                    Year = 2014,
                    ListServicesName = new List<String>() { "Trang da", "Duong am" }
                };

                // The JSON array keeps this insertion order (Diamond month 1, Diamond month 2 day
                // 1, D5 days 1 and 2, Diamond month 2 days 2 and 3, D5 day 3), not counter or day
                // order.
                List<DailyReportDTO> listData = new List<DailyReportDTO>();
                listData.Add(data);
                listData.Add(data2);
                listData.Add(data3);
                listData.Add(data4);
                listData.Add(data7);
                listData.Add(data8);
                listData.Add(data5);
                listData.Add(data6);
                listData.Add(data9);
                // Json.NET by default writes shared list and item instances out in full at each
                // place they appear, rather than as references.
                return JsonConvert.SerializeObject(listData);
            };
        }
    }
}
