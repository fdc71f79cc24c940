using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO.BRIDATOCustomerDoingServiceReport
{
	/// <summary>
	/// Public fields rather than properties; Newtonsoft.Json maps them the same way through
	/// JsonProperty.
	/// </summary>
	public class BRIDATOWeekNumberDetailItemDTO
	{
		#region Prop

		/// <summary>
		/// Ma dich vu
		/// </summary>
		[JsonProperty(PropertyName = "serviceCode")]
		public string ServiceCode;

		/// <summary>
		/// When "dateDoingService" is missing, DateDoingService keeps DateTime.MinValue, since the
		/// field is not nullable.
		/// </summary>
		[JsonProperty(PropertyName = "serviceName")]
		public string ServiceName;

		/// <summary>
		/// ngay thuc hien dich vu dau tien
		/// </summary>
		[JsonProperty(PropertyName = "dateDoingService")]
		public DateTime DateDoingService;

		#endregion Prop
	}

	#region Detail1

	/// <summary>
	/// One customer row; its week list nests two levels down, going customer, then week, then
	/// service items.
	/// </summary>
	public class BRIDATOCustomerDoingServiceDTO
	{
		#region Prop

		/// <summary>
		/// Ma khach hang
		/// </summary>
		[JsonProperty(PropertyName = "customerCode")]
		public string CustomerCode { get; set; }
		/// <summary>
		/// Ten
		/// </summary>
		[JsonProperty(PropertyName = "customerName")]
		public string LastName { get; set; }
		/// <summary>
		/// Ho va Ten
		/// </summary>
		[JsonProperty(PropertyName = "fullName")]
		public string FullName { get; set; }
		/// <summary>
		/// So dien thoai
		/// </summary>
		[JsonProperty(PropertyName = "tel2")]
		public string Tel { get; set; }
		/// <summary>
		/// Dia chi
		/// </summary>
		[JsonProperty(PropertyName = "address1")]
		public string Address { get; set; }
		/// <summary>
		/// Email
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }
		/// <summary>
		/// Thong tin chi tiet
		/// </summary>
		[JsonProperty(PropertyName = "weekNumberList")]
		public List<BRIDATOCustomerDoingServiceDetailDTO> WeekNumberDetailList { get; set; }

		#endregion Prop
	}

	#endregion Detail1

	#region Detail2

	/// <summary>
	/// One week entry wrapping the services done in that week under "weekNumberItem".
	/// </summary>
	public class BRIDATOCustomerDoingServiceDetailDTO
	{
		#region Prop

		/// <summary>
		/// Thong tin chi tiet
		/// </summary>
		[JsonProperty(PropertyName = "weekNumberItem")]
		public List<BRIDATOWeekNumberDetailItemDTO> WeekNumberDetailItemList { get; set; }

		#endregion Prop
	}

	#endregion Detail2
}
