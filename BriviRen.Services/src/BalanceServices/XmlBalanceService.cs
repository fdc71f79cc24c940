/*
 * Keeps customer balances and balance transfers in XML files, using two XmlDocument fields as
 * in-memory working copies that are edited and then written back. Balances need a set order of
 * calls: getListCustomerBalance loads xdoc from its file, addNewCustomerBalance appends entries to
 * xdoc, and save writes xdoc back. The transfer list follows the same pattern on docCustomerList,
 * through getListCustomerTransfer, addNewCustomer and saveCustomerList. Each read turns the
 * XmlDocument into text and parses it into an XDocument, so LINQ can map elements to
 * CustomerDetail. The customer list file is read fresh on every call and is never written.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using BriviRen.Services.Models.Balance;

namespace BriviRen.Services.BalanceServices
{
    #region Convert Model to Xml
    

    public class XmlBalanceService:IBalanceService
    {
        /// <summary>
        /// Working copy of the balance file; it stays empty until getListCustomerBalance loads it,
        /// and addNewCustomerBalance and save share it.
        /// </summary>
        private XmlDocument xdoc = new XmlDocument();
        /// <summary>
        /// Working copy of the balance transfer file; getListCustomerTransfer fills it and
        /// saveCustomerList writes it.
        /// </summary>
        private XmlDocument docCustomerList = new XmlDocument();
        private static string CUSTOMERBALANCELIST = "XmlData/Debt/CustomerBalanceList.xml";
        private static string CUSTOMERLIST = "XmlData/Debt/CustomerList.xml";
        private static string BALANCETRANSFER = "XmlData/Debt/BalanceTransfer.xml";

        /// <summary>
        /// Gets the list customer balance.
        /// </summary>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public override List<CustomerDetail> getListCustomerBalance()
        {
            // Loading replaces the whole document, so balance entries added but not yet saved are
            // lost on every call.
            xdoc.Load(CUSTOMERBALANCELIST);
            var customerDetail = new List<CustomerDetail>();

            return XDocument.Parse(xdoc.OuterXml).Elements("CustomerBalanceList").Elements("CustomerBalanceDetail").Select(xml => new CustomerDetail
            {
                CustomerCode = xml.Element("CustomerCode").Value,
                CustomerName = xml.Element("CustomerName").Value,
                CustomerAddress = xml.Element("CustomerAddress").Value,
                CustomerBalance = Convert.ToDouble(xml.Element("CustomerBalance").Value)

            }).ToList();
        }



        /// <summary>
        /// Gets the list customer.
        /// </summary>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public override List<CustomerDetail> getListCustomer()
        {
            // A local document is used, so this read leaves both working-copy fields untouched.
            var reader = new XmlDocument();
            reader.Load(CUSTOMERLIST);
            var customerDetail = new List<CustomerDetail>();

            // CustomerBalance is not read here, so entries in the customer file need only a code,
            // a name and an address.
            return XDocument.Parse(reader.OuterXml).Elements("CustomerList").Elements("CustomerDetail").Select(xml => new CustomerDetail
            {
                CustomerCode = xml.Element("CustomerCode").Value,
                CustomerName = xml.Element("CustomerName").Value,
                CustomerAddress = xml.Element("CustomerAddress").Value,

            }).ToList();

        }

        /// <summary>
        /// Gets the type list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> getTypeList()
        {
            return new List<string> { "Customer", "Vendor" };
        }

        /// <summary>
        /// Gets the customer code list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> getCustomerCodeList()
        {
            var customerCodeList = new List<string>();
            // Each call reads the customer file again through getListCustomer; codes keep file
            // order and duplicates are kept.
            foreach (var customer in getListCustomer())
            {
                customerCodeList.Add(customer.CustomerCode);
            }
            return customerCodeList;
        }

        /// <summary>
        /// Gets the month list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> getMonthList()
        {
            var monthList = new List<string>();
            // Months are returned as the numbers "1" to "12", not as names.
            for (int i = 1; i <= 12; i++)
            {
                monthList.Add(i.ToString());
            }
            return monthList;
        }

        /// <summary>
        /// Gets the year list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> getYearList()
        {
            var yearList = new List<string>();
            // Inclusive bounds give 21 entries, "2000" to "2020".
            for (int i = 2000; i <= 2020; i++)
            {
                yearList.Add(i.ToString());
            }
            return yearList;
        }

        /// <summary>
        /// Gets the list customer by code.
        /// </summary>
        /// <param name="TxtCustomerCode">The text customer code.</param>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public override List<CustomerDetail> getListCustomerByCode(string TxtCustomerCode)
        {
            var customerDetail = new List<CustomerDetail>();
            // The match is exact, case-sensitive string equality; a null or unmatched code gives
            // an empty list, and all entries sharing the code are returned.
            return XDocument.Load(CUSTOMERLIST).Elements("CustomerList").Elements("CustomerDetail").Where(xml=>xml.Element("CustomerCode").Value.Equals(TxtCustomerCode)).Select(xml => new CustomerDetail
            {
                CustomerCode = xml.Element("CustomerCode").Value,
                CustomerName = xml.Element("CustomerName").Value,
                CustomerAddress = xml.Element("CustomerAddress").Value,

            }).ToList();
        }

        /// <summary>
        /// Adds the new customer balance.
        /// </summary>
        /// <param name="customerCode">The customer code.</param>
        /// <param name="customerName">Name of the customer.</param>
        /// <param name="customerAdd">The customer add.</param>
        /// <param name="customerBal">The customer bal.</param>
        /// <param name="year">The year.</param>
        /// <param name="month">The month.</param>
        /// <param name="type">The type.</param>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public override List<CustomerDetail> addNewCustomerBalance(string customerCode, string customerName, string customerAdd, string customerBal, string year, string month,string type)
        {
            // DocumentElement is null until getListCustomerBalance has loaded xdoc. Without that
            // load the entry is never attached, and the read-back below parses empty text, which
            // throws XmlException.
            XmlElement root = xdoc.DocumentElement;
            
            XmlElement customerDetail = xdoc.CreateElement("CustomerBalanceDetail");
            if (!string.IsNullOrWhiteSpace(customerCode) && !string.IsNullOrWhiteSpace(customerName)
                && !string.IsNullOrWhiteSpace(customerAdd) && !string.IsNullOrWhiteSpace(customerBal))
            {
                // The node is attached before its children are added; this still works because the
                // same node object is filled in afterwards, so its children appear in the
                // document.
                root?.AppendChild(customerDetail);
            }

            // Blank values leave their element out, but the read-back below needs CustomerCode,
            // CustomerName, CustomerAddress and CustomerBalance, so an entry with any of them
            // blank is not attached to the document.
            if (!string.IsNullOrWhiteSpace(customerCode))
            {
                XmlElement code = xdoc.CreateElement("CustomerCode");
                code.InnerText = customerCode;
                customerDetail.AppendChild(code);
            }

            if (!string.IsNullOrWhiteSpace(customerName))
            {
                XmlElement name = xdoc.CreateElement("CustomerName");
                name.InnerText = customerName;
                customerDetail.AppendChild(name);
            }

            if (!string.IsNullOrWhiteSpace(customerAdd))
            {
                XmlElement add = xdoc.CreateElement("CustomerAddress");
                add.InnerText = customerAdd;
                customerDetail.AppendChild(add);
            }

            if (!string.IsNullOrWhiteSpace(customerBal))
            {
                XmlElement bal = xdoc.CreateElement("CustomerBalance");
                bal.InnerText = customerBal;
                customerDetail.AppendChild(bal);
            }
            // Year, Month and Type are stored when given, but no query in this class reads them
            // back.
            if (!string.IsNullOrWhiteSpace(year))
            {
                XmlElement y = xdoc.CreateElement("Year");
                y.InnerText = year;
                customerDetail.AppendChild(y);
            }
            if (!string.IsNullOrWhiteSpace(month))
            {
                XmlElement m = xdoc.CreateElement("Month");
                m.InnerText = month;
                customerDetail.AppendChild(m);
            }

            if (!string.IsNullOrWhiteSpace(type))
            {
                XmlElement t = xdoc.CreateElement("Type");
                t.InnerText = type;
                customerDetail.AppendChild(t);
            }

            // The result lists every entry in the working copy, including those added since the
            // last load that are not yet saved.
            return XDocument.Parse(xdoc.OuterXml).Elements("CustomerBalanceList").Elements("CustomerBalanceDetail").Select(xml => new CustomerDetail
            {
                CustomerCode = xml.Element("CustomerCode").Value,
                CustomerName = xml.Element("CustomerName").Value,
                CustomerAddress = xml.Element("CustomerAddress").Value,
                CustomerBalance = Convert.ToDouble(xml.Element("CustomerBalance").Value)

            }).ToList();
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void save()
        {
            // Writes the whole working copy over the balance file; added entries exist only in
            // memory until this runs.
            xdoc.Save(CUSTOMERBALANCELIST);
        }

        /// <summary>
        /// Gets the list customer transfer.
        /// </summary>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public override List<CustomerDetail> getListCustomerTransfer()
        {
            // Loading discards transfer entries that addNewCustomer added but saveCustomerList has
            // not yet written.
            docCustomerList.Load(BALANCETRANSFER);
            var customerDetail = new List<CustomerDetail>();

            return XDocument.Parse(docCustomerList.OuterXml).Elements("BalanceTransferList").Elements("BalanceTransferDetail").Select(xml => new CustomerDetail
            {
                CustomerCode = xml.Element("CustomerCode").Value,
                CustomerName = xml.Element("CustomerName").Value,
                CustomerAddress = xml.Element("CustomerAddress").Value,
            }).ToList();

        }


        /// <summary>
        /// Adds the new customer.
        /// </summary>
        /// <param name="customerCode">The customer code.</param>
        /// <param name="customerName">Name of the customer.</param>
        /// <param name="customerAdd">The customer add.</param>
        /// <param name="year">The year.</param>
        /// <param name="month">The month.</param>
        /// <param name="type">The type.</param>
        /// <returns>List&lt;CustomerDetail&gt;.</returns>
        public override List<CustomerDetail> addNewCustomer(string customerCode, string customerName, string customerAdd, string year, string month, string type)
        {
            // As with the balance list, root is null until getListCustomerTransfer has loaded the
            // document, and without that load the read-back throws XmlException on empty text.
            XmlElement root = docCustomerList.DocumentElement;

            XmlElement customerDetail = docCustomerList.CreateElement("BalanceTransferDetail");
            if (!string.IsNullOrWhiteSpace(customerCode) && !string.IsNullOrWhiteSpace(customerName)
                && !string.IsNullOrWhiteSpace(customerAdd))
            {
                root?.AppendChild(customerDetail);
            }

            // A blank code, name or address omits that element, and the read-back needs all
            // three, so an entry with any of them blank is not attached to the document.
            if (!string.IsNullOrWhiteSpace(customerCode))
            {
                XmlElement code = docCustomerList.CreateElement("CustomerCode");
                code.InnerText = customerCode;
                customerDetail.AppendChild(code);
            }

            if (!string.IsNullOrWhiteSpace(customerName))
            {
                XmlElement name = docCustomerList.CreateElement("CustomerName");
                name.InnerText = customerName;
                customerDetail.AppendChild(name);
            }

            if (!string.IsNullOrWhiteSpace(customerAdd))
            {
                XmlElement add = docCustomerList.CreateElement("CustomerAddress");
                add.InnerText = customerAdd;
                customerDetail.AppendChild(add);
            }
            
            if (!string.IsNullOrWhiteSpace(year))
            {
                XmlElement y = docCustomerList.CreateElement("Year");
                y.InnerText = year;
                customerDetail.AppendChild(y);
            }
            if (!string.IsNullOrWhiteSpace(month))
            {
                XmlElement m = docCustomerList.CreateElement("Month");
                m.InnerText = month;
                customerDetail.AppendChild(m);
            }

            if (!string.IsNullOrWhiteSpace(type))
            {
                XmlElement t = docCustomerList.CreateElement("Type");
                t.InnerText = type;
                customerDetail.AppendChild(t);
            }

            // The result gives the code, name and address of every transfer entry held in memory;
            // Year, Month and Type are written but not read.
            return XDocument.Parse(docCustomerList.OuterXml).Elements("BalanceTransferList").Elements("BalanceTransferDetail").Select(xml => new CustomerDetail
            {
                CustomerCode = xml.Element("CustomerCode").Value,
                CustomerName = xml.Element("CustomerName").Value,
                CustomerAddress = xml.Element("CustomerAddress").Value,
                

            }).ToList();
        }

        /// <summary>
        /// Saves the customer list.
        /// </summary>
        public override void saveCustomerList()
        {
            // Writes the transfer working copy over its file, including every entry appended since
            // the last load.
            docCustomerList.Save(BALANCETRANSFER);
        }
    }

    #endregion
}
