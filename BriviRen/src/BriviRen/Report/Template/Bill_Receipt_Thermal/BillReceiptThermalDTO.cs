/*
 * Plain data holders for two printouts, a thermal bill receipt and a loyalty-points redemption
 * slip. Receipt lines are `BillReceiptThermalItem` objects that keep every value as a string,
 * collected in `BillReceiptThermalList`. A `CRMRedeemDTO` owns a list of `RedeemVoucherDTO`
 * entries and turns itself into slip text through `ToString`. No arithmetic or validation happens
 * here, so callers supply already formatted values.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Report.Template.Bill_Receipt_Thermal
{
    /// <summary>
    /// One receipt line. Every column is a string, so `AMOUNT` is whatever the caller passes and is
    /// never computed from `QTY`, `PRICE` or `DISCOUNT`.
    /// </summary>
    public class BillReceiptThermalItem 
    {
        /// <summary>
        /// These backing fields start as empty strings, but the constructor overwrites all seven of
        /// them, so a null argument leaves null rather than "".
        /// </summary>
        private string No = "";
        private string Sku = "";
        private string Qty = "";
        private string Discount = "";
        private string Description = "";
        private string Price = "";
        private string Amount = "";
        public BillReceiptThermalItem(string _No, string _sku, string _Qty, string _Discount , string _Description, string _Price, string _Amount)
        {
            this.NO = _No;
            this.SKU = _sku;
            this.QTY = _Qty;
            this.DISCOUNT = _Discount;
            this.DESCRIPTION = _Description;
            this.PRICE = _Price;
            this.AMOUNT = _Amount;
        }
        public string NO
        {
            get
            {
                return No;
            }
            set
            {
                No = value;
            }
        }
        public string SKU
        {
            get
            {
                return Sku;
            }
            set
            {
                Sku = value;
            }
        }
        public string QTY
        {
            get
            {
                return Qty;
            }
            set
            {
                Qty = value;
            }
        }
        public string DISCOUNT
        {
            get
            {
                return Discount;
            }
            set
            {
                Discount = value;
            }
        }
        public string DESCRIPTION
        {
            get
            {
                return Description;
            }
            set
            {
                Description = value;
            }
        }
        public string PRICE
        {
            get
            {
                return Price;
            }
            set
            {
                Price = value;
            }
        }
        public string AMOUNT
        {
            get
            {
                return Amount;
            }
            set
            {
                Amount = value;
            }
        }
        /// <summary>
        /// `Upc` has no initializer and the constructor does not set it, so it stays null until
        /// assigned.
        /// </summary>
        public string Upc { get; set; }
    }

    /// <summary>
    /// Adds no members of its own and only gives a name to a list of receipt lines.
    /// </summary>
    public class BillReceiptThermalList : List<BillReceiptThermalItem>
    {
        public BillReceiptThermalList()
        {
        }
        
    }

    /// <summary>
    /// One points redemption: the customer, the points spent, the date and the vouchers issued.
    /// `ToString` renders these as the printable slip text.
    /// </summary>
    public class CRMRedeemDTO
    {
        private string _customerName;
        private decimal? _redeemPoints;
        private List<RedeemVoucherDTO> _voucherList;
        private DateTime _redeemDate;
        /// <summary>
        /// The list is created up front so that `ToString` can read `Count` on a fresh instance.
        /// The setter accepts any value, so a list must be present whenever `ToString` runs.
        /// </summary>
        public CRMRedeemDTO()
        {
            _voucherList = new List<RedeemVoucherDTO>();
        }

        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        public decimal? RedeemPoints
        {
            get { return _redeemPoints; }
            set { _redeemPoints = value; }
        }

        public List<RedeemVoucherDTO> VoucherList
        {
            get { return _voucherList; }
            set { _voucherList = value; }
        }

        public DateTime RedeemDate
        {
            get { return _redeemDate; }
            set { _redeemDate = value; }
        }

        /// <summary>
        /// Returns an empty string when there are no vouchers. Otherwise it writes four labelled
        /// header lines, a column heading, one line per voucher and two blank fields. Lines are
        /// joined with `Environment.NewLine` and there is no trailing newline after the last one.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (VoucherList.Count > 0)
            {
                sb.Append("Thông tin KH: ").Append(CustomerName);
                sb.Append(Environment.NewLine);
                // A null `RedeemPoints` appends nothing, which leaves the label followed by
                // nothing.
                sb.Append("Số điểm đổi: ").Append(RedeemPoints);
                sb.Append(Environment.NewLine);
                sb.Append("SL vouchers: ").Append(VoucherList.Count);
                sb.Append(Environment.NewLine);
                // The day comes first, then the month, then the four-digit year. The "/" in the
                // format is replaced by the current culture's date separator.
                sb.Append("Ngày đổi điểm: ").Append( RedeemDate.ToString("dd/MM/yyyy"));
                sb.Append(Environment.NewLine);
                sb.Append("Mã Voucher : Ngày hết hạn ");
                sb.Append(Environment.NewLine);
                foreach (RedeemVoucherDTO voucher in VoucherList)
                {
                    sb.Append(voucher.VoucherCode).Append(" : ");
                   
                    // `ValidTo` is appended as the stored string with no reformatting. When it is
                    // null, the line ends at "code : ".
                    if (voucher.ValidTo != null)
                    {
                        sb.Append(voucher.ValidTo);
                    }
                    sb.Append(Environment.NewLine);
                }
                // Two labelled lines of underscores close the slip as blank fields.
                sb.Append("Số điện thoại: ____________________________");
                sb.Append(Environment.NewLine);
                sb.Append("Số CMND: __________________________________");
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// One voucher on a redemption slip. Only the code is set by the constructor, and the other
    /// three fields stay null until assigned. `ToString` above reads only `VoucherCode` and
    /// `ValidTo`.
    /// </summary>
    public class RedeemVoucherDTO
    {
        private string _voucherCode;
        private string _validFrom;
        private string _validTo;
        private string _amount;
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public string VoucherCode
        {
            get { return _voucherCode; }
            set { _voucherCode = value; }
        }
        public string ValidFrom
        {
            get { return _validFrom; }
            set { _validFrom = value; }
        }
        public string ValidTo
        {
            get { return _validTo; }
            set { _validTo = value; }
        }
        public RedeemVoucherDTO(string voucherCode)
        {
            VoucherCode = voucherCode;
        }
    }
}
