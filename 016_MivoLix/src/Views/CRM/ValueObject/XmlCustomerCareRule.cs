using System.Xml.Serialization;

namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// XmlData/CRM/CustomerCareRuleData.xml: the customer-care rules the rule list shows.
    /// </summary>
    [XmlRoot("XmlCustomerCareRule")]
    public class XmlCustomerCareRule
    {
        [XmlArray("CustomerCareRuleList")]
        [XmlArrayItem("CustomerCareRule")]
        public CustomerCareRuleVO[] CustomerCareRuleList { get; set; }
    }
}
