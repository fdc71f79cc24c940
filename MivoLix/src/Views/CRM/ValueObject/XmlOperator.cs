using System.Xml.Serialization;

namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// XmlData/CRM/OperatorData.xml: the comparison operators of a rule's condition rows.
    /// </summary>
    [XmlRoot("XmlOperator")]
    public class XmlOperator
    {
        [XmlArray("OperatorList")]
        [XmlArrayItem("Operator")]
        public string[] OperatorList { get; set; }
    }
}
