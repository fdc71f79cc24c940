/*
 * Holds one staff row of a daily report as Json.NET reads and writes it. Each property is bound to
 * the camelCase key in its JsonProperty attribute, so that key, not the C# name, must match the
 * payload. The class has no logic: it carries transaction and service counts, amount and units,
 * Apt and Upt, and an amount and transaction pair for each customer group.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
	public class BADailyReportDTO
    {
        [JsonProperty("staffCode")]
        public string staffCode { get; set; }

        [JsonProperty("fullname")]
        public string Fullname { get; set; }

        [JsonProperty("nickname")]
        public string Nickname { get; set; }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("units")]
        public decimal Units { get; set; }

        [JsonProperty("numTransaction")]
        public int NumTransaction { get; set; }

        [JsonProperty("numService")]
        public int NumServices { get; set; }

        [JsonProperty("apt")]
        public decimal Apt { get; set; }

        [JsonProperty("upt")]
        public decimal Upt { get; set; }

        /// <summary>
        /// The oldCustAmount key binds to NumOldCust, and newCustAmount binds to NumNewCust. The
        /// attribute decides the key, so renaming either property does not change what is read or
        /// written.
        /// </summary>
        [JsonProperty("oldCustAmount")]
        public decimal NumOldCust { get; set; }

        [JsonProperty("oldCustTransaction")]
        public decimal OldCustTransaction { get; set; }

        [JsonProperty("newCustAmount")]
        public decimal NumNewCust { get; set; }

        [JsonProperty("newCustTransaction")]
        public decimal NewCustTransaction { get; set; }

        [JsonProperty("onetimeCustAmount")]
        public decimal OnetimeCustAmount { get; set; }

        [JsonProperty("onetimeCustTransaction")]
        public int OnetimeCustTransaction { get; set; }

        [JsonProperty("foreignerCustAmount")]
        public decimal ForeignerCustAmount { get; set; }

        [JsonProperty("foreignerCustTransaction")]
        public int ForeignerCustTransaction { get; set; }

        [JsonProperty("whoseSaleCustAmount")]
        public decimal WhoseSaleCustAmount { get; set; }

        [JsonProperty("whoseSaleCustTransaction")]
        public int WhoseSaleCustTransaction { get; set; }
    }
}
