/*
 * Checks the birthday text that ConvertDateTime.GetDay builds from day, month and year, and checks
 * that ValidateUtils accepts masked birthdays and e-mails.
 */
using BriviRen.Common.Utils;
using MivoLix.Views.Common;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Customers and CRM: the birthday mask of the customer screens.
    /// </summary>
    public class CustomerRulesTests
    {
        [Fact]
        public void ABirthdayWithUnknownPartsKeepsTheMaskAndPasses()
        {
            Assert.Equal("05/11/1990", ConvertDateTime.GetDay(5, 11, 1990));
            // A null year, or zero for every part, leaves that part as underscores in the
            // day/month/year mask.
            Assert.Equal("05/11/____", ConvertDateTime.GetDay(5, 11, null));
            Assert.Equal("__/__/____", ConvertDateTime.GetDay(0, 0, 0));

            Assert.Null(ValidateUtils.ValidateDateOfBirth("05/11/____", false));
            // A null result means no error; 29 February is accepted while the year is still
            // masked.
            Assert.Null(ValidateUtils.ValidateDateOfBirth("29/02/____", false));
            Assert.Null(ValidateUtils.ValidateDateOfBirth("__/__/____", false));
            Assert.Null(ValidateUtils.ValidateEmail(""));
            Assert.Null(ValidateUtils.ValidateEmail("ann.tran@example.vn"));
        }
    }
}
