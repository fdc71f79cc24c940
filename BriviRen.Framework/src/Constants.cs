/*
 * Defines the codes, status numbers, classifier keys, display texts and format patterns shared
 * across the framework, grouped in regions by area such as vouchers, sale receipts, requests,
 * promotions, transfers and imports. Many numeric groups reuse the same small integers, counted
 * from 0, with a different meaning in each group, so a stored value only makes sense together with
 * the field it came from. The only property, MAX_RECORD, reads DivisionConfig.xml from the working
 * directory on first use and keeps the number in _maxRecord for later reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BriviRen.Framework
{
    /// <summary>
    /// Members declared const are copied into each calling assembly when that assembly is built, so
    /// changing one needs those assemblies rebuilt. Members declared static without const are
    /// ordinary fields read at run time, and any code can reassign them for the whole process.
    /// </summary>
    public static class Constants
    {
        public const string SlashChar = "/";
        /// <summary>
        /// The space sits on the outer side of each word, so joining a name and a word gives
        /// exactly one space: "Main" + Inventory_Suffixes gives "Main Inventory".
        /// </summary>
        public const string Inventory_Suffixes = " Inventory";
        public const string Inventory_Prefixes = "Inventory ";

        /// <summary>
        /// Inventory type codes run 0 to 3 with no gaps.
        /// </summary>
        public const int INVENTORY_TYPE_LOGICAL = 0;
        public const int INVENTORY_TYPE_COUNTER = 1;
        public const int INVENTORY_TYPE_OPTIONAL = 2;
        public const int INVENTORY_TYPE_SERVICE = 3;

        #region SaleOrder

        public const string S = "Sale";
        public const string O = "Order";

        /// <summary>
        /// Coupon states (COUPON_NOT_YET to COUPON_CLOSE) and coupon kinds (COUPON_VOUCHER to
        /// COUPON_SERVICE) both use 0 to 2, so a 0 means a not-yet-open coupon or a voucher
        /// depending on which field holds it.
        /// </summary>
        public const int COUPON_NOT_YET = 0;
        public const int COUPON_OPEN = 1;
        public const int COUPON_CLOSE = 2;

        public const int COUPON_VOUCHER = 0;
        public const int COUPON_GIFT = 1;
        public const int COUPON_SERVICE = 2;

        /// <summary>
        /// Each display name here has a numeric counterpart below with the matching name, from
        /// VOUCHER_AMOUNT_NAME with VOUCHER_AMOUNT (0) through VOUCHER_SERVICE_CARD_NAME with
        /// VOUCHER_SERVICE_CARD (5). Adding a voucher type means adding both.
        /// </summary>
        public const string VOUCHER_AMOUNT_NAME = "Money";
        public const string VOUCHER_PERCENT_NAME = "Discount Percent";
        public const string VOUCHER_SERVICE_DURATION_NAME = "Service Minutes";
        public const string VOUCHER_SERVICE_AMOUNT_NAME = "Service Money";
        public const string VOUCHER_SPECIAL_NAME = "Special";
        public const string VOUCHER_SERVICE_CARD_NAME = "Service Card";

        public const int VOUCHER_AMOUNT = 0;
        public const int VOUCHER_PERCENT = 1;
        public const int VOUCHER_SERVICE_DURATION = 2;
        public const int VOUCHER_SERVICE_AMOUNT = 3;
        public const int VOUCHER_SPECIAL = 4;
        public const int VOUCHER_SERVICE_CARD = 5;

        public const string VOUCHER_SPECIAL_KEY = "SPECIAL";

        /// <summary>
        /// Names exist here for statuses 0 to 2 only; the waiting, approved and rejected statuses
        /// (3 to 5) below have numbers but no name constant.
        /// </summary>
        public const string VOUCHER_STATUS_ISSUED_NAME = "Issued";
        public const string VOUCHER_STATUS_OPEN_NAME = "Open";
        public const string VOUCHER_STATUS_REDEEM_NAME = "Redeem";

        /// <summary>
        /// Statuses 3, 4 and 5 (waiting, approved, rejected) carry the same numbers as the matching
        /// promotion and request statuses further down.
        /// </summary>
        public const int VOUCHER_STATUS_ISSUED = 0;
        public const int VOUCHER_STATUS_OPEN = 1;
        public const int VOUCHER_STATUS_REDEEM = 2;
        public const int VOUCHER_STATUS_WAITING = 3;
        public const int VOUCHER_STATUS_APPROVED = 4;
        public const int VOUCHER_STATUS_REJECTED = 5;

        public const int VOUCHER_GIFT_GENERATED_LENGTH = 8;

        #endregion SaleOrder

        #region Format Date, Datetime, Time, Decimal

        /// <summary>
        /// In .NET custom date formats "/" is the culture's date separator, so these patterns print
        /// slashes only under a culture whose separator is "/", such as
        /// CultureInfo.InvariantCulture. Day comes before month in all three.
        /// </summary>
        public const string DATE_FULL_PATTERN = "dd/MM/yyyy";
        public const string DATE_FULL_TIME = "dd/MM/yyyy HH:mm:ss";
        public const string DATE_SHORT_PATTERN = "dd/MM";

        public const string DATE_SHORT_DAY_MONTH = "d-mmm";
        /// <summary>
        /// "hh" is the 12-hour clock, so 14:05 prints "02:05 PM" here, and 14:05:00 prints
        /// "02:05:00" with TIME_FORMAT_PATTERN_2, which prints no AM/PM marker.
        /// </summary>
        public const string TIME_FORMAT_PATTERN = "hh:mm tt";
        public const string TIME_FORMAT_PATTERN_2 = "hh:mm:ss";

        /// <summary>
        /// Three sections, positive;negative;zero: 1234.5 prints "1,234.50", -1234.5 prints
        /// "-1,234.50" and 0 prints "-". Group and decimal marks follow the formatting culture.
        /// </summary>
        public const string DECIMAL_PATTERN = "#,##0.00;-#,##0.00;-";
        /// <summary>
        /// A single section with three decimals, so zero prints "0.000" rather than a dash, and 2.5
        /// prints "2.500".
        /// </summary>
        public const string DECIMAL_SERVICE_PATTERN = "#,##0.000";
        /// <summary>
        /// Same three-section shape as DECIMAL_PATTERN without decimals: 1234.6 rounds to "1,235",
        /// and 0 prints "-".
        /// </summary>
        public const string DECIMAL_PATTERN_SHORT = "#,##0;-#,##0;-";
        /// <summary>
        /// The % specifier multiplies by 100 before formatting: 0.256 prints "26%" here, "25.60%"
        /// with PERCENTAGE_FORMAT_TARGET_ACHIEVED and "25.6%" with PERCENTAGE_FORMAT_TARGET.
        /// </summary>
        public const string PERCENTAGE_FORMAT = "0%";
        public const string PERCENTAGE_FORMAT_TARGET_ACHIEVED = "0.00%";
        public const string PERCENTAGE_FORMAT_TARGET = "0.0%";
        /// <summary>
        /// The quoted text is a literal placed after the grouped whole number: 1500000 prints
        /// "1,500,000 VND".
        /// </summary>
        public const string NUMBER_FORMAT = "#,##0 \"VND\"";

        #endregion Format Date, Datetime, Time, Decimal

        public const int NEXT_YEAR = 1;

        /// <summary>
        /// Item kind codes are declared out of numeric order: ITEM_VOUCHER_MONEY is 4 and
        /// ITEM_SERVICE_CARD is 5.
        /// </summary>
        public const int ITEM_NORMAL = 0;
        public const int ITEM_SERVICE = 1;
        public const int ITEM_GIFT = 2;
        public const int ITEM_SPECIAL = 3;
        public const int ITEM_SERVICE_CARD = 5;
        public const int ITEM_VOUCHER_MONEY = 4;

        /// <summary>
        /// Starts as null and has to be assigned at run time, so a reader must allow for null until
        /// then.
        /// </summary>
        public static Dictionary<string, string> dictionaryItemType = null;

        /// <summary>
        /// Single-letter codes here overlap with other groups: "S" is also SERVICE_S and
        /// REGION_SOUTH. Compare against the constant from the intended group.
        /// </summary>
        public const string SUFIX_INVENTORY_FG = "FG";
        public const string SUFIX_INVENTORY_TEST = "T";
        public const string SUFIX_INVENTORY_SAMPLE = "SPL";
        public const string SUFIX_INVENTORY_PROMOTION = "P";
        public const string SUFIX_INVENTORY_GIFT = "G";
        public const string SUFIX_INVENTORY_SERVICE = "S";
        public const string SUFIX_INVENTORY_MERCHANDISE = "M";
        public const string SUFIX_INVENTORY_RETURN = "R";
        public const string SUFIX_INVENTORY_OTHER = "O";

        public const string MATERIAL_TYPE_SAMPLE = "YSM2";
        public const string MATERIAL_TYPE_TEST_1 = "YPL1";
        public const string MATERIAL_TYPE_TEST_2 = "YPL2";

        public const string BUTTON_PAY_SERVICE_CARD = "Service Card";

        public const string PROMOTION_INFO = "PromotionInfoDialog";

        public const string SUFFIXES_REPORT_URL = "-report";
        public const int DEFAULT_YEAR = 1900;
        public const string SEMICOLON = ";";
        /// <summary>
        /// Char forms of SEMICOLON and COMMA, for APIs such as string.Split that take char
        /// separators.
        /// </summary>
        public const char C_SEMICOLON = ';';
        public const string COMMA = ",";
        public const char C_COMMA = ',';

        public const string LINK = "-";
        public const string SPACE = " ";

        // public key to retrieve from system classifier 

        public const string EWALLET_TRANSACTION_TYPE = "E_TRANSACTION_TYPE";

        public const string EARNING_POINT_TRANSACTION_TYPE = "EARNING_POINT_TYPE";

        public const string CUSTOMER_GROUP = "CUSTOMER_GROUP";

        public const string SOURCE_ORIGIN = "SOURCE_ORIGIN";

        #region customer 

        /// <summary>
        /// The group codes pair with the display names below: LOCAL with CUSTOMER_GROUP_NAME_LOCAL,
        /// and ANONYM with CUSTOMER_GROUP_NAME_ANONYM.
        /// </summary>
        public const string CUSTOMER_GROUP_LOCAL = "LOCAL";

        public const string CUSTOMER_GROUP_ANONYM = "ANONYM";

        public const string CUSTOMER_GROUP_NAME_LOCAL = "LOCAL CUSTOMERS";

        public const string CUSTOMER_GROUP_NAME_ANONYM = "ANONYMOUS CUSTOMERS";

        #region customer type

        /// <summary>
        /// Customer type codes run 0 to 4; OLD_ONETIME takes 4, after WHOLE_SALE, rather than a
        /// number next to ONETIME.
        /// </summary>
        public const int CUSTOMER_TYPE_NORMAL = 0;

        /// <summary>
        /// CUSTOMER_TYPE
        /// </summary>
        public const int CUSTOMER_TYPE_ONETIME = 1;

        public const int CUSTOMER_TYPE_FOREIGNER = 2;

        public const int CUSTOMER_TYPE_WHOLE_SALE = 3;

        public const int CUSTOMER_TYPE_OLD_ONETIME = 4;

        /// <summary>
        /// Each short key pairs by name with a customer type above and a display value below, for
        /// example ONE_TIME_KEY with CUSTOMER_TYPE_ONETIME and ONE_TIME_CUS_VALUE. OLD_ONE_TIME_KEY
        /// begins with ONE_TIME_KEY, so a prefix match has to try the longer key first.
        /// </summary>
        public const string ONE_TIME_KEY = "KVL";
        public const string OLD_ONE_TIME_KEY = "KVLC";
        public const string WHOLES_SALE_KEY = "KHS";
        public const string FOREIGN_KEY = "KNN";

        public const string ONE_TIME_CUS_VALUE = "Khách Vãng Lai";
        public const string OLD_ONE_TIME_CUS_VALUE = "Khách Vãng Lai Cũ";
        public const string WHOLE_SALE_CUS_VALUE = "Khách Hàng Sỉ";
        public const string FOREIGNER_CUS_VALUE = "Khách Nước Ngoài";

        #endregion customer type

        public const string ADMIN = "admin";

        public const string DEFAULT_COUNTRY = "Vietnam";

        public const string DEFAULT_COUNTRY_CODE = "C221";

        public const string CUSTOMER_SEX = "CUSTOMER_SEX";

        /// <summary>
        /// Stored as the string "1", so it compares with string codes, not with the int customer
        /// type values.
        /// </summary>
        public const string SEX_FEMAL = "1";

        public const string CUS_CHECK_DUPLICATE = "CUS_CHECK_DUPLICATE";

        #endregion customer

        public const string STRING_SPLIT_CODE_NAME = " - ";

        public const string STRING_SPLIT_STAFF = ", ";

        /// <summary>
        /// Equals the length of STRING_SPLIT_STAFF, since ", " is 2 characters; the two must change
        /// together.
        /// </summary>
        public const int LENGTH_STRING_SPLIT_STAFF = 2;

        public const string STRING_SPACE = " ";

        public const string TYPE_DISCOUNT = "DISCOUNT_TYPE";

        #region SaleReceipt

        /// <summary>
        /// Sale receipt codes come in four groups (status, type, detail type, action), each counted
        /// from 0. SR_STATUS_RETURN_BILL and SR_ACTION_RETURN_BILL are both 2 but belong to
        /// different fields.
        /// </summary>
        public const int SR_STATUS_SALE = 0;
        public const string SR_STATUS_SALE_NAME = "Bán hàng";

        public const int SR_STATUS_HOLD = 1;

        public const int SR_STATUS_RETURN_BILL = 2;

        public const int SR_TYPE_PRODUCT = 0;

        public const int SR_TYPE_GIFT_SERVICE_CARD = 1;

        public const int SR_DETAIL_TYPE_SALE = 0;

        public const int SR_DETAIL_TYPE_RETURN = 1;

        public const int SR_ACTION_NORMAL = 0;

        public const int SR_ACTION_UN_HOLD = 1;

        public const int SR_ACTION_RETURN_BILL = 2;

        public const int SR_ACTION_RETURN_N_CLONE_BILL = 3;

        #endregion SaleReceipt

        #region Pricing

        /// <summary>
        /// DISCOUNT_TYPE_PERCENT is 0 and DISCOUNT_TYPE_AMOUNT is 1. VOUCHER_PERCENT and
        /// VOUCHER_AMOUNT above use the opposite numbers, so one set cannot stand in for the other.
        /// </summary>
        public const int DISCOUNT_TYPE_PERCENT = 0;

        public const int DISCOUNT_TYPE_AMOUNT = 1;

        #endregion Pricing

        /// <summary>
        /// Day and month only, in DATE_SHORT_PATTERN form. This day exists only in leap years, so
        /// turning it into a full date needs a leap year.
        /// </summary>
        public const string DEFAULT_DATE = "29/02";

        #region REQUEST STATUS

        /// <summary>
        /// Request statuses are declared out of numeric order; in full they are OPEN 0, CONFIRMED
        /// 1, CLOSED 2, WAITING_APPROVAL 3, APPROVED 4 and REJECTED 5.
        /// </summary>
        public const int R_REQUEST_STATUS_OPEN = 0;

        public const int R_REQUEST_STATUS_WAITING_APPROVAL = 3;

        public const int R_REQUEST_STATUS_APPROVED = 4;

        public const int R_REQUEST_STATUS_REJECTED = 5;

        public const int R_REQUEST_STATUS_CONFIRMED = 1;

        public const int R_REQUEST_STATUS_CLOSED = 2;

        #endregion REQUEST STATUS

        #region CLASSIFIER

        public const string PRODUCT_CLASS = "PRODUCT_CLASS";

        #endregion CLASSIFIER

        public const int RESPONSE_TYPE_SINGE = 0;

        public const int RESPONSE_TYPE_MULTIPLE = 1;

        #region import excel

        public const string IMPORT_FORMAT = "FORMAT";

        public const string IMPORT_REQUIRE = "REQUIRE";

        public const string IMPORT_DYNAMIC = "DYNAMIC";

        public const string IMPORT_VALIDATE_FORMAT = "INVALID_FORMAT";

        public const string IMPORT_VALIDATE_SECTION_FORMAT = "INVALID_SECTION_FORMAT";

        public const string IMPORT_VALIDATE_REQUIRE = "INVALID_REQUIRE";

        public const string IMPORT_VALIDATE_INVALID_NUMERIC = "INVALID_TYPE_NUMERIC";

        public const string IMPORT_VALIDATE_INVALID_DATETIME = "INVALID_TYPE_DATETIME";

        public const string IMPORT_VALIDATE_TYPE_NUMERIC = "NUMERIC";

        public const string IMPORT_VALIDATE_TYPE_DATETIME = "DATETIME";

        public const string IMPORT_VALIDATE_FROM_TO = "INVALID_FROM_TO";

        /// <summary>
        /// Numeric codes for the import checks, 0 to 2. IMPORT_VALIDATE_TYPE_NUMERIC and
        /// IMPORT_VALIDATE_TYPE_DATETIME above are the string names that go with codes 1 and 2.
        /// </summary>
        public const int IMPORT_FORMAT_TYPE_REQUIRE = 0;

        public const int IMPORT_FORMAT_TYPE_NUMERIC = 1;

        public const int IMPORT_FORMAT_TYPE_DATETIME = 2;

        #endregion import excel

        public const string POS_TAG = "POS_TAG";

        public const string READD_POS_TAG = "READD_POS_TAG";

        public const string CONSENT_STATUS = "CONSENT_FORM_STATUS";
        public static string DEFAULT_CUSTOMER_DIGIT = "*";
        public static string CONSENT_AT_PAPER = "2";

        public const int DivConstant = 1000;
        /// <summary>
        /// Excel-style number formats with four sections (positive;negative;zero;text). Negatives
        /// appear in parentheses and zero as " - ", while _( and _) pad by the width of a
        /// parenthesis so positive and negative figures line up. DECIMAL_ACCOUNTANT_FORMAT keeps
        /// four decimals.
        /// </summary>
        public const string ACCOUNTANT_FORMAT = "_(* #,##0_);_(* (#,##0);_(* \" - \"_);_(@_)";
        public const string DECIMAL_ACCOUNTANT_FORMAT = "_(* #,##0.0000_);_(* (#,##0.0000);_(* \" - \"_);_(@_)";

        public static int VOUCHER_AUTO_GENERATE_AUTOTEXT_LENGHT = 2;
        public static int VOUCHER_SOURCE_AUTO_GENERATED = 1;
        public static int VOUCHER_SOURCE_NORMAL = 0;
        public static int PROMOTION_TYPE_CRM = 1;


        /// <summary>
        /// In .NET a comma right at the end of the number part divides the value by 1,000. So
        /// 1234567 prints "1235", and 400 prints an empty string because # shows no digit for zero.
        /// </summary>
        public const string MILION_ROUND_FORMAT = "#,";
        public const string PAYMENT_TYPE_IN = "IN";

        public const double SPREAD_SHEET_COLUNM_WIDTH = 400.0;

        public const int CONFIRM_SR_ACTION_ITEM = 1;
        public const int CONFIRM_SR_ACTION_GIFT = 2;
        public const int CONFIRM_SR_ACTION_RETURN = 3;

        #region Earning Point Transaction Type

        public const int EP_TYPE_SALE = 0;
        public const int EP_TYPE_MANUAL = 1;
        public const int EP_TYPE_AUTO = 2;
        public const int EP_TYPE_REDEEM = 3;

        #endregion Earning Point Transaction Type

        /// <summary>
        /// A fixed export limit, separate from MAX_RECORD, which comes from the configuration file.
        /// </summary>
        public const int MAX_RECORD_EXPORT = 1000;

        #region transactions type

        /// <summary>
        /// Same numbering as the TRANSACTION_TYPE_ string codes further down, "0" for adjust
        /// through "3" for goods receiving. TRANSFER_TYPE_ADJUST_STOCK and
        /// TRANSFER_TYPE_TRANSFER_STOCK also use 0 and 1.
        /// </summary>
        public const int TRANS_TYPE_ADJUST_STOCK = 0;
        public const int TRANS_TYPE_TRANSFER_STOCK = 1;
        public const int TRANS_TYPE_SALE_RECEIPT = 2;
        public const int TRANS_TYPE_GOOD_RECEIPT = 3;

        #endregion transactions type

        public const int VALID_MIN_DATE = 1800;
        /// <summary>
        /// Typed double and negative, the form DateTime.AddDays takes; passing it moves a date 364
        /// days back.
        /// </summary>
        public const double ROLL_BACK_DURATION = -364;
        public const string NUMBER_PERCENT = "0%";
        /// <summary>
        /// Declared static readonly instead of const, so it is set when the type is initialised and
        /// read at run time rather than copied into callers.
        /// </summary>
        public static readonly decimal AMOUNT_REMAINNING_RANGE = 100m;
        public const string MEMBERSHIP_HISTORY_CREATE_BY = "System";
        /// <summary>
        /// A comma-separated list: splitting on C_COMMA gives "VIP" and "SVIP", while
        /// MEMBERSHIP_LEVEL_PRINT holds the single level "VIP".
        /// </summary>
        public const string MEMBERSHIP_LEVEL_ALERT = "VIP,SVIP";
        public const string MEMBERSHIP_LEVEL_PRINT = "VIP";

        public const string ITEM_STATUS = "ITEM_STATUS";

        /// <summary>
        /// Reads the limit lazily. The first read loads DivisionConfig.xml from the current working
        /// directory and parses the MaxRecord element under the DivisionConfig root, and later
        /// reads return the cached number. A missing file makes XmlDocument.Load throw, and a
        /// missing element makes the InnerText access throw a NullReferenceException.
        /// </summary>
        public static int MAX_RECORD
        {
            get
            {
                // 0 doubles as "not loaded yet". A file value of 0, or text that int.TryParse
                // rejects (which sets the out value to 0), leaves the cache at 0, so the file is
                // read again on the next access.
                if (_maxRecord == 0)
                {
                    // The path joins the process working directory, not the executable's folder,
                    // with a backslash separator, so it follows whatever directory the process was
                    // started in or changed to.
                    var path = string.Format("{0}\\{1}", Directory.GetCurrentDirectory(), "DivisionConfig.xml");
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    int.TryParse(doc.SelectSingleNode("DivisionConfig/MaxRecord").InnerText, out _maxRecord);
                }
                return _maxRecord;
            }
        }

        private static int _maxRecord = 0;

        /// <summary>
        /// Keys match STATUS_ACTIVE (1) and STATUS_DEACTIVE (0). The dictionary is one shared,
        /// modifiable static instance, so entries added or removed at run time affect every reader.
        /// </summary>
        public static Dictionary<int, string> DIC_STATUS = new Dictionary<int, string>() {
            {1, "Active"},
            {0, "Deactive"}
        };

        public static string _serverUser4Authorize = "admin";
        public static string _serverPass4Authorize = "<password>";

        public const string DISTRIBUTOR_IDS = "IDS";

        public const string DISTRIBUTOR_ELREDEX = "Elredex";

        public const string DISTRIBUTOR_ROBINS = "Robins";

        public const string DISTRIBUTOR_OBRORA = "Obrora";

        public const int MAX_LENGTH_CUSTOMER_ID = 20;
        public const int ITEM_TYPE_PRODUCT = 0;

        public const string KPI_PERCENTAGE_FORMAT = "0.0%";

        public const string STAFF_TITLE_GROUP_REVIEWER_PR_COUNTER = "staff_title_group_request_pr";
        public const string STAFF_TITLE_GROUP_REVIEWER_PR_HO = "staff_title_group_reviewer_pr_ho";
        public const string STAFF_TITLE_GROUP_REVIEWER_PP = "staff_title_group_reviewer_pp";
        public const string STAFF_TITLE_GROUP_APPROVER_PP = "staff_title_group_approver_pp";
        public const string STAFF_TITLE_GROUP_ACCOUNTABLE_FEEDBACK = "staff_title_group_accoubtable_feedback";
        public const string STAFF_TITLE_GROUP_ASSIGNE_FEEDBACK = "staff_title_group_assigne_feedback";
        public const string STAFF_TITLE_GROUP_IT = "staff_title_group_it";

        public const string STAFF_TITLE_GROUP_REQUEST_TRANSFER_APPROVER = "staff_title_group_request_transfer_approver";

        public static string CUSTOMER_FORCE_SAVE_KEY = "customer_force_save_flag";
        public static string CUSTOMER_FORCE_SAVE_KEY_1 = "1";

        public static string SR_STATUS = "SR_STATUS";

        public static string RETURN_TYPE = "RETURN_TYPE";

        public static string R_REQUEST_STATUS = "R_REQUEST_STATUS";

        public static string R_APPROVED_STATUS = "R_APPROVED_STATUS";

        public static string R_ORDER_STATUS = "R_ORDER_STATUS";

        /// <summary>
        /// Voucher check result codes run 1 to 10; no constant here uses 0.
        /// </summary>
        public const int VOUCHER_ERROR_INVALID = 1;

        public const int VOUCHER_ERROR_USED = 2;

        public const int VOUCHER_ERROR_EXPIRED = 3;

        public const int VOUCHER_ERROR_SER_CARD = 4;

        public const int VOUCHER_ERROR_AVAILABLE = 5;

        public const int VOUCHER_ERROR_IS_SER_CARD = 6;

        public const int VOUCHER_ERROR_IS_SPECIAL = 7;

        public const int VOUCHER_ERROR_REF_SKU = 8;

        public const int VOUCHER_ERROR_VIOLATE_MAX_LENGH = 9;

        public const int VOUCHER_ERROR_ISSUED = 10;

        public const string SCHEDULER_STOCK_CHECK_TIME = "scheduler_stock_check_time";

        public const string SCHEDULER_CUSTOMER_NOT_GET_BACK = "customer_scheduler_not_get_back";
        public const string PO_REQUEST_SERVICE_SCHEDULER = "po_request_service_scheduler";
        public const string PO_REQUEST_TESTER_SCHEDULER = "po_request_tester_scheduler";

        /// <summary>
        /// Int forms of the status codes; STATUS_ACTIVE_CODE and STATUS_DEACTIVE_CODE below hold
        /// the same numbers as strings.
        /// </summary>
        public const int STATUS_ACTIVE = 1;
        public const int STATUS_DEACTIVE = 0;

        public static string ANALYZER_REPORT = "ANALYZER_REPORT";

        public static bool POS_SHOW_DETAIL_ITEM = false;

        #region Loyalty Question

        public static string LOYALTY_YES = "Yes";

        public static string LOYALTY_NO = "No";

        #endregion Loyalty Question

        public const string STAFF_VIEW_SCREEN = "STAFF_VIEW_SCREEN";

        public static string STAFF_TITLE_BA = "BA";

        public static string STAFF_TITLE_CM = "CM";
        public static string STAFF_TITLE_DP = "DP";

        public static string STAFF_TITLE_DP_M = "DP_M";

        public const string COUNTER_TYPE_COUNTER = "0";
        public const string COUNTER_TYPE_BOUTIQUE = "1";

        public const string SERVICE_F = "F";
        public const string SERVICE_T = "T";
        public const string SERVICE_S = "S";

        public const string REGION_NOTH = "N";
        public const string REGION_CENTER = "C";
        public const string REGION_SOUTH = "S";
        public const int SURVEY_GROUP_NORMAL = 1;

        public const string TOTAL_SHEET = "Total";
        public const string PROMOTION_STATUS = "PROMOTION_STATUS";

        public const string STATUS_ACTIVE_CODE = "1";
        public const string STATUS_DEACTIVE_CODE = "0";

        public const string SKU = "Material Code";
        public const string UPC = "EAN/UPC";
        public const string MATERIAL_DESCRIPTION = "Material Description";

        public const string RETURN_TYPE_RETURN = "0";
        public const string RETURN_TYPE_EXCHANGE = "1";

        /// <summary>
        /// A comma-separated list of two category codes; split it on C_COMMA to compare each one.
        /// </summary>
        public const string FILTER_SALE_DOCUMENT_CATEGORY_ASNIMPORT = "TAN,TANN";

        public static string PREFIX_FREE_VOUCHER = "FREEVOUCHER";

        public const string BOOST_CONFIG_EXPORT_HOUR = "EXPORT_HOUR";

        public const string BOOST_CONFIG_EXPORT_MINUTE = "EXPORT_MINUTE";

        public const string BOOST_CONFIG_EXPORT_PATH = "EXPORT_PATH";

        public const string TERMINAL_DIVISION = "division";

        public const string INTERNAL_STOCK_TRANSFER_GROUP = "internal_stock_transfer_group";

        public const string EXTERNAL_STOCK_TRANSFER_GROUP = "external_stock_transfer_group";

        public const string USER_ROLE_ADMIN = "Admin";

        public const string DIVISION_BRIDATO = "BRIDATO";
        public const string DIVISION_VALVORIA = "VALVORIA";

        public const string CHANNEL_RETAIL = "R";
        public const string CHANNEL_PHARMACY = "P";

        public const string CHANNEL_RETAIL_NAME = "RETAIL";
        public const string CHANNEL_PHARMACY_NAME = "PHARMACY";

        public const string STAFF_TITLE_RETAIL_EXECUTIVE = "RE";

        public const int POD_TYPE_STANDARD = 0;
        public const int POD_TYPE_PHARMACY = 1;

        #region file reaource path

        /// <summary>
        /// Each path starts and ends with "/", so a file name can be appended directly. Joining one
        /// to a base address that already ends in "/" gives a double slash.
        /// </summary>
        public const string RESOURCE_PATH_ICON = "/services/resource/icon/";
        public const string RESOURCE_PATH_MEDIUM = "/services/resource/medium/";
        public const string RESOURCE_PATH_LARGE = "/services/resource/large/";
        public const string RESOURCE_PATH_RETURN_REQUEST = "/services/resource/returnrequest/";
        public const string RESOURCE_PATH_PROMOTION_ATTACHMENT = "/services/resource/getattachment/";

        #endregion file reaource path

        #region Staff Information

        public const string MARITAL_STATUS = "MARITAL_STATUS";
        public const string STAFF_DOC_TYPE = "STAFF_DOC_TYPE";
        public const string CHANNEL = "CHANNEL";

        #endregion Staff Information

        #region Uniform Group

        public const string UNIFORM_GROUP = "UNIFORM_GROUP";

        #endregion Uniform Group

        #region Calling Status

        /// <summary>
        /// open status
        /// </summary>
        public const int CALLING_STATUS_OPEN = 0;

        /// <summary>
        /// close status
        /// </summary>
        public const int CALLING_STATUS_CLOSE = 1;

        #endregion Calling Status

        #region Survey Type

        /// <summary>
        /// The normal survey type is 1 and calling is 0, the reverse of declaration order.
        /// SURVEY_GROUP_NORMAL above is also 1.
        /// </summary>
        public const int SURVEY_TYPE_NORMAL_CODE = 1;

        public const int SURVEY_TYPE_CALLING_CODE = 0;

        public const string SURVEY_TYPE_NORMAL = "Normal";

        public const string SURVEY_TYPE_CALLING = "Calling";

        #endregion Survey Type

        public const string STATUS_ACTIVE_STRING = "Active";

        #region Reward point status

        public const int REWARD_STATUS_REDEEM = 0;
        public const int REWARD_STATUS_REFERRAL = 1;

        #endregion Reward point status

        #region IBPromotion status

        /// <summary>
        /// OPEN 0, PUBLISHED 1 and CLOSED 2 take the slots that the request statuses give to open,
        /// confirmed and closed.
        /// </summary>
        public const int PROMOTION_STATUS_OPEN = 0;

        public const int PROMOTION_STATUS_PUBLISHED = 1;

        public const int PROMOTION_STATUS_CLOSED = 2;

        public const int PROMOTION_STATUS_WAITING = 3;

        public const int PROMOTION_STATUS_APPROVED = 4;

        public const int PROMOTION_STATUS_REJECTED = 5;

        #endregion IBPromotion status

        #region Transfer Order Status

        /// <summary>
        /// Transfer statuses run 0 to 6, with waiting and approved at 5 and 6 and rejected at 3.
        /// The voucher, promotion and request groups put waiting and approved at 3 and 4 and
        /// rejected at 5, so these values cannot be shared across groups.
        /// </summary>
        public const int TRANSFER_STATUS_NONE = 0;

        public const int TRANSFER_STATUS_COMPLETED = 1;

        public const int TRANSFER_STATUS_PARTIAL = 2;

        public const int TRANSFER_STATUS_REJECTED = 3;

        public const int TRANSFER_STATUS_NEW = 4;

        public const int TRANSFER_STATUS_WAITING = 5;

        public const int TRANSFER_STATUS_APPROVED = 6;

        public const int TRANSFER_TYPE_TRANSFER_STOCK = 1;

        public const int TRANSFER_TYPE_ADJUST_STOCK = 0;

        /// <summary>
        /// Confirmation codes reuse 0 to 2 with the same meanings as TRANSFER_STATUS_NONE,
        /// COMPLETED and PARTIAL.
        /// </summary>
        public const int TRANSFER_CONFIRM_NONE = 0;

        public const int TRANSFER_CONFIRM_COMPLETED = 1;

        public const int TRANSFER_CONFIRM_PARTIAL = 2;

        #endregion Transfer Order Status

        public static string PRE_COPY = "Copy Of ";

        /// <summary>
        /// Item status codes are numeric strings and are not consecutive (30, 40, 41, 50, 60).
        /// Sorting them as text matches numeric order only while every code has two digits, since
        /// "100" sorts before "30".
        /// </summary>
        public static string ITEM_STATUS_ON_GOING = "50";
        public static string ITEM_STATUS_FIRST_ORDER = "30";
        public static string ITEM_STATUS_LAUNCH = "40";
        public static string ITEM_STATUS_ONE_SHOT = "41";
        public static string ITEM_STATUS_TO_BE_DISCONTINUED = "60";

        //PhysicalCount Status
        public static int INV_CHECK_STATUS_OPEN = 0;

        public static string PHYSICAL_COUNT_STATUS_O = "Open";
        public static string PHYSICAL_COUNT_STATUS_C = "Completed";

        public const string TF_PROMO = "TF_PROMO";
        public const string TF_OOS = "TF_OOS";
        public const string TF = "TF";
        public const string RR = "RR";
        public const string PROMOTION = "PROMOTION";
        public const string CRM = "CRM";
        public const string ADJ = "ADJ";

        public static string CTKM = "CTKM";

        public static string UNIT_SERVICE_CARD = "phút";
        public static string UNIT_VOUCHER_MONEY = "VND";

        public static int PREFIX_VOUCHER_MIN_LENGTH = 2;

        public static int PREFIX_VOUCHER_MAX_LENGTH = 6;

        /// <summary>
        /// Flags stored as the strings "1" and "0". Because they are static fields, a reassignment
        /// anywhere changes every comparison that reads them.
        /// </summary>
        public static string TRUE = "1";
        public static string FALSE = "0";

        public static string TRANSACTION_TYPE_ADJUST = "0";
        public static string TRANSACTION_TYPE_TRANFER = "1";
        public static string TRANSACTION_TYPE_SOLDOUT = "2";
        public static string TRANSACTION_TYPE_GOODSRECEIVING = "3";

        public static string STATUS_OPEN = "Open";
        public static string STATUS_CLOSED = "Closed";
        public static string STATUS_WAITTING_FOR_APPROVAL = "Waiting For Approval";

        public static string ENABLE_FOR_EDIT_CUSTOMER = "1";

        /// <summary>
        /// Language tag of the message shown when the terminal has no e-mail/SMS campaign address.
        /// </summary>
        public const string ERROR_URL_SMS_CAMPAIGN_NOT_FOUND = "ERROR_URL_SMS_CAMPAIGN_NOT_FOUND";

        public static string STAFF_TITLE = "STAFF_TITLE";

        public static string STATUS = "STATUS";

        public static string DISTRIBUTER = "DISTRIBUTER";

        public static string COUNTER_CLASS = "COUNTER_CLASS";

        public static string EXPORTING = "Exporting...";

        public static string CONFIRM = "Confirm";

        /// <summary>
        /// The string and int forms of the completed feedback status must hold the same number, 2,
        /// which also matches feedbackStatusID.Completed.
        /// </summary>
        public static string FEEDBACK_STATUS_COMPLETED_STR = "2";

        public static int FEEDBACK_STATUS_COMPLETED_INT = 2;

        public static int FEEDBACK_STATUS_OPEN = 0;

        public static int FEEDBACK_STATUS_MAIL_SENT = 3;

        /// <summary>
        /// Mode of the stock list (DisplayInventoryStockViewModel.StockMode): the stock menu's list
        /// reads the server (0); opened from a sale it reads the local store (1).
        /// </summary>
        public enum StockMode
        {
            STOCK_DEFAULT_LIST = 0,
            STOCK_SALE_VIEW_LIST = 1
        }
    }
}
