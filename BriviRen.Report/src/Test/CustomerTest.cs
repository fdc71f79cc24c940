/*
 * Supplies fixed customer report data. The constructor attaches a handler to
 * ReportServiceProxy.GetCustomer. When it runs, the handler builds one customer list and returns
 * it as JSON inside two records that have different counters and start dates, both pointing at
 * that same list.
 */
using BriviRen.Services.ReportServices;
using BriviRen.Transformer.Report.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Report.Test
{
    public class CustomerTest
{
    public CustomerTest()
    {
        ReportServiceProxy.GetCustomer += () =>
        {
            //Customer
            List<CustomerDailyReportDTO> listCustomer = new List<CustomerDailyReportDTO>();
            CustomerDailyReportDTO itemCustomer = new CustomerDailyReportDTO();
            itemCustomer.Amount = 10000;
            itemCustomer.Address = "TB TPHCM";
            itemCustomer.Code = "1213214";
            itemCustomer.Name = "Minh le";
            itemCustomer.Tel = "0300000001";
            itemCustomer.Type = 0;
            itemCustomer.Units = 200;
// Only this first row sets PersonalID, BA, BuyerTime and TotalBuyerTime; the later rows leave
// these fields at their defaults.
itemCustomer.PersonalID = "10000000001";
itemCustomer.BA = "1002 - Nguyen A";
	            itemCustomer.BuyerTime = 1000;
	            itemCustomer.TotalBuyerTime = 5000;
            listCustomer.Add(itemCustomer);
            itemCustomer = new CustomerDailyReportDTO();
            itemCustomer.Amount = 13000;
            itemCustomer.Address = "TB TPHCM321";
            itemCustomer.Code = "1213213214";
            itemCustomer.Name = "Minh le321";
            itemCustomer.Tel = "0300000002";
            itemCustomer.Type = 0;
            itemCustomer.Units = 2201;
            listCustomer.Add(itemCustomer);
            // Adds the same instance a second time, so the list has four rows and the second and
            // third come out identical.
            listCustomer.Add(itemCustomer);
            itemCustomer = new CustomerDailyReportDTO();
            itemCustomer.Amount = 105000;
            itemCustomer.Address = "TB 3213123";
            // Reuses Code 1213214 from the first row with a different name and Type 1, which gives
            // a duplicate-code case.
            itemCustomer.Code = "1213214";
            itemCustomer.Name = "Minh le321312";
            itemCustomer.Tel = "0300000003";
            itemCustomer.Type = 1;
            itemCustomer.Units = 200;
            listCustomer.Add(itemCustomer);

        	//Data
			List<DRByCustomerDTO> listDR = new List<DRByCustomerDTO>();
    		var data = new DRByCustomerDTO()
    		{
    			FromDate = DateTime.Now.AddDays(-19),
    			ToDate = DateTime.Now,
    			Counter = "c1 - Diamond Plaza",
    			ReportList = listCustomer
    		};
			listDR.Add(data);
				// This second record reuses listCustomer, so both counters report exactly the same
				// four rows; only Counter and FromDate (15 rather than 19 days back) differ.
				data = new DRByCustomerDTO()
    		{
    			FromDate = DateTime.Now.AddDays(-15),
    			ToDate = DateTime.Now,
    			Counter = "D5 - Test",
    			ReportList = listCustomer
    		};
			listDR.Add(data);
			return JsonConvert.SerializeObject(listDR);

        };
    }
}
}
