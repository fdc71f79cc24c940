/*
 * Writes a free-of-charge (FOC) workbook with one sheet per order, each copied from the template's
 * first sheet and filled from row 9 down with the order's detail lines. The file overload loads
 * the template, lets the sheet overload add and fill the copies, runs the callback, then removes
 * the template sheet before saving. Save errors go to OnError when a handler is set; otherwise
 * OnSuccess follows a successful save.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.PivotGrid;
using BriviRen.Procurement.Infrastructure.Utils;
using System;
using System.Collections;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;

namespace BriviRen.Procurement.Services.Impl
{
	[Export("PRExportFOCService")]
	public class ExportFOCServiceBaseImpl : IExportService
	{
		#region Fields
		private string templatePath = string.Empty;
		#endregion

		public ExportFOCServiceBaseImpl()
		{
			templatePath = Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportFOC.xlsx";
		}

		#region Interface Methods
		public void ExportData(IList data, string fileName, Action callBack, FieldSortOrder sortOrder = FieldSortOrder.Ascending)
		{
			// Unlike the other exporters, there is no empty-data guard; data must not be null
			// because the sheet overload reads data.Count.
			Workbook workBook = new Workbook();
			workBook.LoadDocument(templatePath);
			// Get Template
			Worksheet worksheet = workBook.Worksheets.ElementAtOrDefault(0);
			ExportData(data, worksheet, sortOrder);

			// Callback
			if (callBack != null)
			{
				callBack();
			}
			// The template sheet is deleted only after every copy has been made from it, so the
			// saved file holds just the per-order sheets.
			workBook.Worksheets.RemoveAt(0);
			try
			{
				workBook.SaveDocument(fileName);
				
			}
			catch (IOException ex)
			{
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

		/// <summary>
		/// Takes the given sheet as the FOC template: each counter row gets a new sheet in the same
		/// workbook, copied from it. The template sheet itself is left in place.
		/// </summary>
		public void ExportData(IList data, Worksheet worksheet, FieldSortOrder sortOrder = FieldSortOrder.Ascending, Action callBack = null)
		{
			if (worksheet != null)
			{
				// Duyet lawnf luowtj ds counter ra cac sheet 
				for (int i = 0; i < data.Count; i++)
				{
					object order = data[i];
					string sapCounterCode = ProcurementUtils.GetProperty(order, "counterSapCode") as string;
					// The 1-based index keeps sheet names distinct when two orders share a counter
					// code, for example "FOC(X) - 1" and "FOC(X) - 2".
					Worksheet newSheet = worksheet.Workbook.Worksheets.Add("FOC(" + sapCounterCode + ") - " + (i + 1).ToString());
					// Copy dung formal tu worksheet
					newSheet.CopyFrom(worksheet);

					// Chiuf den ngay 14.05 la cot bat dau s9
					int _row = 9;

					// Ghi gai tri Counter 
					newSheet.Cells[string.Format("C{0}", 6)].SetValue(sapCounterCode);

					// Lap tung item 
					IList details = ProcurementUtils.GetProperty(order, "details") as IList;
					if (details != null)
					{
						// FromLTRB is zero-based, so row index 8 is sheet row 9, spanning columns
						// A to U; it is the style source for later rows.
						Range range = newSheet.Range.FromLTRB(0, 8, 20, 8);
						foreach (var row in details)
						{
							// Every detail after the first inserts a fresh row at sheet row _row,
							// shifting the rows below (including the footer) down, and copies row
							// 9 into it.
							if (_row > 9)
							{
								Range _range = newSheet.Range.FromLTRB(0, _row - 1, 20, _row - 1);
								_range.Insert(InsertCellsMode.ShiftCellsDown);
								_range.CopyFrom(range, PasteSpecial.All);
							}
							string sku = ProcurementUtils.GetProperty(row, "sku") as string;
							string itemNameEn = ProcurementUtils.GetProperty(row, "itemNameEn") as string;
							decimal? price = ProcurementUtils.GetProperty(row, "price") as decimal?;
							decimal? qty = ProcurementUtils.GetProperty(row, "quantity") as decimal?;
							// Writes a 1-based line number: row 9 gets 1, row 10 gets 2.
							newSheet.Cells[string.Format("A{0}", _row)].SetValue(_row - 8);
							newSheet.Cells[string.Format("B{0}", _row)].SetValue(sku);
							newSheet.Cells[string.Format("C{0}", _row)].SetValue(itemNameEn);
							newSheet.Cells[string.Format("D{0}", _row)].SetValue(price);
							newSheet.Cells[string.Format("F{0}", _row)].SetValue(qty);
							_row++;
						}
						// With three details in rows 9 to 11, _row is 12 and the totals sum F9:F11
						// and G9:G11.
						newSheet.Cells[string.Format("F{0}", _row)].Formula = string.Format("=SUM(F9:F{0})", _row - 1);
						newSheet.Cells[string.Format("G{0}", _row)].Formula = string.Format("=SUM(G9:G{0})", _row - 1);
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
