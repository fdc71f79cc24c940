/*
 * Supplies fixed BA report data. The constructor attaches a handler to ReportServiceProxy.GetBA.
 * On each call the handler builds the BA rows, wraps them in one record for the "Diamond" counter
 * covering the last 20 days, and returns the list serialized to JSON.
 */
using BriviRen.Services.ReportServices;
using BriviRen.Transformer.Report.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Report.Test
{
    public class BATest
    {
        public BATest()
        {
            // Each new BATest adds one more handler to GetBA; the rows are rebuilt, and
            // DateTime.Now is read again, every time the handler runs.
            ReportServiceProxy.GetBA += () =>
            {
                //BA
                List<BADailyReportDTO> listBA = new List<BADailyReportDTO>();
                BADailyReportDTO itemBA = new BADailyReportDTO();
                itemBA.Amount = 10000;
                itemBA.Apt = 100;
                itemBA.Fullname = "Minh Le";
                itemBA.staffCode = "12092183";
                itemBA.Nickname = "Nick";
                itemBA.NumNewCust = 20;
                itemBA.NumOldCust = 30;
                itemBA.NumTransaction = 50;
                itemBA.Upt = 300;
                itemBA.Units = 200;
                listBA.Add(itemBA);
                itemBA = new BADailyReportDTO();
                itemBA.Amount = 13000;
                itemBA.Apt = 1010;
                itemBA.Fullname = "Minh Le 0382131";
                itemBA.staffCode = "6592183";
                itemBA.Nickname = "Nick321312";
                itemBA.NumNewCust = 50;
                itemBA.NumOldCust = 20;
                itemBA.NumTransaction = 70;
                itemBA.Upt = 250;
                itemBA.Units = 201;
                // The same object is added twice, so the list holds four entries and the second
                // and third are one instance. Json.NET writes it out twice by default, and any
                // change to it shows in both entries.
                listBA.Add(itemBA);
                listBA.Add(itemBA);
                itemBA = new BADailyReportDTO();
                itemBA.Amount = 105000;
                itemBA.Apt = 1010;
                itemBA.Fullname = "Minh Le test1";
                // Shares staffCode 6592183 with the previous row under a different name, so
                // anything keyed by staff code sees a duplicate.
                itemBA.staffCode = "6592183";
                itemBA.Nickname = "Nick 08313";
                itemBA.NumNewCust = 50;
                itemBA.NumOldCust = 20;
                itemBA.NumTransaction = 70;
                itemBA.Upt = 220;
                itemBA.Units = 200;
                listBA.Add(itemBA);

                //Data
                List<DRByBADTO> listDR = new List<DRByBADTO>();
                var data = new DRByBADTO()
                {
                    FromDate = DateTime.Now.AddDays(-20),
                    ToDate = DateTime.Now,
                    Counter = "Diamond",
                    ReportList = listBA,
                };

                listDR.Add(data);
                return JsonConvert.SerializeObject(listDR);

            };
        }
    }
}
