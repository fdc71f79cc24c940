/*
 * Builds an ELREDEX purchase-order workbook from a template file, writing one block of rows per
 * order rather than merging items by sku. The file overload loads the template, lets the sheet
 * overload fill its first sheet, runs the callback, then saves to the given path. The sheet
 * overload reads each order and its detail lines by property name through
 * ProcurementUtils.GetProperty and writes values, per-line formulas and a per-order SUM. Save
 * errors go to OnError when a handler is set; otherwise OnSuccess follows a successful save.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Common.Report;
using BriviRen.Procurement.Infrastructure.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;

namespace BriviRen.Procurement.Services.Impl
{
	/// <summary>
	/// Resolved by the contract name "ELREDEX"; it writes one block per order rather than grouping
	/// by sku.
	/// </summary>
	[Export("ELREDEX")]
	public class ExportElredexServiceBaseImpl : IExportService
	{
		#region Fields
		// Source
		private String templatePath = "";
		#endregion

		#region Fields
		/// <summary>
		/// Labels written into each order block: total goes in column G of the total row, order is
		/// formatted with the running order number (for example "Order 1"), and poNo sits beside
		/// the PO number.
		/// </summary>
		private string total = "TOTAL";
		private string order = "Order {0}";
		private string poNo = "SỐ PO";
		#endregion

		#region Ctor
		public ExportElredexServiceBaseImpl()
		{
			// The template is found relative to the process working directory, so the application
			// must be started from the folder that holds ReportTemplate.
			templatePath = Directory.GetCurrentDirectory() + "/ReportTemplate/ElredexTemplate.xlsx";
		}
		#endregion

		#region Interface Method
		public void ExportData(System.Collections.IList data, string fileName, Action callBack, FieldSortOrder sortOrder = FieldSortOrder.Ascending)
		{
			// With null or empty data nothing is loaded or saved and neither OnError nor OnSuccess
			// is raised.
			if (data != null && data.Count > 0)
			{
				Workbook workBook = new Workbook();
				workBook.LoadDocument(templatePath);

				Worksheet worksheet = workBook.Worksheets.ElementAtOrDefault(0);
				// No callback is passed here, so the callback below runs once, after filling and
				// before saving.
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
					// With a handler set, the IOException is reported and OnSuccess is skipped;
					// without one, it propagates to the caller.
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
				// Numbers only the orders that have a details list; an order whose details are
				// null writes nothing and does not advance the count.
				int count = 1;
				// The counter title in B1 and B2 comes from the first order alone and is assumed
				// to hold for the whole list.
				var firstOrder = data[0];
				var counterAbb = ProcurementUtils.GetProperty(firstOrder, "counterAbb") as String;
				var counterSapCode = ProcurementUtils.GetProperty(firstOrder, "counterSapCode") as String;
				#region Title
				worksheet.Cells[string.Format("B{0}", 1)].SetValue(counterSapCode);
				worksheet.Cells[string.Format("B{0}", 2)].SetValue(counterAbb);
				#endregion

				// Row 4 is the first order header row; rows 1 to 3 belong to the template title.
				int _row = 4;
				for (int i = 0; i < data.Count; i++)
				{
					var row = data[i];
					var mcPO = ProcurementUtils.GetProperty(row, "poNumber") as String;
					var details = ProcurementUtils.GetProperty(row, "details") as IList;
					List<String> cells = new List<string>();
					if (details != null)
					{
						#region PO Props
						worksheet.Cells[string.Format("A{0}", _row)].SetValue(String.Format(order, count));
						worksheet.Cells[string.Format("B{0}", _row)].SetValue(poNo);
						worksheet.Cells[string.Format("C{0}", _row)].SetValue(mcPO);

						ReportUtils.DecoratorFontRange(worksheet, new string[] { string.Format("A{0}:C{0}", _row) }, Color.Red, 14);

						_row++;
						#endregion
						
						// cells collects the top-left corner (column D of the first detail row)
						// and later the bottom-right corner (column H of the total row), so the
						// aggregate below yields a range such as "D5:H7".
						cells.Add(string.Format("D{0}", _row));
						for (int x = 0; x < details.Count; x++)
						{
							var subRow = details[x];
							var mcCode = ProcurementUtils.GetProperty(subRow, "elredexCode") as String;
							var cost = ProcurementUtils.GetProperty(subRow, "elredexPrice") as decimal?;
							var sku = ProcurementUtils.GetProperty(subRow, "sku") as string;
							var itemNameEn = ProcurementUtils.GetProperty(subRow, "itemNameEn") as string;
							var price = ProcurementUtils.GetProperty(subRow, "price") as decimal?;
							var qty = ProcurementUtils.GetProperty(subRow, "quantity") as decimal?;

							// MC Code
							worksheet.Cells[string.Format("A{0}", _row)].SetValue(mcCode);
							// SKU
							worksheet.Cells[string.Format("B{0}", _row)].SetValue(sku);
							// Description
							worksheet.Cells[string.Format("C{0}", _row)].SetValue(itemNameEn);
							// Nom Array
							worksheet.Cells[string.Format("D{0}", _row)].SetValue(price);
							// COST
							worksheet.Cells[string.Format("E{0}", _row)].SetValue(cost);
							// QTY
							worksheet.Cells[string.Format("F{0}", _row)].SetValue(qty);
							// Total Cost
							worksheet.Cells[string.Format("G{0}", _row)].Formula = string.Format("=F{0}*E{0}", _row);
							// Total Nom array cost
							worksheet.Cells[string.Format("H{0}", _row)].Formula = string.Format("=F{0}*D{0}", _row);

							// Trace: header at row 4, two details fill rows 5 and 6, leaving _row
							// at 7 for the total row.
							_row++;
						}
						// Total 
						worksheet.Cells[string.Format("G{0}", _row)].SetValue(total);
						// Total Value
						worksheet.Cells[string.Format("H{0}", _row)].Formula = string.Format("=SUM(H{0}:H{1})", _row - details.Count, _row - 1);
						// With _row 7 and two details, the SUM above covers H5:H6 (7 - 2 to 7 -
						// 1).
						cells.Add(string.Format("H{0}", _row));
						//Decorator cells
						ReportUtils.DecoratorRange(worksheet, new string[] { cells.Aggregate((x, y) =>
						{
							return x + ":" + y;
						}).ToString() }, Color.WhiteSmoke);
						//Format cells
						ReportUtils.FormatRange(worksheet, new string[] { cells.Aggregate((x, y) =>
						{
							return x + ":" + y;
						}).ToString() }, "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)");
						// Emptied so the next order starts its own corner pair.
						cells.Clear();
						// Decorator bounder
						ReportUtils.DecoratorRange(worksheet, new string[] { string.Format("A5:H{0}", _row) }, Color.WhiteSmoke);
						count++;
						// Skips one blank row, so the next order header lands two rows below this
						// total row.
						_row++;
					}
				}

				if (callBack != null)
				{
					callBack();
				}
			}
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
