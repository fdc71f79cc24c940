using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MivoLix.Views.CRM.ValueObject;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Customer-care rules: what the add and edit screens save reaches
    /// XmlData/CRM/CustomerCareRuleData.xml in the form the rule list reads it back. The screens
    /// derive from the WPF tab base, which Mono cannot load, so the tests call the save that both
    /// screens call and read the saved file. The file is opened relative to the working
    /// folder, as the program does beside MivoLix.exe, so each test runs in a folder of its own
    /// holding a copy of the shipped CRM files.
    /// </summary>
    public class CustomerCareRuleTests : IDisposable
    {
        private readonly string m_previousFolder;
        private readonly string m_folder;

        public CustomerCareRuleTests()
        {
            m_previousFolder = Environment.CurrentDirectory;
            m_folder = Path.Combine(Path.GetTempPath(), "care-rules-" + Guid.NewGuid().ToString("N"));
            string crm = Path.Combine(m_folder, "XmlData", "CRM");
            Directory.CreateDirectory(crm);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData", "CRM"), "*.xml"))
            {
                File.Copy(file, Path.Combine(crm, Path.GetFileName(file)));
            }
            Environment.CurrentDirectory = m_folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = m_previousFolder;
            Directory.Delete(m_folder, true);
        }

        private static XElement[] SavedRules()
        {
            return XDocument.Load(XmlCustomerCareRule.FilePath).Descendants("CustomerCareRule").ToArray();
        }

        [Fact]
        public void ANewCodeFollowsTheHighestRuleNumberAndIgnoresOtherCodes()
        {
            File.WriteAllText(XmlCustomerCareRule.FilePath,
                "<XmlCustomerCareRule><CustomerCareRuleList>" +
                "<CustomerCareRule><Code>CCR007</Code><ObjectName>Customer</ObjectName></CustomerCareRule>" +
                "<CustomerCareRule><Code>X900</Code><ObjectName>Item</ObjectName></CustomerCareRule>" +
                "<CustomerCareRule><Code>CCR003</Code><ObjectName>Stock</ObjectName></CustomerCareRule>" +
                "</CustomerCareRuleList></XmlCustomerCareRule>");

            XmlCustomerCareRule.SaveRule(new CustomerCareRuleVO { ObjectName = "Stock", RecipientType = "Staff" });

            Assert.Equal(new[] { "CCR007", "X900", "CCR003", "CCR008" }, SavedRules().Select(x => (string)x.Element("Code")).ToArray());
        }

        [Fact]
        public void AnEditedRuleReplacesTheRuleOfItsCodeInPlace()
        {
            XmlCustomerCareRule.SaveRule(new CustomerCareRuleVO { ObjectName = "Item", RecipientType = "Customer" });

            // What the edit screen saves for the rule picked in the list: its code and the edited
            // fields.
            XmlCustomerCareRule.SaveRule(new CustomerCareRuleVO
            {
                Code = "CCR001",
                Description = "Send an e-mail on the customer's birthday.",
                ObjectName = "Customer",
                IsTimeDependent = false,
                RecipientType = "Customer"
            });

            XElement[] rules = SavedRules();
            Assert.Equal(new[] { "CCR001", "CCR002" }, rules.Select(x => (string)x.Element("Code")).ToArray());
            Assert.Equal("Send an e-mail on the customer's birthday.", (string)rules[0].Element("Description"));
            Assert.Equal("false", (string)rules[0].Element("IsTimeDependent"));
            Assert.Equal("Item", (string)rules[1].Element("ObjectName"));
        }
    }
}
