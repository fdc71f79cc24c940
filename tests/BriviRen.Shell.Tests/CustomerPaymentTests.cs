using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Customer payments: the payment screens load XmlData/CustomerPayment.xml and
    /// XmlData/CustomerReceipt.xml when they are built, so both files ship beside the program with
    /// the roots the screens read and write.
    /// </summary>
    public class CustomerPaymentTests
    {
        [Fact]
        public void ThePaymentFilesShipWithTheRootsTheScreensUse()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlData");

            // CustomerPayment_ViewModel.Save adds each payment under "Payments"; the list reads
            // the "Payment" elements below it.
            XDocument payments = XDocument.Load(Path.Combine(folder, "CustomerPayment.xml"));
            Assert.NotNull(payments.Element("Payments"));

            // LoadReceipt reads Element("Receipts").Elements("Receipt").
            XDocument receipts = XDocument.Load(Path.Combine(folder, "CustomerReceipt.xml"));
            Assert.NotNull(receipts.Element("Receipts"));
        }
    }
}
