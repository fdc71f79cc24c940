/*
 * Models a target KPI report with public fields instead of properties; Json.NET serializes these
 * the same way through JsonProperty. The root extends DRBaseDTO with month labels, a brand name
 * and two lists of the same counter type, one for counters and one for boutiques. Staff rows carry
 * a name, a title and a list of detail records. Each detail record pairs a Tg field with a Re
 * field for every measure, and has a parallel 3M set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class TargetKPIDetailDTO
    {
        /// <summary>
        /// A field whose key is absent keeps its default, which is 0 here and null for the lists,
        /// so a missing key reads as zero instead of failing.
        /// </summary>
        [JsonProperty("saleTotalTg")]
        public decimal SaleTotalTg;

        [JsonProperty("saleTotalRe")]
        public decimal SaleTotalRe;

        [JsonProperty("personalTg")]
        public decimal PersonalTg;

        [JsonProperty("personalRe")]
        public decimal PersonalRe;

        /// <summary>
        /// The ServiceDoing pairs are int while their neighbours are decimal, and ServiceDoingTTMin
        /// has no Tg/Re partner.
        /// </summary>
        [JsonProperty("serviceDoingTg")]
        public int ServiceDoingTg;

        [JsonProperty("serviceDoingRe")]
        public int ServiceDoingRe;

        [JsonProperty("serviceDoingTTMin")]
        public decimal ServiceDoingTTMin;

        [JsonProperty("transactionTg")]
        public decimal TransactionTg;

        [JsonProperty("transactionRe")]
        public decimal TransactionRe;

        [JsonProperty("newCustomerTg")]
        public decimal NewCustomerTg;

        [JsonProperty("newCustomerRe")]
        public decimal NewCustomerRe;

        [JsonProperty("aptTg")]
        public decimal AptTg;

        [JsonProperty("aptRe")]
        public decimal AptRe;

        [JsonProperty("uptTg")]
        public decimal UptTg;

        [JsonProperty("uptRe")]
        public decimal UptRe;

        [JsonProperty("avgTransactionTg")]
        public decimal AvgTransactionTg;

        [JsonProperty("avgTransactionRe")]
        public decimal AvgTransactionRe;

        [JsonProperty("saleTotal3MTg")]
        public decimal SaleTotal3MTg;

        [JsonProperty("saleTotal3MRe")]
        public decimal SaleTotal3MRe;

        [JsonProperty("personal3MTg")]
        public decimal Personal3MTg;

        [JsonProperty("personal3MRe")]
        public decimal Personal3MRe;

        [JsonProperty("serviceDoing3MTg")]
        public int ServiceDoing3MTg;

        [JsonProperty("serviceDoing3MRe")]
        public int ServiceDoing3MRe;

        [JsonProperty("avgTransaction3MTg")]
        public decimal AvgTransaction3MTg;

        [JsonProperty("avgTransaction3MRe")]
        public decimal AvgTransaction3MRe;

        [JsonProperty("transaction3MTg")]
        public decimal Transaction3MTg;

        [JsonProperty("transaction3MRe")]
        public decimal Transaction3MRe;


    }

    public class TargetKPIDTO : DRBaseDTO
    {
        [JsonProperty("monthLabels")]
        public List<String> MonthLabels;

        [JsonProperty("brandName")]
        public string BrandName;

        [JsonProperty("counters")]
        public List<TargetKPICounterDTO> Counters;

        /// <summary>
        /// Boutiques shares the element type of Counters, so both lists are read with the same
        /// shape.
        /// </summary>
        [JsonProperty("boutiques")]
        public List<TargetKPICounterDTO> Boutiques;
    }

    public class TargetKPIStaffDTO
    {
        [JsonProperty("staffName")]
        public string StaffName;

        [JsonProperty("staffTitle")]
        public string StaffTitle;

        [JsonProperty("targetDetails")]
        public List<TargetKPIDetailDTO> TargetDetails;
    }
}
