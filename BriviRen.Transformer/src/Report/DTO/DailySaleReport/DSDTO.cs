/*
 * Defines three plain classes that hold daily sale figures. They have no JSON attributes, so
 * Json.NET matches them by property name.
 */
using System.Collections.Generic;
using Omu.ValueInjecter;

namespace BriviRen.Transformer.Report.DTO.DailySaleReport
{
	public class DSAxisDTO
	{
		public decimal amount { get; set; }

		public decimal amountWot { get; set; }

		public decimal units { get; set; }
	}

	public class DSBADTO
	{
		public decimal amount { get; set; }

		public decimal amountWot { get; set; }

		public decimal unit { get; set; }

		public decimal trans { get; set; }

		public decimal saleTarget { get; set; }

		public decimal newCustomer { get; set; }

		/// <summary>
		/// Null unless assigned, so the list must be created before anything is added to it.
		/// </summary>
		public List<decimal> srvUnits { get; set; }
	}

	public class BAInfoDTO
	{
		public string counterInfo { get; set; }
		public string baName { get; set; }
	}
}
