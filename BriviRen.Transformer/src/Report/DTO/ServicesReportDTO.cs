/*
 * Holds a services report sheet. Per-staff rows carry a result array and a transaction count, and
 * reportGroupMap groups them by counter. Two maps from service keys give names and positions. No
 * member has JsonProperty, so Json.NET uses the member names as keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class ServicesReportSheetDTO : DRBaseListDTO<ServicesReportItemDTO>
    {
        public Dictionary<string, int?> servicesPositionMap { get; set; }

        public Dictionary<string, string> servicesMap { get; set; }

        public Dictionary<string, ServicesReportGroupDTO> reportGroupMap { get; set; }

        public String fromDateString { get; set; }

        public String toDateString { get; set; }
    }

    public class ServicesReportGroupDTO
    {
        public String couterCode { get; set; }

        public String counterName { get; set; }

        public Dictionary<String, ServicesReportItemDTO> serviceItemsMap { get; set; }
    }

    public class ServicesReportItemDTO
    {
        public String staffCode { get; set; }

        public String staffName { get; set; }

        /// <summary>
        /// Nullable ints, so an entry can be null as distinct from zero.
        /// </summary>
        public int?[] servicesResultReportList { get; set; }

        public int? transactionCount { get; set; }
    }
}
