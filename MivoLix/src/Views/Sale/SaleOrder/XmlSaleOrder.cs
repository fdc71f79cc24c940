/*
 * XML-serialization root "SaleOrderXml" holding a customer code and a "SaleOrders" array of
 * "SaleOrder" elements read as OrderInfo.
 */
using System.Xml.Serialization;

namespace MivoLix.Views.Sale.SaleOrder
{
    [XmlRoot("SaleOrderXml")]
    public class XmlSaleOrder
    {
        public string customerCode;

        [XmlArray("SaleOrders")]
        [XmlArrayItem("SaleOrder")]
        public OrderInfo[] SaleOrderList;

        public XmlSaleOrder()
        {
        }
    }
}
