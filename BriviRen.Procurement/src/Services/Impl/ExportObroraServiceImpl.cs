/*
 * Builds an OBRORA workbook that merges every order's detail lines into one row per sku. The file
 * overload loads the template, lets the sheet overload fill its first sheet, runs the callback,
 * then saves. The sheet overload flattens all details, groups them by sku and writes one row per
 * group, taking descriptive fields from the first line and summing quantities through GetTotalQty.
 * Save errors go to OnError when a handler is set; otherwise OnSuccess follows a successful save.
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
	/// Resolved by the contract name "OBRORA"; the same class body as the Robins exporter, with a
	/// different template and column layout.
	/// </summary>
	[Export("OBRORA")]
	public class ExportObroraServiceImpl : IExportService
	{
		#region Fields
		private String templatePath;
		#endregion

		#region Ctor
		public ExportObroraServiceImpl()
		{
			// The template is resolved against the process working directory.
			templatePath = Directory.GetCurrentDirectory() + "/ReportTemplate/ObroraTemplate.xlsx";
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
					// With no OnError handler, the IOException is passed on to the caller and
					// OnSuccess is not raised.
					if(OnError != null)
					{
						OnError(this, new ExportIOViolation { Exception = ex});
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
				// Flattens the details of all orders into one list; every order must expose a
				// public details property, otherwise GetProperty returns null and GetValue throws.
				List<Object> details = new List<Object>();
				for (int i = 0; i < data.Count; i++)
				{
					var row = data[i];
					var detail = row.GetType().GetProperty("details").GetValue(row, null);
					if(detail != null)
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

				if(details.Count > 0)
				{
					// GroupBy keeps keys in order of first appearance, and a null sku forms its
					// own group.
					var grouping = details.GroupBy(x =>
					{
						return x.GetType().GetProperty("sku").GetValue(x, null) as string;
					});
					// grouping is a deferred query, so each ElementAtOrDefault re-runs it; the
					// group order is stable, so index i always refers to the same sku.
					int count = grouping.Count();
					for (int i = 0; i < count; i++)
					{
						// One sheet row per sku, starting at row 3.
						int _row = i + 3;
						// Name, price, UPC and origin come from the group's first line only, even
						// if later lines differ.
						var row = grouping.ElementAtOrDefault(i).ElementAtOrDefault(0);
						if (row != null)
						{
							// Props
							var sku = row.GetType().GetProperty("sku").GetValue(row, null) as string;
							var mc = row.GetType().GetProperty("elredexCode").GetValue(row, null);
							var itemNameEn = row.GetType().GetProperty("itemNameEn").GetValue(row, null) as string;
							var price = row.GetType().GetProperty("price").GetValue(row, null) as decimal?;
							var upc = row.GetType().GetProperty("upc").GetValue(row, null) as string;
							var coo = row.GetType().GetProperty("countryOrg").GetValue(row, null) as string;

							//Write new
							worksheet.Cells[string.Format("B{0}", _row)].SetValue(sku);
							worksheet.Cells[string.Format("C{0}", _row)].SetValue(itemNameEn);
							worksheet.Cells[string.Format("D{0}", _row)].SetValue(upc);
							worksheet.Cells[string.Format("E{0}", _row)].SetValue(coo);
							worksheet.Cells[string.Format("F{0}", _row)].SetValue(price);
							// G holds price divided by 1.1; a price of 110 shows 100.
							worksheet.Cells[string.Format("G{0}", _row)].Formula = string.Format("F{0}/1.1", _row);
							worksheet.Cells[string.Format("H{0}", _row)].SetValue(0);
							worksheet.Cells[string.Format("I{0}", _row)].SetValue(GetTotalQty(grouping.ElementAtOrDefault(i)));
							worksheet.Cells[string.Format("J{0}", _row)].Formula = string.Format("H{0}*I{0}", _row);
                            //Decorator cells
                            ReportUtils.DecoratorRange(worksheet, new string[] { string.Format("B{0}:J{0}", _row) }, Color.WhiteSmoke);
                            //Format cell
                            ReportUtils.FormatRange(worksheet, new string[] { string.Format("F{0}:J{0}", _row) }, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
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
		/// Sums the quantity property over one sku group; null values and values that are not
		/// decimal are skipped, so 2.5 and null give 2.5, and an all-null group gives 0.
		/// </summary>
		private decimal GetTotalQty(IGrouping<string, Object> grouping)
		{
			decimal value = 0M;
			// Get Total Qty
			foreach (var item in grouping.AsEnumerable())
			{
				var qty = ProcurementUtils.GetProperty(item, "quantity") as decimal?;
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
