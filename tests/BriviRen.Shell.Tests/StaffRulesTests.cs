/*
 * Checks that StaffDocDTO.TransformToVO copies a document's dates into the service's value object,
 * with the matching Specified flags.
 */
using System;
using MivoLix.Views.Staff.Infrastructure;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// Staff records: the documents sent to the user service.
    /// </summary>
    public class StaffRulesTests
    {
        [Fact]
        public void ADocumentWithoutAnExpiryDateIsSentWithItsIssueDateOnly()
        {
            var doc = new StaffDocDTO { docNo = "B1234567", docTypeString = "0", docName = "Passport", issuedDate = new DateTime(2020, 5, 4) };

            // Only issuedDate is set, so only issuedDateSpecified comes back true and the expiry
            // date is marked as not given.
            var vo = StaffDocDTO.TransformToVO(doc);

            Assert.Equal(new DateTime(2020, 5, 4), vo.issuedDate);
            Assert.True(vo.issuedDateSpecified);
            Assert.False(vo.expiredDateSpecified);
        }
    }
}
