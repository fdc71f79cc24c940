/*
 * Holds one voucher, gift card or service card. Several fields have a matching Is… bool
 * (IsCustomerCode, IsCustomerName, IsCustomerPhone, IsStatus, IsRefSKU, IsValidFrom, and
 * IsServiceT alongside them). The parameterless constructor clears all seven. The receipt
 * constructor sets the customer fields and ValidFrom from a SaleReceiptVO and marks those four as
 * true.
 */
using System;

namespace BriviRen.Services.LocalService.Models
{
    public class VoucherGiftVO
    {
        
        public long VoucherID { get; set; }

        
        public string VoucherGiftCode { get; set; }

        
        public string VoucherGiftName { get; set; }

        
        public int VoucherGiftType { get; set; }

        
        public string StoreCode { get; set; }

        
        public string CustomerCode { get; set; }

        public bool IsCustomerCode { get; set; }

       
        public string CustomerName { get; set; }

        public bool IsCustomerName { get; set; }

        
        public string CustomerPhone { get; set; }

        public bool IsCustomerPhone { get; set; }

        
        public int VoucherType { get; set; }

        
        public decimal VoucherValue { get; set; }

        
        public decimal TotalValue { get; set; }

        
        public decimal AvailableValue { get; set; }

        
        public int Status { get; set; }

        public bool IsStatus { get; set; }

        
        public string RefSKU { get; set; }

        public bool IsRefSKU { get; set; }

        
        public string Note { get; set; }

        
        public string CreateBy { get; set; }

        
        /// <summary>
        /// Nullable, so the receipt constructor can leave it null for a canceled receipt.
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        public bool IsValidFrom { get; set; }
        
        /// <summary>
        /// Non-nullable, unlike ValidFrom, so it reads as DateTime.MinValue when never set.
        /// </summary>
        public DateTime ValidTo { get; set; }

        
        public DateTime UpdateDate { get; set; }

        
        public bool DeleteFlag { get; set; }

        public bool IsServiceT { get; set; }
        public int EffectedDay { get; set; }

        /// <summary>
        /// Sets all seven flags to false, the same as the bool default.
        /// </summary>
        public VoucherGiftVO()
        {
            this.IsCustomerCode = false;
            this.IsCustomerName = false;
            this.IsCustomerPhone = false;
            this.IsStatus = false;
            this.IsRefSKU = false;
            this.IsValidFrom = false;
            this.IsServiceT = false;
        }

        /// <summary>
        /// Leaves IsServiceT, the voucher code, the values and ValidTo at their defaults. A null
        /// receiptVO throws when ReceiptStatus is read.
        /// </summary>
        public VoucherGiftVO(SaleReceiptVO receiptVO)
        {
            this.IsStatus = false;
            this.IsRefSKU = false;

            // For a canceled receipt (a whole bill returned), the customer fields become empty
            // strings and ValidFrom becomes null, yet all four flags are still set true.
            bool hasCanceled = receiptVO.ReceiptStatus == BriviRen.Framework.Constants.SR_STATUS_RETURN_BILL;
            

            // For example, a receipt with status SR_STATUS_RETURN_BILL and CustomerCode "C1"
            // yields CustomerCode "", with IsCustomerCode still true.
            this.CustomerCode = hasCanceled ? "" : receiptVO.CustomerCode;
            this.IsCustomerCode = true;

            this.CustomerName = hasCanceled ? "" : receiptVO.CustomerInfo;
            this.IsCustomerName = true;

            this.CustomerPhone = hasCanceled ? "" : receiptVO.CustomerPhone;
            this.IsCustomerPhone = true;

            // The cast gives both branches the type DateTime?, so null and CreateDate can meet in
            // one conditional.
            this.ValidFrom = hasCanceled ? null : (DateTime?)receiptVO.CreateDate;
            this.IsValidFrom = true;
        }
    }
}
