/*
 * Describes one report control as read from JSON: its name, type, label, bound field, sort
 * position and a parameter string, each bound by attribute to a camelCase key.
 */
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
	public class ReportControlDTO
	{
		[JsonProperty("controlName")]
		public string ControlName { get; set; }

		[JsonProperty("controlType")]
		public string ControlType { get; set; }

		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("fieldName")]
		public string FieldName { get; set; }

		[JsonProperty("displayOrder")]
		public int DisplayOrder { get; set; }

		[JsonProperty("parametersValue")]
		public string ParametersValue { get; set; }
	}
}
