/*
 * Models one counter's daily sales report: year, month, day and an MTD flag, totals, and
 * transaction counts split by customer type. It also holds per-staff and per-axis breakdowns and a
 * list of service names. RealMonth derives an adjusted month from Month and FlagMTD.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BriviRen.WSProxy;

namespace BriviRen.Transformer.Report.DTO
{
    public class DailyReportDTO : DRBaseDTO
    {
        [JsonProperty("year")]
        public int Year { get; set; }

        [JsonProperty("month")]
        public int Month { get; set; }

        [JsonProperty("flagMTD")]
        public int FlagMTD { get; set; }

        [JsonProperty("day")]
        public int Day { get; set; }

        /// <summary>
        /// Nullable, so a JSON null amount reads as null. Units and the counts are plain decimals:
        /// a null there fails deserialization and a missing key gives 0.
        /// </summary>
        [JsonProperty("amount")]
        public decimal? Amount { get; set; }

        [JsonProperty("units")]
        public decimal Units { get; set; }

        [JsonProperty("numTrans")]
        public decimal NumberTransaction { get; set; }

        [JsonProperty("oldCustTrans")]
        public decimal OldCustomerTransaction { get; set; }

        [JsonProperty("newCustTrans")]
        public decimal NewCustomerTransaction { get; set; }

        [JsonProperty("oneTimeCustTrans")]
        public decimal OneTimeCustomerTransaction { get; set; }

        [JsonProperty("foreignerCustTrans")]
        public decimal ForeignerCustomerTransaction { get; set; }

        [JsonProperty("whoseCustTrans")]
        public decimal whoseSaleCustomerTransaction { get; set; }

        [JsonProperty("baInfoList")]
        public List<DRForBADTO> BAInformation { get; set; }

        [JsonProperty("axisInfoList")]
        public List<DRForAxisDTO> AxisInformation { get; set; }

        [JsonProperty("srvNameList")]
        public List<string> ListServicesName { get; set; }

        [JsonProperty("counterSaleTarget")]
        public decimal CounterSaleTarget { get; set; }

        [JsonProperty("serviceAmount")]
        public decimal? ServiceAmount { get; set; }

        [JsonProperty("serviceUnit")]
        public decimal? ServiceUnit { get; set; }

        /// <summary>
        /// Computed on each read from Month and FlagMTD; JsonIgnore keeps it out of serialized
        /// output.
        /// </summary>
        [JsonIgnore]
        public int RealMonth
        {
            get
            {
                var result = this.Month;
                // FlagMTD 0 steps back one month and wraps January to December: Month 1 gives 12,
                // Month 5 gives 4.
                if (this.FlagMTD == 0)
                {
                    result -= 1;
                    if (result == 0) { result = 12; }
                }
                else if (this.FlagMTD == 2)
                {
                    // FlagMTD 2 steps forward one month and wraps December to January: Month 12
                    // gives 1. Any other flag, 1 included, returns Month unchanged. Year is never
                    // adjusted.
                    result += 1;
                    if (result == 13) { result = 1; }
                }
                return result;
            }
        }
    }
}
