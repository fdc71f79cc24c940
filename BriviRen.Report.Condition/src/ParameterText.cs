/*
 * Shared words for condition params strings, which list bare flags such as required and key=value
 * pairs, separated by semicolons. The keys are constants, which C# accepts as switch case labels.
 * The values are static fields, which it does not accept, so parsers compare them with Equals or
 * Contains.
 */
namespace BriviRen.Report.Condition
{
    static class ParameterText
    {
        public const string KEY_DATA_SOURCE = "data_source";
        public const string KEY_DEPENDENCY = "data_dependency";
        public const string KEY_SELECT_MODE = "select_mode";
        public const string KEY_TYPE_CLASS = "type_class";
        public const string KEY_ITEM_CODE = "item_code";
        public const string KEY_REQUIRED = "required";
        public const string KEY_GROUP = "group";
        public const string KEY_CRM_TIME_TYPE = "time_type";
        public const string KEY_CHANNEL = "channel";

        public const string KEY_CATEGORY_CLASS = "category_class";

        public static string SERVER = "server";
        public static string LOCAL = "local";

        public static string AXIS = "axis";
        public static string BRAND = "brand";
        public static string COUNTER = "counter";
        public static string ROLE = "role";
        public static string REGION = "region";
        public static string FRANCHISE = "franchise";
        public static string CATEGORY = "category";
        public static string FUNCTION = "function";

        /// <summary>
        /// Matched with Contains, so any select_mode value that includes single turns multi-select
        /// off.
        /// </summary>
        public static string SINGLE_MODE = "single";

        public static string SKU = "sku";
        public static string UPC = "upc";

        public static string ALL = "all";
    }
}
