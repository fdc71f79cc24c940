/*
 * Maps one day's customer report from JSON: a dated sheet with lists of new, old and other visit
 * counts, sale summaries for old, new, foreign, one-time and wholesale customers, and per-staff
 * lists of visits, created customers and calls grouped by process type, plus staff names and the
 * counter brand.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class DailyCreatedCustomerDTO
    {
        /// <summary>
        /// tên staff
        /// </summary>
        [JsonProperty("staffName")]
        public string StaffName;
        /// <summary>
        /// Counts are nullable longs, so a JSON null in the array stays null rather than becoming
        /// 0.
        /// </summary>
        [JsonProperty("listTotalCustomer")]
        public List<long?> ListTotalCustomer;
    }

    public class DailyCusCallingDTO
    {
        [JsonProperty("proTypeName")]
        public string ProcessType;
        /// <summary>
        /// Each calling group reuses the per-staff row type, so one process type holds a staff name
        /// and count list for each staff member.
        /// </summary>
        [JsonProperty("callingCustomerVOs")]
        public List<DailyCreatedCustomerDTO> CustomerDataList;
    }

    public class DailyCustomerReportSheetDTO : DRBaseDTO
    {
        [JsonProperty("date")]
        public DateTime Date;
        [JsonProperty("listNewVisitCus")]
        public List<long?> ListTotalNumNewVisitCustomer;
        [JsonProperty("listOldVisitCus")]
        public List<long?> ListTotalNumOldVisitCustomer;
        [JsonProperty("listOtherVisitCus")]
        public List<long?> ListTotalNumOtherVisitCustomer;
        [JsonProperty("oldCustomerReportVO")]
        public DailySaleCustomerDTO OldCustomer;
        [JsonProperty("newCustomerReportVO")]
        public DailySaleCustomerDTO NewCustomer;
        [JsonProperty("foreignCustomerReportVO")]
        public DailySaleCustomerDTO ForeignCustomer;
        [JsonProperty("oneTimeCustomerReportVO")]
        public DailySaleCustomerDTO OneTimeCustomer;
        /// <summary>
        /// The key "wholesSaleCustomerReportVO" must match the JSON exactly. Renaming the C# field
        /// is harmless, but changing the string breaks binding.
        /// </summary>
        [JsonProperty("wholesSaleCustomerReportVO")]
        public DailySaleCustomerDTO WholesSaleCustomer;
        [JsonProperty("visitCusForBAVOs")]
        public List<DailyCreatedCustomerDTO> VisitCustomers;
        [JsonProperty("createdCustomerVOs")]
        public List<DailyCreatedCustomerDTO> CreatedCustomers;
        [JsonProperty("dailyCusCallingVOs")]
        public List<DailyCusCallingDTO> CallingCustomers;
        [JsonProperty("staffNames")]
        public List<string> StaffNames;
        [JsonProperty("counterBrand")]
        public string CounterBrand;
    }
}
