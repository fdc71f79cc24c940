/*
 * Deactivated-SKU import that only runs the base class initialisation, from a file path or a given
 * worksheet, and returns null from both overloads without reading any rows.
 */
using BriviRen.Procurement.Infrastructure.Utils;
using DevExpress.Spreadsheet;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriviRen.Procurement.Services.Impl
{
	public class ImportDeactiveSKU : BaseImport
	{
		public override IList ReadData(string fileName, string CounterCode = null)
		{
			// Stores the path in the inherited field before the parameterless Init.
			this.fileName = fileName;
			Init();
			return null;
		}

		public override IList ReadData(Worksheet worksheet, string CounterCode = null)
		{
			Init(worksheet);
			return null;
		}
	}
}
