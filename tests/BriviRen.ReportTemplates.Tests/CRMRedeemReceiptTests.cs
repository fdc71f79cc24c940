/*
 * Checks the text that CRMRedeemDTO.ToString prints for a points redemption. The output is split
 * on Environment.NewLine with StringSplitOptions.None, so a stray blank or trailing line would
 * show up as an extra element. Without a VoucherList the whole block is expected to be empty.
 */
using System;
using System.Collections.Generic;
using BriviRen.Report.Template.Bill_Receipt_Thermal;
using Xunit;

namespace BriviRen.ReportTemplates.Tests
{
    /// <summary>
    /// The loyalty-points redemption block that the thermal receipt prints from CRMRedeemDTO.
    /// </summary>
    public class CRMRedeemReceiptTests
    {
        [Fact]
        public void TheRedemptionBlockListsEachVoucherWithItsExpiryAndEndsWithTheLinesToFillIn()
        {
            var redeem = new CRMRedeemDTO
            {
                CustomerName = "Lan",
                RedeemPoints = 150,
                RedeemDate = new DateTime(2026, 3, 9),
                VoucherList = new List<RedeemVoucherDTO>
                {
                    new RedeemVoucherDTO("V001") { ValidTo = "31/03/2026" },
                    new RedeemVoucherDTO("V002")
                }
            };

            // Expected traced: two vouchers give "SL vouchers: 2", and the date prints as
            // 09/03/2026. V002 has no ValidTo, so its line ends after the colon.
            string[] lines = redeem.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal(
                new[]
                {
                    "Thông tin KH: Lan",
                    "Số điểm đổi: 150",
                    "SL vouchers: 2",
                    "Ngày đổi điểm: 09/03/2026",
                    "Mã Voucher : Ngày hết hạn ",
                    "V001 : 31/03/2026",
                    "V002 : ",
                    "Số điện thoại: ____________________________",
                    "Số CMND: __________________________________"
                },
                lines);
        }

        [Fact]
        public void WithoutVouchersNothingIsPrinted()
        {
            // Name and points are set but VoucherList is not, and still nothing is printed.
            var redeem = new CRMRedeemDTO { CustomerName = "Lan", RedeemPoints = 150 };

            Assert.Equal(string.Empty, redeem.ToString());
        }
    }
}
