/*
 * Shapes the VALVORIA service report as arrays rather than lists. The top level holds service
 * codes and names plus regions, each region holds counters, and each counter holds staff, each
 * with one long array of service values.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class VALVORIAServiceDTO : DRBaseDTO
    {
        /// <summary>
        /// Service list codes
        /// </summary>
        [JsonProperty("svCodes")]
        public string[] ServicesCodes {
            get;
            set;
        }
        /// <summary>
        /// Service list names
        /// </summary>
        [JsonProperty("svNames")]
        public string[] ServicesNames {
            get;
            set;
        }
        /// <summary>
        /// Region list
        /// </summary>
        [JsonProperty("rgVOs")]
        public VALVORIAServiceRegionDTO[] Regions {
            get;
            set;
        }
    }
    /// <summary>
    /// Region, counter and staff arrays stay null when their key is absent, so walking the tree
    /// needs a null check at each level.
    /// </summary>
    public class VALVORIAServiceRegionDTO
    {
        [JsonProperty("rgName")]
        public string RegionName
        {
            get;
            set;
        }
        [JsonProperty("counterVOs")]
        public VALVORIAServiceCounterDTO[] Counters {
            get;
            set;
        }
    }
    public class VALVORIAServiceCounterDTO
    {
        [JsonProperty("ctnName")]
        public string CounterName {
            get;
            set;
        }
        [JsonProperty("staffVOs")]
        public VALVORIAServiceCounterStaffDTO[] StaffList {
            get;
            set;
        }
    }
    public class VALVORIAServiceCounterStaffDTO
    {
        [JsonProperty("stName")]
        public string StaffName {
            get;
            set;
        }
        /// <summary>
        /// Nothing in these classes checks that this array's length matches ServicesCodes or
        /// ServicesNames.
        /// </summary>
        [JsonProperty("svValues")]
        public long[] ServicesValue {
            get;
            set;
        }
    }
}
