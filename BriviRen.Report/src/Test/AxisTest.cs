/*
 * Stands in for the axis report source with fixed data. Constructing the class attaches a handler
 * to ReportServiceProxy.GetAxis. Each time the handler runs, it builds three item rows for one
 * axis, wraps them in a single date-ranged record for the "Diamond" counter and returns that list
 * as a JSON string. Nothing is built at construction time.
 */
using BriviRen.Services.ReportServices;
using BriviRen.Transformer.Report.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Report.Test
{
    public class AxisTest
    {
        public AxisTest()
        {
            // The handler captures this variable and assigns it a new list on each invocation.
            List<DRByAxisDTO> listDR = null;
            // Uses += so each new AxisTest adds another handler instead of replacing one; when
            // several are attached, invoking a value-returning delegate yields only the last
            // handler's result.
            ReportServiceProxy.GetAxis += () =>
            {
                List<AxisDailyReportDTO> listAxis = new List<AxisDailyReportDTO>();
                AxisDailyReportDTO itemAxis = new AxisDailyReportDTO();
                itemAxis.Amount = 10000;
                itemAxis.AxisName = "This is test for axis A";
                itemAxis.ItemNameEn = "English name";
                itemAxis.ItemNameVn = "Ten tieng viet";
                itemAxis.Sku = "L13456798";
                itemAxis.ItemId = 1265489;
                itemAxis.Units = 200;
                itemAxis.SortOrder = 1;
                listAxis.Add(itemAxis);
                itemAxis = new AxisDailyReportDTO();
                itemAxis.Amount = 10000;
                itemAxis.AxisName = "This is test for axis A";
                itemAxis.Sku = "LA11456798";
                itemAxis.ItemId = 1265489;
                itemAxis.Units = 200;
                itemAxis.SortOrder = 3;
                itemAxis.ItemNameEn = "this is test 02";
                itemAxis.ItemNameVn = "viet nam language";
                listAxis.Add(itemAxis);
                itemAxis = new AxisDailyReportDTO();
                itemAxis.Amount = 105000;
                itemAxis.AxisName = "This is test for axis A";
                itemAxis.ItemNameEn = "English ";
                itemAxis.ItemNameVn = "Ten tieng viet 03";
                itemAxis.Sku = "LA123456728";
                itemAxis.ItemId = 1265489;
                itemAxis.Units = 200;
                // Rows two and three share SortOrder 3, and all three rows share ItemId 1265489,
                // so any ordering or grouping by these fields meets ties; the amounts total
                // 125000.
                itemAxis.SortOrder = 3;
                listAxis.Add(itemAxis);
                listDR = new List<DRByAxisDTO>();
                // Both dates are read from the clock at call time, so FromDate always falls 19
                // days before ToDate.
                var data = new DRByAxisDTO()
                {
                    FromDate = DateTime.Now.AddDays(-19),
                    ToDate = DateTime.Now,
                    Counter = "Diamond",
                    ReportList = listAxis
                };
                listDR.Add(data);
                return JsonConvert.SerializeObject(listDR);
            };
        }
    }
}
