/*
 * Holds display labels for voucher fields, such as serial number, customer details, redemption
 * details, validity dates and status, as instance string fields that are read through a
 * VoucherConstant object.
 */
using System;

namespace MivoLix.Views.Master_Data.Voucher
{
    public class VoucherConstant
    {
        public string SerialNo = "Serial No";
        public string VoucherName = "Voucher Name";
        public string VoucherType = "Voucher Type";
        public string Value = "Value";
        public string ValidFrom = "Valid From";
        public string ValidTo = "Valid To";
        public string CounterCode = "Counter Code";
        public string CustomerCode = "Customer Code";
        public string CustomerName = "Customer Name";
        public string CustomerTelephone = "Customer Telephone";
        /// <summary>
        /// The Redeem labels parallel the three Customer labels above, one each for code, name and
        /// telephone.
        /// </summary>
        public string RedeemCustomerCode = "Redeem Customer Code";
        public string RedeemCustomerName = "Redeem Customer Name";
        public string RedeemCustomerTelephone = "Redeem Customer Telephone";
        public string Status = "Status";
        public string ExpiredDuration = "Expired Duration";
        public string Service = "Service";
        public string EffectedDay = "Effected Day";

    }
}
