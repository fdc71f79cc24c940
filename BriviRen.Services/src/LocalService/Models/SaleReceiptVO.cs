/*
 * Holds one sale receipt as a set of settable properties, with no logic beyond a constructor. The
 * VoucherGiftVO(SaleReceiptVO) constructor reads the customer code, info and phone and the
 * creation date from this object, so changing those properties changes voucher data. Nullable
 * members start null and value members start at their defaults until a caller sets them.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Services.LocalService.Models
{
    /// <summary>
    /// Aggregates a receipt with its lines, payment, vouchers, transactions, customer and loyalty
    /// history. Every array and list starts null, so callers must allocate before adding.
    /// </summary>
    public class SaleReceiptVO
    {
        /// <summary>
        /// Nullable, so it starts null rather than 0.
        /// </summary>
        public long? SaleReceiptId { get; set; }

        public string ReceiptNumber { get; set; }

        public string OldReceiptNumber { get; set; }

        public string StoreCode { get; set; }

        public string CashierCode { get; set; }

        public string TerminalCode { get; set; }

        public string CustomerCode { get; set; }

        public string CustomerBarcode { get; set; }

        /// <summary>
        /// The receipt-based VoucherGiftVO constructor copies this into CustomerName, or writes an
        /// empty string there for a returned bill.
        /// </summary>
        public string CustomerInfo { get; set; }

        public string CustomerPhone { get; set; }

        /// <summary>
        /// Nullable and starting null, unlike ReceiptType and ReceiptStatus, which start at 0.
        /// </summary>
        public int? CustomerType { get; set; }

        public string MembershipInfo { get; set; }

        public int ReceiptType { get; set; }

        /// <summary>
        /// VoucherGiftVO(SaleReceiptVO) compares this with SR_STATUS_RETURN_BILL to decide whether
        /// to copy CustomerCode, CustomerInfo, CustomerPhone and CreateDate.
        /// </summary>
        public int ReceiptStatus { get; set; }

        public string ApprovedFrom { get; set; }

        public string RefDocumentCode { get; set; }

        public string Note { get; set; }

        public string ExtraInfo { get; set; }

        public decimal Discount { get; set; }

        public decimal SubTotal { get; set; }

        public decimal Total { get; set; }

        public decimal TotalQty { get; set; }

        public string PromotionInfo { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads DateTime.MinValue. VoucherGiftVO wraps it as
        /// DateTime? when copying it into ValidFrom.
        /// </summary>
        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }

        public SaleReceiptDetailVO[] SaleReceiptDetails { get; set; }

        public PromotionAplliedVO[] PromotionApplieds { get; set; }

        public EarningPointHistoryVO[] EarningPointHistories { get; set; }
        
        public PaymentVO PaymentInfo { get; set; }

        /// <summary>
        /// Typed as a List rather than an array, so once allocated it can grow by Add, unlike the
        /// array members.
        /// </summary>
        public List<PaymentDetailVO> PaymentDetailSpecials { get; set; }

        public VoucherGiftVO[] VoucherGifts { get; set; }

        public VoucherGiftVO[] VoucherGiftsGenerrated { get; set; }

        public TransactionVO[] Transactions { get; set; }

        public List<VoucherGiftVO> FreeVouchers { get; set; }

        public VoucherGiftVO[] GiftServiceCards { get; set; }

        public OnetimeCustomerVO OnetimeCustomer { get; set; }

        public CustomerVO CustomerNormal { get; set; }

        public SaleHistoryVO SaleHistory { get; set; }

        public List<MembershipHistoryVO> MembershipHistorys { get; set; }

        public List<RewardHistoryVO> RewardHistories { get; set; }

        public List<VoucherGiftVO> SpecialVouchers { get; set; }
        /// <summary>
        /// A string array, null until assigned.
        /// </summary>
        public string[] DownLevelInfo { get; set; }
        public string[] UpLevelInfo { get; set; }
        public bool NewJoinLoyalty { get; set; }

        public bool ResetLevel { get; set; }
        /// <summary>
        /// ResetLevel is set to false explicitly, though bool already defaults to false.
        /// </summary>
        public SaleReceiptVO() {
            this.ResetLevel = false;
        }
    }
}
