/*
 * Provides the shared setup for Excel import services that turn a spreadsheet into a list. Init()
 * opens the file held in fileName with DevExpress and keeps its first worksheet in sheet, while
 * Init(Worksheet) takes a worksheet that is already loaded. Subclasses implement both ReadData
 * overloads, calling the matching Init before they read from sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using BriviRen.Procurement.Infrastructure.VO;
using System.IO;
using BriviRen.Procurement.Services;
using DevExpress.Xpf.Editors;

namespace BriviRen.Procurement.Services.Impl
{
	/// <summary>
	/// This class has responsibility with reading imported data from an Excel file
	/// </summary>
	public abstract class BaseImport : IImportService
	{
		/// <summary>
		/// Rows read by a subclass are expected to be collected here.
		/// </summary>
		protected List<ImportVO> list;
		/// <summary>
		/// Set by either Init overload; null when the loaded workbook has no worksheets.
		/// </summary>
		protected Worksheet sheet;//for primitive workbook
		protected string fileName = string.Empty;

		protected void Init()
		{
			// fileName has to be assigned by the subclass before Init is called.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException(fileName);
			}

			// The suffix check is case-sensitive, so a name ending in "XLSX" is rejected with its
			// extension as the message.
			if (!fileName.EndsWith("xls") && !fileName.EndsWith("xlsx"))
			{
				FileInfo finfo = new FileInfo(fileName);
				throw new NotSupportedException(finfo.Extension);
			}

			Workbook workbook = new Workbook();

			workbook.LoadDocument(fileName);

			sheet = workbook.Worksheets.ElementAtOrDefault(0);
		}

		protected void Init(Worksheet worksheet)
		{
			sheet = worksheet;
		}

        public abstract IList ReadData(string fileName, string CounterCode = null);

        public abstract IList ReadData(Worksheet worksheet, string CounterCode = null);
	}
}
