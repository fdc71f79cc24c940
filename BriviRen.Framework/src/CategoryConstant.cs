/*
 * Holds the category key strings that callers pass when looking up classifier lists, plus two
 * single-letter payment-for codes. Most keys are consts whose value equals their name, but the
 * rest are static fields or properties, so their value at any moment is whatever code last
 * assigned to them.
 */
namespace BriviRen.Framework
{
    /// <summary>
    /// Classifier category keys used to look up lookup lists.
    /// </summary>
    public static class CategoryConstant
    {
        /// <summary>
        /// Each const value is copied into calling assemblies at compile time, so changing one here
        /// needs those callers rebuilt.
        /// </summary>
        public const string VOLUME_UNIT = "VOLUME_UNIT";

        public const string WEIGHT_UNIT = "WEIGHT_UNIT";

        public const string PRODUCT_CLASS = "PRODUCT_CLASS";

        /// <summary>
        /// These four are settable properties that start with their category key.
        /// </summary>
        public static string ITEM_UOM { get; set; } = "ITEM_UOM";

        /// <summary>
        /// As properties, neither these nor the static fields below can appear in switch case
        /// labels or attribute arguments, which need compile-time constants.
        /// </summary>
        public static string ITEM_GROUP { get; set; } = "ITEM_GROUP";

        public static string ITEM_SEASON { get; set; } = "ITEM_SEASON";

        public static string PAYMENT_FOR_TYPE { get; set; } = "PAYMENT_FOR_TYPE";

        public const string BASE_SO_GROUP = "BASE_SO_GROUP";

        public const string REASON_CODE = "REASON_CODE";

        public const string BRAND = "BRAND";

        public const string FRANCHISE = "FRANCHISE";

        public const string FRANCHISE_MARKETING = "FRANCHISE_MARKETING";

        public const string SUB_FRANCHISE = "SUB_FRANCHISE";

        /// <summary>
        /// Unlike the const keys around it, COLOR is a plain static field: callers read it at run
        /// time and any code may overwrite it.
        /// </summary>
        public static string COLOR = "COLOR";

        public const string REFERENCE = "REFERENCE";

        public const string NUANCE = "NUANCE";

        public const string AXE = "AXE";

        public const string GIFT = "GIFT";

        public const string SERVICE = "SERVICE";

        public const string SERVICE_CARD = "SERVICE_CARD";

        public const string SUB_AXE = "SUB_AXE";

        public const string FUNCTION = "FUNCTION";

        public const string CLASS = "CLASS";

        public const string CATEGORY = "CATEGORY";

        public const string BUYER_TIMES = "BUYER_TIMES";

        public const string EARNING_POINT = "EARNING_POINT";

        public const string ITEM_SEX = "ITEM_SEX";

        public const string CRM_EARNING_POINT = "CRM_EARNING_POINT";

        public const string PROMOTION_EARNING_POINT = "PROMOTION_EARNING_POINT";

        /// <summary>
        /// This is the only key in mixed case, "Item", so a case-sensitive comparison against
        /// "ITEM" will not match it.
        /// </summary>
        public const string ITEM = "Item";

        public const string INGREDIENT = "INGREDIENT";

        public static string TYPE_OF_SKIN = "TYPE_OF_SKIN";

        public static string SKIN_CONCERN = "SKIN_CONCERN";

        public static string ALLERGIES = "ALLERGIES";

        public const string JOIN_CLUB = "JOIN_CLUB";

        /// <summary>
        /// The value is "PROMO_CATEGORY", shorter than the field name, so searching stored data for
        /// the field name finds nothing.
        /// </summary>
        public static string PROMOTION_CATEGORY = "PROMO_CATEGORY";

        public static string BONUS_CATEGORY = "BONUS_CATEGORY";

        public const string SCHEMA_GROUP = "SCHEMA_GROUP";

        public const string PHARMACY_TYPE = "PHARMACY_TYPE";

        public const string PHARMACY_GROUP = "PHARMACY_GROUP";

        public const string SHIP_TO_GROUP = "SHIP_TO_GROUP";

        public static string UNIFORM_GROUP = "UNIFORM_GROUP";

        public static string ASSOCIATION = "ASSOCIATION";

        public const string CUSTOMER_GROUP = "CUSTOMER_GROUP";

        /// <summary>
        /// The name and value differ in word order and spelling: the stored key is
        /// "SUFIX_INVENTORY".
        /// </summary>
        public static string INVENTORY_SUFFIX = "SUFIX_INVENTORY";

        public static string SAMPLE_FOR = "SAMPLE_FOR";

        /// <summary>
        /// Single-letter codes for PAYMENT_FOR_TYPE.
        /// </summary>
        public static string PAYMENT_FOR_SALE = "S";

        public static string PAYMENT_FOR_OTHER = "O";

        public static string SOURCE_ORIGIN = "SOURCE_ORIGIN";

        public static string CONSENT_AT = "CONSENT_AT";

        public static string CONSENT_FORM = "CONSENT_FORM";

        public static string SKU = "SKU";

        public static string DISTRIBUTOR = "DISTRIBUTOR";

        public static string COUNTER_CLASS = "COUNTER_CLASS";

        public static string COUNTER = "COUNTER";

        /// <summary>
        /// Same value as SKU; the two names are used in different contexts.
        /// </summary>
        public static string SKU_COND = "SKU";

        public static string BONUS_BRAND = "BONUS_BRAND";

        public static string BONUS_AXE = "BONUS_AXE";

        public static string BONUS_FRANCHISE = "BONUS_FRANCHISE";

        public static string BONUS_FUNCTION = "BONUS_FUNCTION";

        /// <summary>
        /// The word order is reversed against the name: the key is "BONUS_SKU", matching the BONUS_
        /// prefix of the neighbouring keys.
        /// </summary>
        public static string SKU_BONUS = "BONUS_SKU";

        public static string MATERIAL_TYPE = "MATERIAL_TYPE";

        /// <summary>
        /// This is also a reassignable static field, read at call time rather than compiled into
        /// callers.
        /// </summary>
        public static string CUSTOMER_TYPE = "CUSTOMER_TYPE";
    }
}
