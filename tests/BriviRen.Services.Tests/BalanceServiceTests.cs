using System;
using System.IO;
using System.Linq;
using BriviRen.Services.BalanceServices;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// The debt and balance services read XmlData/Debt/*.xml from the working directory; each test
    /// works in a folder of its own holding those files.
    /// </summary>
    public class BalanceServiceTests : IDisposable
    {
        private readonly string savedDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "BriviRen.Services.Tests." + Guid.NewGuid().ToString("N"));

        public BalanceServiceTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "XmlData", "Debt"));
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = savedDirectory;
            Directory.Delete(folder, true);
        }

        private void Write(string file, string xml)
        {
            File.WriteAllText(Path.Combine(folder, "XmlData", "Debt", file), xml);
        }

        private static string Debt(string code, string year, string month)
        {
            return "<DebtDetail><Code>" + code + "</Code><Name>N" + code + "</Name><Address>A</Address>" +
                "<BeginningCredit>100</BeginningCredit><Sales>40</Sales><Return>5</Return><EndCredit>135</EndCredit>" +
                "<Year>" + year + "</Year><Month>" + month + "</Month></DebtDetail>";
        }

        private DebtListServiceImpl DebtList()
        {
            Write("DebtList.xml", "<DebtList>" +
                Debt("C1", "2020", "March") + Debt("C2", "2020", "April") + Debt("C3", "2020", "June") +
                Debt("C4", "2020", "July") + Debt("C5", "2019", "December") + "</DebtList>");
            return new DebtListServiceImpl();
        }

        [Fact]
        public void QuarterTakesTheDebtsOfItsThreeMonths()
        {
            var service = DebtList();

            Assert.Equal(new[] { "C1" }, service.getDeptList(1).Select(d => d.Code));
            Assert.Equal(new[] { "C2", "C3" }, service.getDeptList(2).Select(d => d.Code));
            Assert.Equal(new[] { "C5" }, service.getDeptList(4).Select(d => d.Code));
        }

        [Fact]
        public void ADateRangeTakesPrecedenceOverYearAndMonth()
        {
            var service = DebtList();

            var inRange = service.getDeptList("2019", null, "December", new DateTime(2020, 3, 15), new DateTime(2020, 6, 15));
            var byMonth = service.getDeptList("2020", null, "April", new DateTime(2020, 3, 15), null);
            var byYear = service.getDeptList("2020", null, " ", null, null);

            Assert.Equal(new[] { "C2", "C3" }, inRange.Select(d => d.Code));
            Assert.Equal(new[] { "C2" }, byMonth.Select(d => d.Code));
            Assert.Equal(new[] { "C1", "C2", "C3", "C4" }, byYear.Select(d => d.Code));
            Assert.Equal("135", byMonth[0].EndCredit);
        }

        [Fact]
        public void AnAddedCustomerBalanceIsListedAndSaved()
        {
            Write("CustomerBalanceList.xml", "<CustomerBalanceList><CustomerBalanceDetail><CustomerCode>C1</CustomerCode>" +
                "<CustomerName>Lan</CustomerName><CustomerAddress>12 Le Loi</CustomerAddress><CustomerBalance>1500</CustomerBalance>" +
                "</CustomerBalanceDetail></CustomerBalanceList>");
            var service = new XmlBalanceService();
            service.getListCustomerBalance();

            var listed = service.addNewCustomerBalance("C2", "Minh", "3 Hai Ba Trung", "-250", "2020", "3", "Customer");
            service.save();
            var reread = new XmlBalanceService().getListCustomerBalance();

            Assert.Equal(new[] { "C1", "C2" }, listed.Select(c => c.CustomerCode));
            Assert.Equal(-250d, listed[1].CustomerBalance);
            Assert.Equal(new[] { 1500d, -250d }, reread.Select(c => c.CustomerBalance));
        }

        [Fact]
        public void AnAddedTransferIsSavedToTheTransferFile()
        {
            Write("BalanceTransfer.xml", "<BalanceTransferList><BalanceTransferDetail><CustomerCode>C1</CustomerCode>" +
                "<CustomerName>Lan</CustomerName><CustomerAddress>12 Le Loi</CustomerAddress></BalanceTransferDetail></BalanceTransferList>");
            Write("CustomerList.xml", "<CustomerList />");
            var service = new XmlBalanceService();
            service.getListCustomerTransfer();

            service.addNewCustomer("C2", "Minh", "3 Hai Ba Trung", "2020", "3", "Vendor");
            service.saveCustomerList();

            Assert.Equal(new[] { "C1", "C2" }, new XmlBalanceService().getListCustomerTransfer().Select(c => c.CustomerCode));
            Assert.Empty(new XmlBalanceService().getListCustomer());
        }
    }
}
