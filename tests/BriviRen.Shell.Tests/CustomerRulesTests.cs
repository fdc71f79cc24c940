using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BriviRen.Common.Utils;
using MivoLix.Views.Common;
using MivoLix.Views.CRM.ValueObject;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Customers and CRM: the birthday mask of the customer screens, and the customer-care rule
    /// data the rule screens read.
    /// </summary>
    public class CustomerRulesTests
    {
        [Fact]
        public void ABirthdayWithUnknownPartsKeepsTheMaskAndPasses()
        {
            Assert.Equal("05/11/1990", ConvertDateTime.GetDay(5, 11, 1990));
            Assert.Equal("05/11/____", ConvertDateTime.GetDay(5, 11, null));
            Assert.Equal("__/__/____", ConvertDateTime.GetDay(0, 0, 0));

            Assert.Null(ValidateUtils.ValidateDateOfBirth("05/11/____", false));
            Assert.Null(ValidateUtils.ValidateDateOfBirth("29/02/____", false));
            Assert.Null(ValidateUtils.ValidateDateOfBirth("__/__/____", false));
            Assert.Null(ValidateUtils.ValidateEmail(""));
            Assert.Null(ValidateUtils.ValidateEmail("ann.tran@example.vn"));
        }

        [Fact]
        public void EveryCareRuleObjectHasItsFieldList()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "CRM");
            XmlObject objects;
            XmlObjectDetail details;
            XmlCustomerCareRule rules;
            using (var file = File.OpenRead(Path.Combine(folder, "ObjectData.xml")))
                objects = (XmlObject)new XmlSerializer(typeof(XmlObject)).Deserialize(file);
            using (var file = File.OpenRead(Path.Combine(folder, "ObjectDetailData.xml")))
                details = (XmlObjectDetail)new XmlSerializer(typeof(XmlObjectDetail)).Deserialize(file);
            using (var file = File.OpenRead(Path.Combine(folder, "CustomerCareRuleData.xml")))
                rules = (XmlCustomerCareRule)new XmlSerializer(typeof(XmlCustomerCareRule)).Deserialize(file);

            // The rule screens switch on the object's name ("Sales Order" reads SalesOrderList) and
            // call ToList on the list, so a missing list would throw there.
            Assert.Equal(12, objects.ObjectList.Length);
            foreach (string name in objects.ObjectList)
            {
                var list = (string[])typeof(XmlObjectDetail).GetProperty(name.Replace(" ", string.Empty) + "List").GetValue(details);
                Assert.NotEmpty(list);
            }
            // The edit screen starts on Customer / "Date Of Birth".
            Assert.Contains("Date Of Birth", details.CustomerList);
            Assert.Equal("Customer", rules.CustomerCareRuleList.Single().ObjectName);
        }
    }
}
