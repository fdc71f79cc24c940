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
    /// Customers and CRM: the checks a complaint passes before it is sent, how it lands in the
    /// customer proxy's feedback record, the birthday mask of the customer screens, and the
    /// customer-care rule data the rule screens read.
    /// </summary>
    public class CustomerRulesTests
    {
        private static ComplaintVO FilledComplaint()
        {
            return new ComplaintVO(true)
            {
                CustomerCode = "C0001",
                CustomerName = "Tran Ann",
                Telephone = "0901-555",
                FeedbackDescription = "Wrong change given"
            };
        }

        [Fact]
        public void ANewComplaintIsSentOnlyWithItsCustomerAndDescription()
        {
            var complaint = new ComplaintVO(true);
            Assert.Equal(DateTime.Today, complaint.NotificationReceipt.Value.Date);

            // What AddComplaintViewModel.Submit does: clear the flag, then check with validte on.
            complaint.hasError = false;
            complaint.validte = true;
            complaint.Revalid();
            complaint.validte = false;
            Assert.True(complaint.hasError);
            Assert.NotNull(((System.ComponentModel.IDataErrorInfo)complaint)["CustomerCode"]);
            Assert.NotNull(((System.ComponentModel.IDataErrorInfo)complaint)["FeedbackDescription"]);

            complaint = FilledComplaint();
            complaint.hasError = false;
            complaint.validte = true;
            complaint.Revalid();
            complaint.validte = false;
            Assert.False(complaint.hasError);
            Assert.Null(((System.ComponentModel.IDataErrorInfo)complaint).Error);
        }

        [Fact]
        public void AComplaintIsResolvedOnlyWithAnAction()
        {
            // What Resolved does: re-set the action with validte on.
            var complaint = FilledComplaint();
            complaint.validte = true;
            complaint.ActionDescription = complaint.ActionDescription;
            complaint.validte = false;
            Assert.True(complaint.hasError);

            complaint = FilledComplaint();
            complaint.ActionDescription = "Refunded the difference";
            complaint.validte = true;
            complaint.ActionDescription = complaint.ActionDescription;
            complaint.validte = false;
            Assert.False(complaint.hasError);
        }

        [Fact]
        public void TheComplaintIsTheFeedbackRecordTheServerGets()
        {
            var complaint = FilledComplaint();
            complaint.ComplaintID = 42;
            complaint.StatusType = 2;
            complaint.RequestedEnd = new DateTime(2026, 12, 13, 10, 15, 30);

            Assert.Equal(42, complaint.feedbackId);
            Assert.True(complaint.feedbackIdSpecified);
            Assert.Equal("C0001", complaint.customerCode);
            Assert.Equal("Wrong change given", complaint.description);
            Assert.True(complaint.statusSpecified);
            Assert.True(complaint.resolvedDateSpecified);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 15, 30), complaint.resolvedDate);

            // Clearing the action clears the resolution date, which is then not sent.
            complaint.RequestedEnd = null;
            Assert.False(complaint.resolvedDateSpecified);
            Assert.Null(complaint.RequestedEnd);
        }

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
