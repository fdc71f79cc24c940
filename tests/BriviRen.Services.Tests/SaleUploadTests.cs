/*
 * Builds a full SaleReceiptVO, passes it through SaleLocalService.ConvertToSRWSVO and checks the
 * upload record field by field. The checks cover the header totals, the lines with their salesman
 * codes, the payment and the two voucher lists merged into giftServices. They also cover earning
 * points, rewards, and the collections the receipt leaves unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Services.LocalService.Impl;
using BriviRen.Services.LocalService.Models;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// A sale receipt saved at the counter is turned into the record that is uploaded to the
    /// server.
    /// </summary>
    public class SaleUploadTests
    {
        /// <summary>
        /// The vouchers differ only by code, so the order of giftServices can be checked by code.
        /// </summary>
        private static VoucherGiftVO Voucher(string code)
        {
            return new VoucherGiftVO { VoucherGiftCode = code, VoucherValue = 50000m, ValidTo = new DateTime(2024, 12, 31) };
        }

        [Fact]
        public void AReceiptBecomesOneUploadRecordWithItsLinesPaymentVouchersAndPoints()
        {
            // The totals agree: 210000 subtotal less 10000 discount gives 200000. The real prices
            // 160000 + 40000 and the single 200000 payment match that total.
            var receipt = new SaleReceiptVO
            {
                ReceiptNumber = "SR0001",
                CustomerCode = "C01",
                Discount = 10000m,
                SubTotal = 210000m,
                Total = 200000m,
                TotalQty = 3m,
                CreateDate = new DateTime(2024, 3, 5, 14, 7, 9),
                SaleReceiptDetails = new[]
                {
                    new SaleReceiptDetailVO { SKU = "SKU1", Quantity = 2m, BACode = "BA7", SalePriceVND = 80000m, RealPrice = 160000m },
                    new SaleReceiptDetailVO { SKU = "SKU2", Quantity = 1m, BACode = "", SalePriceVND = 50000m, RealPrice = 40000m }
                },
                PaymentInfo = new PaymentVO
                {
                    PaymentNumber = "P0001",
                    Amount = 200000m,
                    PaymentDetails = new[] { new PaymentDetailVO { Amount = 200000m, PaymentTypeID = 1 } }
                },
                GiftServiceCards = new[] { Voucher("V1"), Voucher("V2") },
                VoucherGiftsGenerrated = new[] { Voucher("V3") },
                EarningPointHistories = new[]
                {
                    new EarningPointHistoryVO { TransactionNumber = "E1", PointValue = 20m },
                    new EarningPointHistoryVO { TransactionNumber = "E2" }
                },
                RewardHistories = new List<RewardHistoryVO> { new RewardHistoryVO { RewardNumber = "RW1", Points = -100 } }
            };

            var record = new SaleLocalService().ConvertToSRWSVO(receipt);

            Assert.Equal("SR0001", record.receiptNumber);
            // customerTypeSpecified stays false although CustomerCode is set. Tax is expected as
            // an explicit 0.
            Assert.False(record.customerTypeSpecified);
            Assert.True(record.taxSpecified);
            Assert.Equal(0m, record.tax);
            Assert.Equal(200000m, record.total);
            // A BACode becomes a one-element salemanCodes, and an empty BACode gives null rather
            // than [""].
            Assert.Equal(new[] { "BA7" }, record.saleReceiptItemList[0].salemanCodes);
            Assert.Null(record.saleReceiptItemList[1].salemanCodes);
            Assert.Equal(40000m, record.saleReceiptItemList[1].realAmount);
            Assert.Equal(200000m, record.paymentList.Single().paymentDetailVOs.Single().amount);
            // Gift service cards come first with source 0, followed by generated vouchers with
            // source 1.
            Assert.Equal(new[] { "V1", "V2", "V3" }, record.giftServices.Select(v => v.voucherGiftCode));
            Assert.Equal(new[] { 0, 0, 1 }, record.giftServices.Select(v => v.voucherSource));
            // valueSpecified follows whether PointValue was given: E1 has 20, E2 has none.
            Assert.Equal(new[] { true, false }, record.earningPointsHistory.Select(e => e.valueSpecified));
            // A negative reward point value is carried over as is.
            Assert.Equal(-100, record.rewardHistory.Single().points);
            // Collections the receipt never set are expected as null, not empty.
            Assert.Null(record.transactionVOs);
            Assert.Null(record.promotionAppliedVOs);
        }
    }
}
