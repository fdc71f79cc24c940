/*
 * XmlSerializer root: a MarketPH element whose Items child holds MarketingPHDetailVO entries, each
 * read as one detail model.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MivoLix.Models.Importer
{
	[XmlRoot("MarketPH")]
	public class MPHierarchyImportModel
	{
		[XmlArray("Items")]
		[XmlArrayItem("MarketingPHDetailVO")]
		public List<MPHierarchyDetailImportModel> mphDetails { get; set;}
	}
}
