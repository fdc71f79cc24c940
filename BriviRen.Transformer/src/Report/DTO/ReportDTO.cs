/*
 * Describes one report definition as sent in JSON, with its identifying fields, output template
 * path, delete flag and attached ReportControlDTO entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
	public class ReportDTO
	{
		[JsonProperty("reportId")]
		public int ReportId { get; set; }

		[JsonProperty("reportCode")]
		public string ReportCode { get; set; }

		[JsonProperty("reportName")]
		public string ReportName { get; set; }

		[JsonProperty("displayClass")]
		public string DisplayClass { get; set; }

		[JsonProperty("outputTemplatePath")]
		public string OutputTemplatePath { get; set; }

		/// <summary>
		/// Kept as a string, so no date parsing or format check happens on read.
		/// </summary>
		[JsonProperty("updateDate")]
		public string UpdateDate { get; set; }

		[JsonProperty("deleteFlag")]
		public bool DeleteFlag { get; set; }

		[JsonProperty("reportControlVOs")]
		public List<ReportControlDTO> ReportControlDTOs { get; set; }
	}
}
