/*
 * Models a target report as regions of counters, where each counter holds BA rows and each BA row
 * holds a list of target items. TargetReportDTO extends DRBaseListDTO over counters and adds a
 * brand and month labels, while TargetReportRegionDTO groups counters separately. Most properties
 * have no attribute and are matched by name; only isCM and isTotal are renamed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class TargetReportBADTO
    {
        public string code { get; set; }
        public string name { get; set; }
        public List<TargetReportBAItemDTO> baTargetItems { get; set; }
        /// <summary>
        /// The isCM key binds to IsCounterManager and isTotal binds to IsTotal, so both flags come
        /// from the payload and not from this class.
        /// </summary>
        [JsonProperty("isCM")]
        public bool IsCounterManager { get; set; }
        [JsonProperty("isTotal")]
        public bool IsTotal { get; set; }
    }

    public class TargetReportCounterDTO
    {
        public String counterCode { get; set; }
        public String counterName { get; set; }
        public String regionCode { get; set; }
        public String regionName { get; set; }

        /// <summary>
        /// baList and targetReportBAVOs are separate lists, and nothing here keeps them in step.
        /// </summary>
        public List<string> baList { get; set; }
        public List<TargetReportBADTO> targetReportBAVOs { get; set; }
    }

    public class TargetReportDTO : DRBaseListDTO<TargetReportCounterDTO>
    {
        public string brand { get; set; }
        public List<string> monthLabels { get; set; }
    }

    public class TargetReportBAItemDTO
    {
        /// <summary>
        /// Five measures come as target, achieved and last-achieved triples, while upt and apt at
        /// the end have only a target.
        /// </summary>
        public decimal newCusTarget { get; set; }
        public decimal newCusAchieved { get; set; }
        public decimal lastNewCusAchieved { get; set; }
        public decimal retailUnitTarget { get; set; }
        public decimal retailUnitAchieved { get; set; }
        public decimal lastRetailUnitAchieved { get; set; }
        public decimal serviceUnitTarget { get; set; }
        public decimal serviceUnitAchieved { get; set; }
        public decimal lastServiceUnitAchieved { get; set; }
        public decimal retailValueTarget { get; set; }
        public decimal retailValueAchieved { get; set; }
        public decimal lastRetailValueAchieved { get; set; }
        public decimal serviceValueTarget { get; set; }
        public decimal serviceValueAchieved { get; set; }
        public decimal lastServiceValueAchieved { get; set; }
        public decimal retailTranTarget { get; set; }
        public decimal retailTranAchieved { get; set; }
        public decimal lastRetailTranAchieved { get; set; }
        public decimal uptTarget { get; set; }
        public decimal aptTarget { get; set; }
    }

    public class TargetReportRegionDTO
    {
        public string code { get; set; }
        public string name { get; set; }
        public List<TargetReportCounterDTO> targetCounterVOs { get; set; }
    }
}
