/*
 * Holds shared lookup values for the point-of-sale screens. These are a lazily built list that
 * pairs idle-time thresholds with green, orange and red brushes, and string keys for receipt,
 * payment, bill-detail, reception-report and voucher-redeem fields. It also holds log-zip settings
 * and the labels and status values for the customer calling survey. Apart from the color list and
 * the two static dictionaries, every member is a compile-time constant. Assemblies compiled
 * against it embed those values and must be rebuilt when one changes.
 */
using System.Collections.Generic;

namespace BriviRen.Framework 
{
    /// <summary>
    /// Pairs an idle-time threshold with a brush. Both fields are public and writable, so any
    /// holder of the shared list can change an entry for every other caller.
    /// </summary>
    public class ColorForIdleTime
    {
        public long idleTime;
        public System.Windows.Media.SolidColorBrush color;
        public ColorForIdleTime(long pidletime, System.Windows.Media.SolidColorBrush pcolor)
        {
            idleTime = pidletime;
            color = pcolor;
        }
    }

    public class ColorLevel
    {
        /// <summary>
        /// Null until the first Getinstance call builds it. The same list object is then handed to
        /// every later caller.
        /// </summary>
        static List<ColorForIdleTime> listColor;
        /// <summary>
        /// Private so the class is reached only through its static method.
        /// </summary>
        private ColorLevel()
        {

        }
        /// <summary>
        /// Get list color for CalllingSurvey
        /// </summary>
        public static List<ColorForIdleTime> Getinstance()
        {
            // The list is built only on the first call. Entries are added in ascending threshold
            // order: 0 green, 5 orange, 10 red. A caller walking the list therefore sees the
            // thresholds increase.
            if (listColor == null)
            {
                ColorForIdleTime cColor = new ColorForIdleTime(0, System.Windows.Media.Brushes.Green);
                ColorForIdleTime cOrange = new ColorForIdleTime(5, System.Windows.Media.Brushes.Orange);
                ColorForIdleTime cRed = new ColorForIdleTime(10,System.Windows.Media.Brushes.Red );

                listColor = new List<ColorForIdleTime>();
                listColor.Add(cColor);
                listColor.Add(cOrange);
                listColor.Add(cRed);
            }
            // Returns the shared list itself, not a copy, so adding, removing or editing entries
            // changes what every later caller sees.
            return listColor;
        }
    }

    /// <summary>
    /// Key names for receipt data, grouped by the bill, payment, bill-detail, reception-report and
    /// voucher-redeem sections marked below. Most values equal their own member name.
    /// </summary>
    public class BillReceiptConstant
    {

        //Sale_Bill
        public const string UsedVoucher = "UsedVoucher";
        public const string Receipt = "Receipt";
        public const string EarningPoints = "EarningPoints";
        public const string UsedPoints = "UsedPoints";
        public const string LoyaltyFlag = "LoyaltyFlag";

        public const string ReceiptNumber = "ReceiptNumber";
        public const string SalesmanCode = "SalesmanCode";
        public const string SalesmanName = "SalesmanName";
        public const string CustomerCode = "CustomerCode";
        public const string CustomerName = "CustomerName";
        public const string CustomerPhone = "CustomerPhone";
        public const string Station = "Station";
        public const string CreatedDate = "CreatedDate";
        public const string NumOfItem = "NumOfItem";

        public const string StoreAddress = "StoreAddress";
        public const string StorePhone = "StorePhone";
        public const string StoreCode = "StoreCode";
        public const string CashierCode = "CashierCode";
        public const string CashierName = "CashierName";
        public const string Note = "Note";
        public const string Total = "Total";
        public const string Discount = "Discount";
        public const string SubTotal = "SubTotal";
        public const string SalesmanCodeName = "SalesmanCodeName";
        public const string CashierCodeName = "CashierCodeName";
        public const string CustomerCodeName = "CustomerCodeName";

        //Sale_Bill_Payment
        public const string Payment = "Payment";
        public const string Amount = "Amount";
        public const string PaymentName = "PaymentName";
        public const string PaymentNameDetail = "PaymentNameDetail";

        

        //Sale_Bill_Detail
        public const string ReceiptDetail = "ReceiptDetail";
        public const string Sequence = "Sequence";
        public const string Quantity = "Quantity";
        public const string SKU = "SKU";
        public const string UPC = "UPC";
        public const string FactoryCode = "FactoryCode";
        public const string ItemName = "ItemName";
        public const string Price = "Price";
        public const string OriginalPrice = "OriginalPrice";
        public const string BACodeName = "BACodeName";
        public const string IsNotPrintDiscount = "IsNotPrintDiscount";
        public const string DiscountName = "DiscountName";
        public const string DiscountAmount = "DiscountAmount";


        //Reception report
        public const string ReceptionReport = "ReceptionReport";
        public const string CardShortName = "CardShortName";


        /// <summary>
        /// These keys are in lower case and their values match the member names exactly, so a
        /// case-sensitive lookup needs that exact case.
        /// </summary>
        public const string name = "name";
        public const string shortname = "shortname";
        public const string PaymentDetailText = "PaymentDetailText";
        public const string id = "id";
        public const string detailtext = "detailtext";


        public const string StoreName = "StoreName";
        public const string RemainingPoints = "RemainingPoints";

        public const string PaymentDetail = "PaymentDetail";


        /// <summary>
        /// Unlike the keys above, these payment labels are display text. Each joins a Vietnamese
        /// label and its English one with a slash and ends in a colon.
        /// </summary>
        public const string Payment_Cash = "Tiền mặt / Cash:";
        public const string Payment_Credit = "Thẻ tín dụng / Credit:";
        public const string Payment_Card = "Thẻ NH / Card:";
        public const string Payment_GiftCard = "Thẻ Tiền / Gift Card:";
        public const string Payment_ServiceCard = "Thẻ DV / Service Card:";
        public const string Payment_Voucher = "PQT / Voucher:";

        //Voucher redeem
        public const string RedeemVoucher = "RedeemVoucher";
        public const string VoucherCode = "VoucherCode";
        public const string ValidFrom = "ValidFrom";
        public const string ValidTo = "ValidTo";
        public const string RedeemValue = "RedeemValue";
    }

    /// <summary>
    /// Names for the log folder and the zip archive built from it. SuffixZipFolder and ExtensionLog
    /// are fragments to be appended to other names.
    /// </summary>
    public class ConfigConstants
    {
        public const string LogFolder = "logs";
        public const string SuffixZipFolder = "_zip";
        public const string NameZipFileLogFolder = "DatabaseAndLog.zip";
        public const string UserAdmin = "admin";
        public const string PassWordZipFile = "ZIP_PASSWORD_PLACEHOLDER";
        public const string ExtensionLog = ".zip";
    }




    /// <summary>
    /// Keys and labels for the customer calling survey. level_0 to level_2 are display texts for
    /// three time ranges, and the column-name constants are Vietnamese headers used as written.
    /// </summary>
    public class CustomerCallingConstant
    {
        public const string level_0 = "7 Days";
        public const string level_1 = "1 Month";
        public const string level_2 = "3 Months";
        public const string Header_Template = "Header_Template";
        /// <summary>
        /// Starts empty. Being public and static, it is one dictionary shared by the whole process,
        /// and adding a key that is already present throws.
        /// </summary>
        public static Dictionary<string, string> dicProcessDayLevel = new Dictionary<string, string>();
        public const string Response_Symbol = "X";

        public const string SURVEY_PROCESS_TYPE = "PROCESS_TYPE";
        public const string SURVEY_GROUP = "SURVEY_GROUP";
        /// <summary>
        /// Also starts empty and is shared process-wide, keyed by an integer status.
        /// </summary>
        public static Dictionary<int, string> dicStatus = new Dictionary<int, string>();
        public const string MA_KHACH_HANG = "Mã Khách Hàng";
        public const string TEN_KHACH_HANG = "Tên Khách Hàng";
        public const string CAP_DO_KHACH_HANG_CRM = "Cấp Độ KH Thân Thiết";
        public const string SO_DT = "Số ĐT";
        public const string EMAIL = "Email";
        public const string ADDRESS = "Địa Chỉ";
        public const string NGAY_MUA_DAU_TIEN = "Ngày Mua (Lần Đầu)";
        public const string QUY_TRINH = "Quy Trình";
        public const string SAN_PHAM_DA_MUA = "Sản Phẩm Đã Mua";
        public const string BAResponsible = "NVTV Phụ Trách";
        public const int NUM_CHARACTER_ON_FIRST_BUYING_DATE = 55;
        public const int COLUMN_WIDTH_SAN_PHAM_DA_MUA = 150;

        /// <summary>
        /// The codes open and closed pair, in the same order, with the two display values that
        /// follow.
        /// </summary>
        public const string CALLING_STATUS_OPEN = "open";
        public const string CALLING_STATUS_CLOSED = "closed";
        public const string CALLING_STATUS_OPEN_VALUE = "Chưa Khảo Sát";
        public const string CALLING_STATUS_CLOSED_VALUE = "Đã Khảo Sát";
    }
}
