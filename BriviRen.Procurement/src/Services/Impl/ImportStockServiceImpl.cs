using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using DevExpress.Spreadsheet;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Infrastructure.VO;

namespace BriviRen.Procurement.Services.Impl
{
	/// <summary>
	/// Reads back the approved quantities of a "Validate Order" sheet, the layout that the
	/// PRExportIDSValidationService export writes: headers on row 3 (SAP code, ..., Tinh trang
	/// hang, one column per counter abbreviation, Total, Approved Comment) and one product per row
	/// from row 4. Each counter column becomes one ImportVO whose lines carry the SKU, the quantity
	/// in that column and the row's approved comment.
	/// </summary>
	[Export("PRImportStockService")]
	public class ImportStockServiceImpl : BaseImport
	{
		private const int HEADER_ROW = 3;
		private const string SKU_HEADER = "SAP code";
		private const string STATUS_HEADER = "Tinh trang hang";
		private const string TOTAL_HEADER = "Total";
		private const string COMMENT_HEADER = "Approved Comment";

		public override IList ReadData(string fileName, string CounterCode = null)
		{
			this.fileName = fileName;
			Init();
			return Read(CounterCode);
		}

		public override IList ReadData(Worksheet worksheet, string CounterCode = null)
		{
			Init(worksheet);
			return Read(CounterCode);
		}

		/// <summary>
		/// Returns null when the sheet does not have the header row of the template. With a
		/// counter code, only that counter's column is read.
		/// </summary>
		private IList Read(string counterCode)
		{
			if (sheet == null)
			{
				return null;
			}

			int skuCol = ImportUtils.FindColunmIndex(sheet, HEADER_ROW, SKU_HEADER);
			int statusCol = ImportUtils.FindColunmIndex(sheet, HEADER_ROW, STATUS_HEADER);
			int totalCol = FindHeader(TOTAL_HEADER);
			int commentCol = ImportUtils.FindColunmIndex(sheet, HEADER_ROW, COMMENT_HEADER);
			if (skuCol == -1 || statusCol == -1 || totalCol == -1 || commentCol == -1 || totalCol <= statusCol + 1)
			{
				return null;
			}

			int lastRow = sheet.GetDataRange().BottomRowIndex + 1;
			list = new List<ImportVO>();
			for (int col = statusCol + 1; col < totalCol; col++)
			{
				string counter = Text(col, HEADER_ROW);
				if (string.IsNullOrEmpty(counter) || (counterCode != null && !counter.Equals(counterCode.Trim())))
				{
					continue;
				}

				var details = new List<ImportSimpleVO>();
				for (int row = HEADER_ROW + 1; row <= lastRow; row++)
				{
					string sku = Text(skuCol, row);
					if (string.IsNullOrEmpty(sku))
					{
						continue;
					}
					CellValue qty = Cell(col, row).Value;
					details.Add(new ImportSimpleVO
					{
						sku = sku,
						qty = qty.IsNumeric ? (decimal)qty.NumericValue : 0M,
						counter = counter,
						approvedComment = Text(commentCol, row)
					});
				}
				list.Add(new ImportVO { counter = counter, details = details });
			}
			return list;
		}

		/// <summary>
		/// The header cell equal to the text, ignoring case and spaces around it; -1 when there is
		/// none. Unlike FindColunmIndex it does not take a header that only contains the text.
		/// </summary>
		private int FindHeader(string header)
		{
			int last = sheet.GetDataRange().RightColumnIndex + 1;
			for (int col = 1; col <= last; col++)
			{
				if (header.Equals(Text(col, HEADER_ROW), System.StringComparison.OrdinalIgnoreCase))
				{
					return col;
				}
			}
			return -1;
		}

		private Cell Cell(int col, int row)
		{
			return sheet.Cells[string.Format("{0}{1}", ImportUtils.ConvertIndexToColunmName(col), row)];
		}

		private string Text(int col, int row)
		{
			return Cell(col, row).Value.ToString().Trim();
		}
	}
}
