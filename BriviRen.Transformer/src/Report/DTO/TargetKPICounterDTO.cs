/*
 * Pairs a counter name with its TargetKPIStaffDTO entries, read from the counterName and
 * targetStaffs keys.
 */
using BriviRen.WSProxy;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class TargetKPICounterDTO
    {
        [JsonProperty("counterName")]
        public string CounterName;

        [JsonProperty("targetStaffs")]
        public List<TargetKPIStaffDTO> TargetStaffs;
    }
}
