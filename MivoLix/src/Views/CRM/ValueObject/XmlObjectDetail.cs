/*
 * Read by XmlSerializer from ObjectDetailData.xml: each property is one rule object's list of
 * field names. With no XmlArray name given, each list's element is named after its property and
 * holds one Field element per field. A list missing from the file stays null. The class has no
 * logic of its own.
 */
using System.Xml.Serialization;

namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// XmlData/CRM/ObjectDetailData.xml: the fields of each rule object, one list per object
    /// named in ObjectData.xml.
    /// </summary>
    [XmlRoot("XmlObjectDetail")]
    public class XmlObjectDetail
    {
        /// <summary>
        /// Each property here uses the same pattern, e.g. StoreList reads
        /// &lt;StoreList&gt;&lt;Field&gt;…&lt;/Field&gt;&lt;/StoreList&gt;.
        /// </summary>
        [XmlArrayItem("Field")]
        public string[] StoreList { get; set; }

        [XmlArrayItem("Field")]
        public string[] DistributorList { get; set; }

        [XmlArrayItem("Field")]
        public string[] AssociationList { get; set; }

        [XmlArrayItem("Field")]
        public string[] StaffList { get; set; }

        [XmlArrayItem("Field")]
        public string[] CustomerList { get; set; }

        [XmlArrayItem("Field")]
        public string[] PromotionProgramList { get; set; }

        [XmlArrayItem("Field")]
        public string[] ItemList { get; set; }

        [XmlArrayItem("Field")]
        public string[] StockList { get; set; }

        [XmlArrayItem("Field")]
        public string[] SalesOrderList { get; set; }

        [XmlArrayItem("Field")]
        public string[] PurchaseOrderList { get; set; }

        [XmlArrayItem("Field")]
        public string[] MembershipList { get; set; }

        [XmlArrayItem("Field")]
        public string[] MembershipLevelList { get; set; }
    }
}
