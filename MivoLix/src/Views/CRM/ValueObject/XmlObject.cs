using System.Xml.Serialization;

namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// XmlData/CRM/ObjectData.xml: the objects a customer-care rule can test or act on.
    /// </summary>
    [XmlRoot("XmlObject")]
    public class XmlObject
    {
        [XmlArray("ObjectList")]
        [XmlArrayItem("Object")]
        public string[] ObjectList { get; set; }
    }
}
