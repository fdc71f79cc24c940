/*
 * Models a routine sample report as a tree. The root extends DRBaseDTO with parallel string arrays
 * for skus, upcs and names, plus regions; each region holds counters, each counter holds staff,
 * and each staff row holds an int array of values. The types do not tie the array lengths
 * together, so any match by index between values and skus comes from the data alone.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO.RoutineSampleReport
{
	public class RoutineSplCounterVO
    {
        [JsonProperty("staffs")]
        public RoutineSplStaffVO[] StaffList
        {
            get;
            set;
        }

        [JsonProperty("name")]
        public String CounterName
        {
            get;
            set;
        }
    }

    public class RoutineSplRegionVO
    {
        /// <summary>
        /// Region, counter and staff all use the same name key, each bound to a property with a
        /// different name.
        /// </summary>
        [JsonProperty("name")]
        public String RegionName
        {
            get;
            set;
        }

        [JsonProperty("items")]
        public RoutineSplCounterVO[] Counters
        {
            get;
            set;
        }
    }
    public class RoutineSplStaffVO
    {
        [JsonProperty("name")]
        public String StaffName
        {
            get;
            set;
        }

        [JsonProperty("values")]
        public int[] ServicesValue
        {
            get;
            set;
        }
    }

    public class RoutineSplVO : DRBaseDTO
    {
        [JsonProperty("skus")]
        public string[] Skus
        {
            get;
            set;
        }

        [JsonProperty("upcs")]
        public string[] Upcs
        {
            get;
            set;
        }

        [JsonProperty("names")]
        public string[] Names
        {
            get;
            set;
        }

        [JsonProperty("regions")]
        public RoutineSplRegionVO[] Regions
        {
            get;
            set;
        }
    }
}
