/*
 * One item row of the MarketPH import: UPC, SKU, franchise levels, product group and validity
 * dates, all held as unparsed strings.
 */
using System;

namespace MivoLix.Models.Importer
{
	public class MPHierarchyDetailImportModel
	{
		#region Properties
		public String upc { get; set; }
		public String sku { get; set; }
		public String franchise { get; set; }
		public String subFranchise { get; set; }
		public String productGroup { get; set; }
		public String validFrom { get; set; }
		public String validTo { get; set; }
		#endregion
	}
}
