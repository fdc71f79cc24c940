using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    /// <summary>
    /// One bill line of the cash balance report. The fields carry no JsonProperty attributes, so
    /// the JSON keys are the field names exactly as written.
    /// </summary>
    public class CashBalanceReportDTO
    {
        public DateTime date;

        /// <summary>
        /// Kept as a string, separate from date; the two are not combined here.
        /// </summary>
        public string time;

        public string counterName;

        public string billNo;

        public decimal grossSales;

        public decimal promotionDiscount;

        public decimal voucherAmt;

        public decimal cashAmt;

        public string staffName;

        public string note;

    }

    /// <summary>
    /// Also declares RecordList under "itemsList", alongside whatever list the base class carries.
    /// </summary>
    public class CashBalanceReportSheetDTO : DRBaseListDTO<CashBalanceReportDTO> {

        /// <summary>
        /// danh sách item
        /// </summary>
        [JsonProperty("itemsList")]
        public List<CashBalanceReportDTO> RecordList;
    }

    public class CashReportSheetDTO : DRBaseListDTO<CashReportDTO> { }

    /// <summary>
    /// One cash summary row per day and store. The keys are the field names exactly as written.
    /// </summary>
    public class CashReportDTO
    {
        /// <summary>
        /// ngày tháng
        /// </summary>
        public string dayMonth;
        /// <summary>
        /// tên cửa hàng
        /// </summary>
        public string storeName;
        /// <summary>
        /// tổng
        /// </summary>
        public decimal total;

        /// <summary>
        /// tên khuyến mãi vichy
        /// </summary>
        public string vichyKM;

        /// <summary>
        /// bán voucher
        /// </summary>
        public decimal voucherSale;

        /// <summary>
        /// liệu trình voucher
        /// </summary>
        public decimal voucherService;

        /// <summary>
        /// tiền nhận theo thẻ
        /// </summary>
        public decimal getByCard;

        /// <summary>
        /// tiền nhận mặt
        /// </summary>
        public decimal getByCash;

        /// <summary>
        /// tiền trả ra
        /// </summary>
        public decimal payOut;

        /// <summary>
        /// số tiền còn lại
        /// </summary>
        public decimal remaining;

        public string note;
    }

    /// <summary>
    /// Monthly clock-in report. The property names are serialized in camelCase as written.
    /// </summary>
    public class ClockInOutReportDTO : DRBaseDTO
    {
        public List<StaffWorkingDTO> staffWorkingVOs { get; set; }
        public int month { get; set; }
    }
}
