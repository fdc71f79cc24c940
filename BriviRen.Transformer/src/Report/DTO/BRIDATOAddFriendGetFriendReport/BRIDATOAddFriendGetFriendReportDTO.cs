using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO.BRIDATOAddFriendGetFriendReport
{
	/// <summary>
	/// One referred customer inside a referrer's row. Non-nullable fields such as DateReferred fall
	/// back to their defaults when the key is absent.
	/// </summary>
	public class ReferralCustomerDetailItemDTO
	{
		/// <summary>
		/// Ma khach hang
		/// </summary>
		[JsonProperty(PropertyName = "customerCode")]
		public string CustomerCode;
		/// <summary>
		/// Type
		/// </summary>
		[JsonProperty(PropertyName = "customerType")]
		public decimal CustomerType;
		/// <summary>
		/// Ho va Ten
		/// </summary>
		[JsonProperty(PropertyName = "fullName")]
		public string FullName;
		/// <summary>
		/// Ma gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "referalCode")]
		public string ReferalCode;
		/// <summary>
		/// So dien thoai
		/// </summary>
		[JsonProperty(PropertyName = "tel2")]
		public string Phone;
		/// <summary>
		/// Dia chi
		/// </summary>
		[JsonProperty(PropertyName = "address1")]
		public string Address;
		/// <summary>
		/// Email
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public string Email;
		/// <summary>
		/// Ngay gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "joinDate")]
		public DateTime DateReferred;
		/// <summary>
		/// Cua hang
		/// </summary>
		[JsonProperty(PropertyName = "storeName")]
		public string StoreName { get; set; }
	}

	/// <summary>
	/// One referrer row, with summary fields about the referral and the nested list of customers
	/// they referred.
	/// </summary>
	public class ReferralCustomerDTO
	{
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
		/// Tong so khach hang gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "numberOfCustomerReferral")]
		public decimal NumberOfCustomerReferral { get; set; }
		/// <summary>
		/// Ho ten KH gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "customerNameReferral")]
		public string CustomerNameReferral { get; set; }
		/// <summary>
		/// Dia chi KH gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "customerAddressReferral")]
		public string CustomerAddressReferral { get; set; }
		/// <summary>
		/// Email KH gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "customerEmailReferral")]
		public string CustomerEmailReferral { get; set; }
		/// <summary>
		/// Phone KH gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "customerTelReferral")]
		public string CustomerTelReferral { get; set; }
		/// <summary>
		/// Ngay gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "customerDateReferral")]
		public DateTime? CustomerDateReferral { get; set; }

		/// <summary>
		/// Thong tin KH duoc gioi thieu
		/// </summary>
		[JsonProperty(PropertyName = "referredCustomerList")]
		public List<ReferralCustomerDetailItemDTO> ReferredCustomerList { get; set; }
	}

	/// <summary>
	/// Counter code and count pairs used by the birthday total map.
	/// </summary>
	public class BirthdayCustomerDTO
	{
		[JsonProperty(PropertyName = "counterCode")]
		public string CounterCode { get; set; }

		[JsonProperty(PropertyName = "value")]
		public int Value { get; set; }
	}
}
