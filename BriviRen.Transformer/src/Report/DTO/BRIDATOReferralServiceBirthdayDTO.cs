using BriviRen.Transformer.Report.VO;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
	/// <summary>
	/// The referral report rows arrive under the "customerVOS" key.
	/// </summary>
	public class BRIDATOAddFriendGetFriendReportDTO : DRBaseDTO
	{
		[JsonProperty(PropertyName = "customerVOS")]
		public List<BRIDATOAddFriendGetFriendReport.ReferralCustomerDTO> BRIDATOAddFriendList { get; set; }
	}

	/// <summary>
	/// Shares the "customerVOS" key with the referral report, so the service payload decides which
	/// row type applies.
	/// </summary>
	public class BRIDATOCustomerDoingServiceReportDTO : DRBaseDTO
	{
		[JsonProperty(PropertyName = "customerVOS")]
		public List<BRIDATOCustomerDoingServiceReport.BRIDATOCustomerDoingServiceDTO> BRIDATOAddFriendList { get; set; }
	}
	public class ListDetailTotalBirthday
	{
		public List<string> MonthList { get; set; }

		public string CounterList { get; set; }
	}

	/// <summary>
	/// Keys "1" and "2" are literal JSON property names, so each list binds only to those exact
	/// keys.
	/// </summary>
	public class CustomerBirthdayTotalMap
	{
		[JsonProperty(PropertyName = "1")]
		public List<BRIDATOAddFriendGetFriendReport.BirthdayCustomerDTO> Key1 { get; set; }

		[JsonProperty(PropertyName = "2")]
		public List<BRIDATOAddFriendGetFriendReport.BirthdayCustomerDTO> Key2 { get; set; }
	}

	public class BRIDATOCusBirthdayItemDTO
	{
		#region property

		/// <summary>
		/// Ma khach hang
		/// </summary>
		[JsonProperty(PropertyName = "customercode")]
		public string CustomerCode { get; set; }
		/// <summary>
		/// Ho va Ten
		/// </summary>
		[JsonProperty(PropertyName = "fullname")]
		public string Fullname { get; set; }
		/// <summary>
		/// So dien thoai
		/// </summary>
		[JsonProperty(PropertyName = "tel")]
		public string Phone { get; set; }
		/// <summary>
		/// Thang sinh nhat
		/// </summary>
		[JsonProperty(PropertyName = "birthdaymonth")]
		public decimal BirthdayMonth { get; set; }
		/// <summary>
		/// Sinh nhat
		/// </summary>
		[JsonProperty(PropertyName = "strBirthday")]
		public string Birthday { get; set; }
		/// <summary>
		/// Dia chi
		/// </summary>
		[JsonProperty(PropertyName = "address")]
		public string Address { get; set; }
		/// <summary>
		/// Email
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }
		/// <summary>
		/// Ma the thanh vien
		/// </summary>
		[JsonProperty(PropertyName = "membership")]
		public string Membership { get; set; }

		/// <summary>
		/// Hang the thanh vien
		/// </summary>
		[JsonProperty(PropertyName = "membershipLevel")]
		public string MembershipLevel { get; set; }
		/// <summary>
		/// Ma voucher san sang 
		/// </summary>
		[JsonProperty(PropertyName = "voucherCode")]
		public string VoucherGiftCode { get; set; }
		/// <summary>
		/// Ten voucher san sang 
		/// </summary>
		[JsonProperty(PropertyName = "voucherName")]
		public string VoucherGiftName { get; set; }
		#endregion
	}

	/// <summary>
	/// The birthday sheet rows come under "customerBirthdayVOList".
	/// </summary>
	public class BRIDATOCusBirthdaySheetDTO : DRBaseDTO
	{
		[JsonProperty(PropertyName = "customerBirthdayVOList")]
		public List<BRIDATOCusBirthdayItemDTO> ReportList { get; set; }

		/// <summary>
		/// Nullable, so a missing "birthdayMonth" stays null instead of becoming 0.
		/// </summary>
		[JsonProperty(PropertyName = "birthdayMonth")]
		public int? BirthdayMonth { get; set; }
	}

}
