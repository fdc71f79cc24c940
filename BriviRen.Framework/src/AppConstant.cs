/*
 * Shared definitions for the framework: enums and constant-only classes and structs give fixed
 * numbers and strings to synchronization, logging and exception policies, configuration keys,
 * payments, promotions, stock transfer and customer screens. Delegate signatures for jobs and
 * part-by-part data loading are declared alongside them. Nothing here holds state or runs logic,
 * so other code only compares against these values or passes them on. Const and enum values are
 * copied into referencing assemblies at compile time, so a changed number or string reaches
 * callers only once they are rebuilt.
 */
using BriviRen.Framework.Utils;
using System;
using System.Collections.Generic;

namespace BriviRen.Framework
{
    /// <summary>
    /// Only NotRunning has an explicit value; Running, Synchronizing and Error follow as 1, 2 and
    /// 3, so inserting a member shifts every later number.
    /// </summary>
    public enum SyncStatus { NotRunning = 0, Running, Synchronizing, Error }
    /// <summary>
    /// After eItemNotExistInDatabase = 1 the values count up by one: eItemNotExistInInventory is 2,
    /// the inventory-check codes are 3 to 7, the stock-confirmation codes 8 and 9, and the transfer
    /// codes 10 and 11. Inserting a member in the middle renumbers every code after it.
    /// </summary>
    public enum ItemErrorCode
    {
        eNoError = 0,
        eItemNotExistInDatabase = 1,
        eItemNotExistInInventory,
        eInvCheck_CheckQtyLessThanRealQty,
        eInvCheck_CheckQtyLargerThanRealQty,
        eInvCheck_CheckQtyEqualRealQty,
        eInvCheck_ItemInSnapshotButNotCheck,
        eInvCheck_NewItemFound,
        eConfirmStock_ReceivedQtyEqualTransferredQty,
        eConfirmStock_ReceivedQtyNotEqualTransferredQty,
        eTransferStock_SentQtyEqualRequestedQty,
        eTransferStock_SentQtyNotEqualRequestedQty,
    }

    /// <summary>
    /// Holds only const strings, so it has no instance data and is read as Category.POS and so on.
    /// </summary>
    public struct Category
    {
        public const string General = "General";
        public const string Trace = "General"; // Level 1
        public const string Debug = "General"; // Level 2
        public const string Database = "General"; // Level 3
        public const string Server = "General"; // Level 4
        public const string Exception = "General"; //Level 5
        public const string Security = "Security";
        public const string TraceSavedReceipt = "TraceSavedReceipt";
        public const string POS = "POS";
        public const string Promotion = "Promotion";
        public const string Report = "Report";
        public const string Procurement = "Procurement";
    }

    /// <summary>
    /// The shared names POS, Report, Promotion, Procurement and General have the same text as in
    /// Category, while Sync, Logistic and WS exist only here.
    /// </summary>
    public struct ExPolicy
    {
        public const string POS = "POS";
        public const string Report = "Report";
        public const string Promotion = "Promotion";
        public const string Procurement = "Procurement";
        public const string General = "General";
        public const string Sync = "Sync";
        public const string Logistic = "Logistic";
        public const string WS = "WS";
    }

    /// <summary>
    /// Values end in " Policy" and contain spaces, so they never equal the one-word names in
    /// ExPolicy when compared as text.
    /// </summary>
    public struct Policy
    {
        public const string Unhandled = "Unhandled Policy";
        public const string Security = "Security Policy";
        public const string UI = "UI Policy";
        public const string Server = "Server Policy";
        public const string DataAccess = "Data Access Policy";
        public const string BusinessException = "Business Exception Policy";
    }

    /// <summary>
    /// Explicit values 0 to 2; IPOSInfo.UploadType returns this type.
    /// </summary>
    public enum UploadType { Immediately = 0, WhenClosing = 1, Manual = 2 }

    /// <summary>
    /// Success is 0 and every failure is negative, with the digit count showing the source: -1 is
    /// generic, three digits are service errors, four digits are database errors and five digits
    /// are web-service calls. For example, -10002 has five digits, so it is a web-service error.
    /// </summary>
    public enum SyncErrorCode
    {
        Successed = 0,
        Failed = -1,

        SvcErrAppShutdown = -101,
        SvcErrParsingResult = -102,

        DBErrQueryDownloadInfo = -1001,
        DBErrSaveToDatabase = -1002,

        WSErrInvokeCheckDownload = -10001,
        WSErrInvokeDownloadData = -10002
    }

    /// <summary>
    /// Download state of one synchronization_tbl row (its dowload_status column), as the sync
    /// service writes it: 0 when the table finished, 1 on error (the status it also reports to the
    /// server), 2 while it is downloading.
    /// </summary>
    public enum DowloadStatus
    {
        Success = 0,
        Faild = 1,
        Started = 2
    }

    public enum ApplicationSyncServiceStatus
    {
        Online = 0, Offline = 1
    }

    public static class ErrorConstant
    {
        public const string ERR_DUPPLICATE = "ERR_004";
    }
    #region Purchasing

    /// <summary>
    /// Most values repeat the member name, so a misspelling is caught at compile time rather than
    /// in a literal; SALE_ORG_V400 differs and maps to "V400".
    /// </summary>
    public static class XMLTemplate
    {
        public const string columns = "columns";
        public const string rootName = "rootName";
        public const string ListName = "ListName";
        public const string ItemName = "ItemName";

        public const string SALE_ORG_V400 = "V400";

        public const string type = "type";
        public const string date = "date";
        public const string error = "error";
        public const string sheet = "sheet";
        public const string fieldName = "fieldName";
        public const string lineNumber = "lineNumber";
        public const string value = "value";
        public const string errorCode = "errorCode";
    }

    public static class ReorderPoints
    {
        /// <summary>
        /// The member is singular, but its text is the plural "ReorderPoints".
        /// </summary>
        public const string ReorderPoint = "ReorderPoints";
        public const string Items = "Items";
        public const string Item = "Item";
        public const string sku = "sku";

        public const string counterName = "counterName";
        public const string merStockQty = "merStockQty";
        public const string minStockQty = "minStockQty";
        public const string maxStockQty = "maxStockQty";
        public const string lineNumber = "lineNumber";

        public const string DchainSpecsStatus = "Dchain Specs Status";
    }

    public struct Language
    {
        public const string English = "English";
        /// <summary>
        /// This is display text with a space and Vietnamese letters, not a culture code like the
        /// "vi-VN" used in DateUtils. An ordinal comparison matches only if the other string uses
        /// the same precomposed characters.
        /// </summary>
        public const string Vietnamese = "Việt Nam";
    }
    #endregion

    public delegate void JobWithoutParam();
    /// <summary>
    /// Callers may pass any number of arguments, and with none the handler gets an empty array. A
    /// call passing a lone null binds null as the array itself.
    /// </summary>
    public delegate void JobWithParams(params object[] args);

    #region Call Back    
    #region Show progressbar

    /// <summary>
    /// Signatures for loading data in numbered parts. The source callback takes a part number and
    /// returns that part's IList with an out flag, the per-part callback gets the number and its
    /// list, and the completion callback gets the total part count.
    /// </summary>
    public delegate void DataPartLoadedDelegate(int PartNumber, System.Collections.IList p_Data);
    public delegate void LoadDataCompleteDelegate(int TotalParts);
    public delegate System.Collections.IList GetSourceDataDelegate(out bool p_IsContinue, int PartNumber);

    #endregion
    #endregion

    #region Return Request definition
    public static class ReturnRequestStatus
    {
        public const int R_REQUEST_STATUS_0 = 0;
        public const int R_REQUEST_STATUS_1 = 1;
        public const int R_REQUEST_STATUS_2 = 2;
        public const int R_REQUEST_STATUS_3 = 3;
        public const int R_REQUEST_STATUS_4 = 4;
    }

    /// <summary>
    /// Open is 1 and closed is 0, the reverse of eInventoryCheckRequestStatus, where Open is 0.
    /// </summary>
    public static class ASNStatus
    {
        public const int ASN_STATUS_OPEN = 1;
        public const int ASN_STATUS_CLOSED = 0;
    }

    #endregion

    #region Uniqueness
    /// <summary>
    /// Length constants per identifier kind. Payin, Payout, PayForSale, Transaction, ReturnSale,
    /// EarningPoints, VoucherLength and PromotionLength share 14; SaleReceipt and
    /// VoucherAutoCodeLength use 13; RewardHistory, FeedbackLength, ReminderNumberLength and
    /// SurveyResult use 20.
    /// </summary>
    public struct ID_LENGTH
    {
        public const Int32 Customer = 12;
        public const Int32 Payin = 14;
        public const Int32 Payout = 14;
        public const Int32 PayForSale = 14;
        public const Int32 Transaction = 14;
        public const Int32 SaleReceipt = 13;
        public const Int32 RewardHistory = 20;
        public const Int32 TerminalCode = 8;
        public const Int32 ReturnSale = 14;
        public const Int32 EarningPoints = 14;

        public const Int32 VoucherLength = 14;
        public const Int32 PromotionLength = 14;

        public const Int32 FeedbackLength = 20;
        public const Int32 ReminderNumberLength = 20;
        public const Int32 SurveyResult = 20;

        public const Int32 VoucherAutoCodeLength = 13;
    }
    #endregion Uniqueness

    /// <summary>
    /// Implicit values in declaration order, from POS = 0 to Import = 7.
    /// </summary>
    public enum LogCategory
    {
        POS = 0,
        Promotion,
        Procurement,
        Report,
        General,
        Sync,
        Logistic,
        Import
    }

    /// <summary>
    /// Every role has an explicit value, so reordering the members changes no number.
    /// </summary>
    public enum UserRole { Admin = 0, Cashier = 1, Manager = 2, Marketing = 3, Warehouse = 4, Inventory = 5, Merchandise = 6, Operation = 7 }

    public enum EarningpointMethod { Sales_Value = 0, Specific_Value = 1 }

    public enum ReportType { Remaining = 0, Failed = 1 }

    #region Datachain Specs
    /// <summary>
    /// Implicit values: level_0 is 0, level_1 is 1 and level_2 is 2.
    /// </summary>
    public enum LimitProcessDay
    {
        level_0 = 0,
        level_1,
        level_2
    }
    #endregion

    /// <summary>
    /// Plain int constants 0 to 5 rather than an enum, so any int is accepted wherever these are
    /// expected and the compiler checks no range.
    /// </summary>
    public static class PromotionStatus
    {
        public const int PROMOTION_STATUS_OPEN = 0;
        public const int PROMOTION_STATUS_PUBLISHED = 1;
        public const int PROMOTION_STATUS_CLOSED = 2;
        public const int PROMOTION_STATUS_WAITING = 3;
        public const int PROMOTION_STATUS_APPROVED = 4;
        public const int PROMOTION_STATUS_REJECTED = 5;
    }

    /// <summary>
    /// Keys mix snake_case and PascalCase text. The P_-prefixed pair differs from its unprefixed
    /// partners only by a leading "p_" in the value.
    /// </summary>
    public static class CONFIG
    {
        public const string ReportUrl = "report_url";
        public const string CubeDB = "CubeDB";
        public const string CubeList = "CubeList";
        public const string CustomerPrefix = "CustomerPrefix";
        public const string PromptCustomer = "prompt_customer_flag";
        public const string P_STAFF_TITLE_GR_GROUP = "p_staff_title_group_request_gr";
        public const string P_STAFF_TITLE_TRANSFER_GROUP = "p_staff_title_group_request_transfer";
        public const string STAFF_TITLE_GROUP_REQUEST_TRANSFER_REQUEST = "staff_title_group_request_transfer_request";
        public const string STAFF_TITLE_GROUP_REQUEST_TRANSFER = "staff_title_group_request_transfer";
        public const string STAFF_TITLE_GROUP_REQUEST_GR = "staff_title_group_request_gr";
        public const string STAFF_TITLE_GROUP_PLANNER_PP = "staff_title_group_planner_pp";
        public const string STAFF_TITLE_GROUP_ASSIGNE_PP = "staff_title_group_assigne_pp";
    }

    /// <summary>
    /// The camelCase key text must match exactly. ServerReportURL maps to "reportURL" while
    /// URLReportKey maps to "urlReport", so the two are separate keys.
    /// </summary>
    public struct ConfigKeyID
    {
        public const String ClientType = "clientType";
        public const String TerminalID = "terminalID";
        public const String Language = "language";
        public const String Division = "division";
        public const String ServerURL = "serverURL";
        public const String ServerReportURL = "reportURL";
        public const String BankURL = "bankURL";
        public const String DatabaseIP = "databaseIP";
        public const String DatabaseName = "databaseName";
        public const String DatabaseUser = "databaseUser";
        public const String DatabasePass = "databasePass";
        public const String ServerUser = "serverUser";
        public const String ServerPass = "serverPass";
        public const String EmailSMSCampaign = "emailSmsCampaignURL";
        public const String ReceiptPrinterKey = "receiptPrinter";
        public const String TransactionPrinterKey = "transactionPrinter";
        public const String ReportPrinterKey = "reportPrinter";
        public const String URLReportKey = "urlReport";
        public const String VatPrinterKey = "vatPrinter";
    }

    /// <summary>
    /// Other is 0, Counter 1 and Office 2; ITerminalInfo.ClientType returns this type, and an unset
    /// value reads as Other.
    /// </summary>
    public enum ClientType { Other = 0, Counter, Office }

    /// <summary>
    /// A larger number means a higher priority, so priorities can be compared numerically from
    /// Lowest = 0 up to Highest = 4.
    /// </summary>
    public struct Priority
    {
        public const Int32 Lowest = 0;
        public const Int32 Low = 1;
        public const Int32 Normal = 2;
        public const Int32 High = 3;
        public const Int32 Highest = 4;
    }
    #region Constants for customer checking.

    public static class CustomerCheck
    {
        public const String TELEPHONE = "TELEPHONE";
        /// <summary>
        /// The member is named FACEBOOK_ID, but its text is just "FACEBOOK".
        /// </summary>
        public const String FACEBOOK_ID = "FACEBOOK";
        public const String EMAIL = "EMAIL";
        public const String ADDRESS = "ADDRESS";
        public const String PID = "PID"; // Passport || Identity Card
        public const String PASSPORT = "PASSPORT";
    }
    #endregion Constants for customer checking.
    /// <summary>
    /// Each value is the same text as its member name.
    /// </summary>
    public struct ProxyEnpoint
    {
        public const String MasterWS = "MasterWS";
        public const String InventoryWS = "InventoryWS";
        public const String CatalogWS = "CatalogWS";
        public const String PointOfSaleWS = "PointOfSaleWS";
        public const String CustomerWS = "CustomerWS";
        public const String PurchasingOrderWS = "PurchasingOrderWS";
        public const String PromotionWS = "PromotionWS";
        public const String SaleWS = "SaleWS";
        public const String PricingRuleWS = "PricingRuleWS";
        public const String UserWS = "UserWS";
        public const String ReminderWS = "ReminderWS";
        public const String SurveyWS = "SurveyWS";

    }

    #region WinService

    /// <summary>
    /// Structure for the data sync service.
    /// </summary>
    public struct CALDAVIOService
    {
        public const string SYNC_SERVICE_NAME = "BriviRen-DataSync-VALVORIA";
        public const string SYNC_SERVICE_EXE = "BriviRen.Synchronizer.exe";
        public const string SYNC_REGISTER_FILE = "register_sync_tool.bat";
    }
    #endregion WinService

    #region CUSTOMER INFORMATION TAB CONTROL

    /// <summary>
    /// Implicit values follow declaration order, General = 0 through ReceivedGiftHis = 5 with
    /// LoyaltyPro = 3, so reordering the tabs renumbers them.
    /// </summary>
    public enum CUSTOMER_TAB
    {
        /// <summary>
        /// Customer general information
        /// </summary>
        General,
        /// <summary>
        /// Customer General prepay information
        /// </summary>
        Ewallet,
        /// <summary>
        /// Purchasing history
        /// </summary>
        PurchasingHis,
        LoyaltyPro,
        /// <summary>
        /// Exchange Point information
        /// </summary>
        EarningPts,
        /// <summary>
        /// Gift Received History information
        /// </summary>
        ReceivedGiftHis
    }
    #endregion

    #region PAYMENT CONSTANT
    /// <summary>
    /// Payment constant - all the information of payment will be store here
    /// </summary>
    public static class PaymentConstant
    {
        /// <summary>
        /// Payment types and the ENTER_DLG_ dialog kinds both run 1 to 5 as plain ints, so a stored
        /// number alone cannot tell which set it came from.
        /// </summary>
        public const int TYPE_CASH = 1;
        public const int TYPE_CREDIT = 2;
        public const int TYPE_GIFT_CARD = 3;
        public const int TYPE_VOUCHER = 4;
        public const int TYPE_SERVICE_CARD = 5;

        public const int ENTER_DLG_ENTER_ID = 1;
        public const int ENTER_DLG_SERVICE = 2;
        public const int ENTER_DLG_VOUCHER_SERVICE = 3;
        public const int ENTER_DLG_SAMPLE = 4;
        public const int ENTER_DLG_VOUCHER_SERVICE_AMT = 5;

        // Voucher apply type
        public const String VOUCHER_AMOUNT_NAME = "Tiền";
        /// <summary>
        /// These labels hold Vietnamese text with accented letters, so the source file must keep an
        /// encoding that preserves them, and text comparisons depend on the same Unicode form.
        /// </summary>
        public const String VOUCHER_PERCENT_NAME = "Giảm %";
        public const String VOUCHER_SER_DUR_NAME = "Số Phút DV";
        public const String VOUCHER_SER_AMO_NAME = "Tiền DV";
        public const String VOUCHER_SPECIAL_NAME = "Đặc Biệt";
        public const String VOUCHER_SERVICE_CARD_NAME = "Thẻ Dịch Vụ";
    }

    #endregion

    #region Promotion
    /// <summary>
    /// Promotion type
    /// </summary>
    public enum PromotionType
    {
        /// <summary>
        /// Normal promotion
        /// </summary>
        Promotion = 0,
        /// <summary>
        /// CRM Promotion
        /// </summary>
        CRM = 1,
        /// <summary>
        /// Special promotion
        /// </summary>
        Special = 2,
        /// <summary>
        /// Pharmacy normal promotion
        /// </summary>
        PharmacyPromotion = 3,
        /// <summary>
        /// Pharmacy CRM promotion
        /// </summary>
        PharmacyCRM = 4
    }
    #endregion

    /// <summary>
    /// The real actions occupy 0 to 5 contiguously, and ObjActionUnkown sits at 100, outside that
    /// run, so a loop over 0 to 5 never reaches it.
    /// </summary>
    public enum ObjActionType
    {
        ObjActionCash = 0,
        ObjActionCard = 1,
        ObjActionCheck = 2,
        ObjActionDeposit = 3,
        ObjActionGiftCer = 4,
        ObjActionEarningPts = 5,
        ObjActionUnkown = 100
    }


    public static class AttachmentType
    {
        /// <summary>
        /// Declared as short, so assigning it to an int widens implicitly, while assigning an int
        /// to a short field needs a cast.
        /// </summary>
        public const short IMAGE_TYPE = 1;
    }

    /// <summary>
    /// AdjustStock is 0 and TransferStock is 1.
    /// </summary>
    public enum eStockTransferType
    {
        AdjustStock = 0,
        TransferStock,
    }

    public enum eInventoryCheckRequestStatus
    {
        Open = 0,
        Completed,
        Closed
    }

    /// <summary>
    /// Open is 0, Rejected 1 and Transferred 2.
    /// </summary>
    public enum eStockTransferRequestStatus
    {
        Open = 0,
        Rejected,
        Transferred,
    }

    /// <summary>
    /// None gets the implicit 0 and Partial becomes 2, so the shared names carry the same numbers
    /// as in eTransferStatusFlag, which adds Rejected = 3.
    /// </summary>
    public enum eTransferConfirmationFlag
    {
        None,
        Completed = 1,
        Partial,
    }

    public enum eTransferStatusFlag
    {
        None = 0,
        Completed = 1,
        Partial,
        Rejected,
    }
}
