/*
 * Carries the JSON "month" integer array; id is excluded from JSON serialization.
 */
using System;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.VO
{
	public class MonthVO
	{
		[JsonProperty(PropertyName = "month")]
		public Int32[] Month { get; set; }

		[JsonIgnore]
		public string id { get; set; }

	}
}
