/*
 * Declares the short prefixes that start generated codes for each record kind, along with small
 * holder types for reminder states, commands, tasks and groups, sync slot indexes, and feedback
 * classifier keys and labels. None of the types has behaviour: each only exposes const or static
 * values. Callers read these values directly by type and member name.
 */
namespace BriviRen.Framework
{
    /// <summary>
    /// Several prefixes begin with another one: "SRE" starts with "SR", which starts with "S", and
    /// "SO" also starts with "S". "PI" and "PO" start with "P", "RW" and "RS" start with "R", and
    /// "VC" starts with "V". Working out a code's kind from its first letters therefore has to try
    /// the longer prefixes first.
    /// </summary>
    public struct PREFIX
    {
        public const string Customer = "C";

        public const string Staff = "S";

        /// <summary>
        /// Sale Receipt
        /// </summary>
        public const string SaleReceipt = "SR";

        public const string PayIn = "PI";

        public const string PayOut = "PO";

        public const string Payment = "P";

        public const string Transaction = "T";

        public const string MemberCard = "M";

        public const string EarningPoints = "E";

        public const string Voucher = "V";

        public const string Feedback = "F";

        public const string Reminder = "R";

        public const string RewardHistory = "RW";

        public const string SaleOrder = "SO";

        /// <summary>
        /// Return Sale
        /// </summary>
        public const string ReturnSale = "RS";

        public const string OneTimeCustomer = "OC";

        public const string SurveyResult = "SRE";

        public const string VoucherAutoCode = "VC";

        /// <summary>
        /// Unlike the other members of PREFIX, this is a static field rather than const, so it is
        /// read at run time and can be reassigned.
        /// </summary>
        public static string PromotionApplied = "PA";
    }

    /// <summary>
    /// Reminder state, command, task and group values are static fields rather than const, so they
    /// cannot serve as switch case labels and can be reassigned at run time.
    /// </summary>
    public struct ReminderStatus
    {
        public static int New = 0;
        public static int Old = 1;
        public static int Processing = 2;
    }

    /// <summary>
    /// Command numbers start at 1; no command here uses 0.
    /// </summary>
    public struct ReminderCommand
    {
        public static int CommandForStaff = 1;
        public static int CommandForTerminal = 2;
        public static int CommandForCompareData = 3;
        public static int CommandForManualReminder = 4;
    }

    public struct ReminderTask
    {
        public static string PUSH_CUSTOMER = "PUSH_CUSTOMER";
        public static string PUSH_SALE_RECEIPT = "PUSH_SALE_RECEIPT";
    }

    public class ConstantReminder
    {
        public static string ReminderGroupStaff = "STAFF";
        public static string ReminderGroupTerminal = "TERMINAL";
        public static string ReminderGroupStaffTitle = "STAFF_TITLE";
        public static string ReminderGroupCounter = "COUNTER";
    }

    public struct ReminderCommandValue
    {
        public static string NotifyUpdateVersionCommand = "Notify Update Version";
        public static string ForceUpdateVersionCommand = "Force Update Version";
        public static string ForceCommitRequestQueue = "Force Commit Request Queue";
        public static string ForceGetDatabase = "Force Get Logfile And Database";
    }

    /// <summary>
    /// Indexes 0 to 10 cover eleven sync areas, and MAX_THREAD equals that count, so an array sized
    /// MAX_THREAD has exactly one slot per index.
    /// </summary>
    public class SyncConstant
    {
        public static int INDEX_CATALOG = 0;
        public static int INDEX_CUSTOMER = 1;
        public static int INDEX_INVENTORY = 2;
        public static int INDEX_PROMOTION = 3;
        public static int INDEX_PURCHASE = 4;
        public static int INDEX_SALE = 5;
        public static int INDEX_USER = 6;
        public static int INDEX_SURVEY = 7;
        public static int INDEX_SALEHISTORY = 8;
        public static int INDEX_VOUCHER = 9;
        public static int INDEX_UPLOAD = 10;
        public static int MAX_THREAD = 11;
    }

    public class feedbackClassType
    {
        public const string FEEDBACK_PRIORITY = "FEEDBACK_PRIORITY";

        public const string FEEDBACK_CATEGORY = "FEEDBACK_CATEGORY";

        public const string FEEDBACK_TYPE = "FEEDBACK_TYPE";

        public const string FEEDBACK_STATUS = "FEEDBACK_STATUS";
    }

    public class feedbackCategoryStatus
    {
        public const string Walk_in = "Walk-in";

        public const string Walk_out = "Walk-out";

        public const string Unknow = "Unknow";
    }

    public class feedbackTypeStatus
    {
        public const string Service = "Service";

        public const string Product = "Product";

        public const string Other = "Other";

        public const string Unknow = "Unknow";
    }

    public class priorityStatus
    {
        public const string Low = "Low";

        public const string Normal = "Normal";

        public const string High = "High";

        public const string Unknow = "Unknow";
    }

    public class feedbackStatus
    {
        public const string Open = "Open";

        public const string In_Process = "In Process";

        public const string Resolved = "Resolved";

        public const string Unknow = "Unknow";
    }

    /// <summary>
    /// These numbers match Constants.FEEDBACK_STATUS_OPEN (0) and
    /// Constants.FEEDBACK_STATUS_COMPLETED_INT (2). Constants.FEEDBACK_STATUS_MAIL_SENT (3) has no
    /// entry here.
    /// </summary>
    public class feedbackStatusID
    {
        public const int Open = 0;

        public const int In_Process = 1;

        public const int Completed = 2;
    }
}
