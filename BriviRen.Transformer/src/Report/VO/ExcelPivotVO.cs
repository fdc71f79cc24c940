/*
 * Defines small value types used in report criteria: a pivot layout of filters, columns, rows and
 * measures; a code-to-values filter; a CRM time period; an expiry month/day pair with a text form;
 * and a pair of month day counts.
 */
using BriviRen.Framework;
using BriviRen.Transformer.Report.DTO.CRMReport;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.VO
{
    //------------------------------------------------------------------------
    public class ExcelPivotVO
    {
        [JsonProperty("filterVOs")]
        public FilterDTO[] Filters { get; set; }

        [JsonProperty("columns")]
        public string[] Columns { get; set; }

        [JsonProperty("rows")]
        public string[] Rows { get; set; }

        [JsonProperty("measures")]
        public string[] Measures { get; set; }
    }

    //------------------------------------------------------------------------
    public class FilterDetailVO
    {
        public string Code { get; set; }
        public string[] Values { get; set; }
    }

    //------------------------------------------------------------------------
    public class CRMTimeVO
    {
        /// <summary>
        /// Excluded from JSON, so it exists only on the object in memory and reads as false after
        /// deserialization.
        /// </summary>
        [JsonIgnore]
        public bool isMTD { get; set; }
        public int month { get; set; }
        public int[] year { get; set; }
    }

    //------------------------------------------------------------------------
    public class ExpValueVO
    {
        [JsonProperty("month")]
        public int? Month;

        [JsonProperty("day")]
        public int? Day;

        /// <summary>
        /// Null parts format as empty text; for example, Month=3 and Day=null gives "Month:3;Day:".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Month:{0};Day:{1}", Month, Day);
        }
    }

    public class FormatMonthVO
    {
        public int DaysOfLastMonth { get; set; }
        public int DaysOfNextMonth { get; set; }
    }
}
