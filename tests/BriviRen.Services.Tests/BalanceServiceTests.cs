/*
 * Checks how the debt list service filters its XML file by a date range, and how the balance
 * service saves its list. Each test writes one file into a fresh temporary folder, makes that
 * folder the working directory while the service runs, and then restores the previous directory
 * and deletes the folder.
 */
using System;
using System.IO;
using BriviRen.Services.BalanceServices;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// The debt and balance services over their XML files, which they read from XmlData/Debt under
    /// the working directory.
    /// </summary>
    public class BalanceServiceTests
    {
        private static void InFolder(string file, string xml, Action run)
        {
            // GetRandomFileName gives each call a folder of its own, so files from an earlier test
            // are never read.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "XmlData", "Debt"));
            File.WriteAllText(Path.Combine(folder, "XmlData", "Debt", file), xml);
            var current = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                run();
            }
            finally
            {
                // The old directory is restored before the delete, because on Windows a folder
                // that is the process's current directory cannot be deleted.
                Directory.SetCurrentDirectory(current);
                Directory.Delete(folder, true);
            }
        }

        private static string Debt(string code, string month)
        {
            // Every entry has zero amounts and the year 2024; only the code and the month name
            // change between entries.
            return "<DebtDetail><Code>" + code + "</Code><Name>n</Name><Address>a</Address><BeginningCredit>0</BeginningCredit>"
                + "<Sales>0</Sales><Return>0</Return><EndCredit>0</EndCredit><Year>2024</Year><Month>" + month + "</Month></DebtDetail>";
        }

        [Fact]
        public void ARangeFromTheFirstOfAMonthKeepsThatMonthsDebts()
        {
            var xml = "<DebtList>" + Debt("C1", "February") + Debt("C2", "March") + Debt("C3", "April") + "</DebtList>";
            InFolder("DebtList.xml", xml, () =>
            {
                // The range runs from 1 March to 1 April 2024, and only the March entry C2 comes
                // back, so the April entry is left out although the range ends on the first of
                // April.
                var debts = new DebtListServiceImpl().getDeptList(null, null, null, new DateTime(2024, 3, 1), new DateTime(2024, 4, 1));

                Assert.Equal("C2", Assert.Single(debts).Code);
            });
        }

        [Fact]
        public void ARangeReadsAStoredMonthInAnyLetterCase()
        {
            // The month names are stored in lower and upper case here, unlike the capitalised
            // names of the test above.
            var xml = "<DebtList>" + Debt("C1", "march") + Debt("C2", "APRIL") + "</DebtList>";
            InFolder("DebtList.xml", xml, () =>
            {
                var debts = new DebtListServiceImpl().getDeptList(null, null, null, new DateTime(2024, 3, 1), new DateTime(2024, 4, 1));

                Assert.Equal("C1", Assert.Single(debts).Code);
            });
        }

        [Fact]
        public void ABalanceWithABlankAddressIsNotSavedSoTheListStillReads()
        {
            var xml = "<CustomerBalanceList><CustomerBalanceDetail><CustomerCode>C1</CustomerCode><CustomerName>n</CustomerName>"
                + "<CustomerAddress>a</CustomerAddress><CustomerBalance>10</CustomerBalance></CustomerBalanceDetail></CustomerBalanceList>";
            InFolder("CustomerBalanceList.xml", xml, () =>
            {
                var service = new XmlBalanceService();
                service.getListCustomerBalance();
                // The address argument is a single space, which counts as blank.
                service.addNewCustomerBalance("C2", "m", " ", "20", "2024", "3", "Customer");
                service.save();

                // A new service reads the file from disk, so only C1 must come back: the
                // blank-address balance was left out and the file still loads.
                Assert.Equal("C1", Assert.Single(new XmlBalanceService().getListCustomerBalance()).CustomerCode);
            });
        }
    }
}
