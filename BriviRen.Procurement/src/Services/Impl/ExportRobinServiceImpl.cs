/*
 * Builds a ROBINS workbook that merges all orders' detail lines into one row per sku, in a
 * different template column layout. The file overload loads the template, lets the sheet overload
 * fill its first sheet, runs the callback, then saves. The sheet overload flattens every order's
 * details, groups them by sku and writes one row per group, taking descriptive fields from the
 * group's first line and summing both quantity and realQty through GetTotalQty. Save errors go to
 * OnError when a handler is set; otherwise OnSuccess follows a successful save.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Common.Report;
using BriviRen.Procurement.Infrastructure.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;

namespace BriviRen.Procurement.Services.Impl
{
	/// <summary>
	/// Resolved by the contract name "ROBINS"; it groups by sku in the same way as the Obrora
	/// exporter.
	/// </summary>
	[Export("ROBINS")]
	public class ExportRobinServiceImpl : IExportService
	{
		#region Fields
		private String templatePath;
		#endregion

		#region Ctor
		public ExportRobinServiceImpl()
		{
			// The template is resolved against the process working directory.
			templatePath = Directory.GetCurrentDirectory() + "/ReportTemplate/RobinTemplate.xlsx";
		}
		#endregion

		#region Interface Method
		public void ExportData(System.Collections.IList data, string fileName, Action callBack, FieldSortOrder sortOrder = FieldSortOrder.Ascending)
		{
			// With null or empty data nothing is loaded or saved and no event is raised.
			if (data != null && data.Count > 0)
			{
				Workbook workBook = new Workbook();
				workBook.LoadDocument(templatePath);

				Worksheet worksheet = workBook.Worksheets.ElementAtOrDefault(0);
				ExportData(data, worksheet, sortOrder);

				// Callback
				if (callBack != null)
				{
					callBack();
				}

				try
				{
					workBook.SaveDocument(fileName);
				}
				catch (IOException ex)
				{
					// Without an OnError handler the IOException propagates and OnSuccess is not
					// raised.
					if (OnError != null)
					{
						OnError(this, new ExportIOViolation { Exception = ex });
						return;
					}
					throw;
				}

				if (OnSuccess != null)
				{
					OnSuccess(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Fills the given sheet in the layout of the template's first sheet; the file overload
		/// fills the template this way before saving it.
		/// </summary>
		public void ExportData(IList data, Worksheet worksheet, FieldSortOrder sortOrder = FieldSortOrder.Ascending, Action callBack = null)
		{
			if (data != null && data.Count > 0 && worksheet != null)
			{
				// Every order must expose a public details property; orders whose details are null
				// or not an IList add nothing.
				List<Object> details = new List<Object>();
				for (int i = 0; i < data.Count; i++)
				{
					var row = data[i];
					var detail = row.GetType().GetProperty("details").GetValue(row, null);
					if (detail != null)
					{
						var ls = detail as IList;
						if (ls != null)
						{
							for (int x = 0; x < ls.Count; x++)
							{
								details.Add(ls[x]);
							}
						}
					}
				}

				if (details.Count > 0)
				{
					// Keys keep order of first appearance; a null sku is grouped like any other
					// key.
					var grouping = details.GroupBy(x =>
					{
						return x.GetType().GetProperty("sku").GetValue(x, null) as string;
					});

					int count = grouping.Count();
					for (int i = 0; i < count; i++)
					{
						// Data rows start at row 3, one per sku group.
						int _row = i + 3;
						// Descriptive fields come only from the first line of the group.
						var row = grouping.ElementAtOrDefault(i).ElementAtOrDefault(0);
						if (row != null)
						{
							#region Props
							var sku = row.GetType().GetProperty("sku").GetValue(row, null) as string;
							var mc = row.GetType().GetProperty("elredexCode").GetValue(row, null);
							var itemNameEn = row.GetType().GetProperty("itemNameEn").GetValue(row, null) as string;
							var price = row.GetType().GetProperty("price").GetValue(row, null) as decimal?;
							var upc = row.GetType().GetProperty("upc").GetValue(row, null) as string;
							var coo = row.GetType().GetProperty("countryOrg").GetValue(row, null) as string;
							#endregion

							#region Write value to Cell
							//Write new
							worksheet.Cells[string.Format("C{0}", _row)].SetValue(itemNameEn);
							worksheet.Cells[string.Format("D{0}", _row)].SetValue(sku);
							// E and F start at 0, so the M product L*F reads 0 until F is edited
							// in the sheet.
							worksheet.Cells[string.Format("E{0}", _row)].SetValue(0);
							worksheet.Cells[string.Format("F{0}", _row)].SetValue(0);
							// G is price divided by 1.1; H = 220 shows 200.
							worksheet.Cells[string.Format("G{0}", _row)].Formula = string.Format("H{0}/1.1", _row);
							worksheet.Cells[string.Format("H{0}", _row)].SetValue(price);
							worksheet.Cells[string.Format("J{0}", _row)].SetValue(upc);
							// L and O sum different properties over the same group: quantity here,
							// realQty below.
							worksheet.Cells[string.Format("L{0}", _row)].SetValue(GetTotalQty(grouping.ElementAtOrDefault(i), "quantity"));
							worksheet.Cells[string.Format("M{0}", _row)].Formula = string.Format("L{0}*F{0}", _row);
							worksheet.Cells[string.Format("N{0}", _row)].SetValue(coo);
							worksheet.Cells[string.Format("O{0}", _row)].SetValue(GetTotalQty(grouping.ElementAtOrDefault(i), "realQty"));
							#endregion

							//Decorator cells
							ReportUtils.DecoratorRange(worksheet, new string[] { string.Format("A{0}:O{0}", _row) }, Color.WhiteSmoke);
							//Format cells
							ReportUtils.FormatRange(worksheet, new string[] { string.Format("E{0}:O{0}", _row) }, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
						}
					}
				}

				if (callBack != null)
				{
					callBack();
				}
			}
		}

		/// <summary>
		/// Sums the named property over one sku group, skipping null and non-decimal values; an
		/// empty or all-null group gives 0.
		/// </summary>
		private decimal GetTotalQty(IGrouping<string, Object> grouping, string property)
		{
			decimal value = 0M;
			// Get Total Qty
			foreach (var item in grouping.AsEnumerable())
			{
				var qty = ProcurementUtils.GetProperty(item, property) as decimal?;
				if (qty != null && qty.HasValue)
				{
					value += qty.Value;
				}
			}
			return value;
		}
		#endregion

		#region Event
		public EventHandler<ExportIOViolation> OnError
		{
			get;
			set;
		}

		public EventHandler<EventArgs> OnSuccess
		{
			get;
			set;
		}
		#endregion
	}
}
