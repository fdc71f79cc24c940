/*
 * Holds the string keys that promotion code shares: the receiver prefixes for condition and bonus
 * expressions, each with a JavaScript form, and a set of codes for attributes, applied types and
 * customer criteria. Several values differ from their constant names, so any code that compares
 * against these must use the value.
 */
namespace BriviRen.Promotion.Infrastructure
{
    public class PromotionConstants
    {
        public const string CONDITION_ALIAS = "this.PromotionEngine";
        /// <summary>
        /// The _JS forms are a bare this, which matches how the bonus models write their JavaScript
        /// calls, such as this.GetFreeProduct(...).
        /// </summary>
        public const string CONDITION_ALIAS_JS = "this";

        public const string ORDER_SUB_TOTAL = "Order_Sub_Total";
        public const string CRM_EARNING_POINT = "CRM_EARNING_POINT";
        public const string PROMOTION_EARNING_POINT = "PRO_EARNING_POINT";

        public const string BRAND = "BRAND";
        public const string FRANCHISE = "FRANCHISE";
        public const string SUB_FRANCHISE = "SUB_FRANCHISE";
        public const string AXE = "AXE";
        public const string SUB_AXE = "SUB_AXE";

        public const string FUNCTION = "FUNCTION";

        public const string CLASS = "CLASS";
        public const string CATEGORY = "CATEGORY";

        public const string BUYER_TIMES = "BUYER_TIMES";
        public const string EARNING_POINT = "EARNING_POINT";

        public const string APPLIED_TYPE = "APPLIED_TYPE";
        public const string DISCOUNT_ON_BILL = "DISCOUNT_ON_BILL";
        /// <summary>
        /// Example of a value that differs from its name: DISCOUNT_ON_BILL_WITH_LIMITATION holds
        /// "DISCOUNT_WITH_LIMIT", and REFERRAL_NUMBER below holds "REFERRAL".
        /// </summary>
        public const string DISCOUNT_ON_BILL_WITH_LIMITATION = "DISCOUNT_WITH_LIMIT";
        public const string DISCOUNT_NEXT_ITEM = "DISCOUNT_NEXT_ITEM";
        public const string EARNING_POINT_FOR_ITEM = "EARNING_POINT_ITEM";
        public const string SOURCE_ORIGIN = "SOURCE_ORIGIN";
        public const string REFERAL_EARNING_POINT = "REFER_EARNING_POINT";
        public const string REFERRAL_BY = "REFERRAL_BY";
        public const string REFERRAL_NUMBER = "REFERRAL";
        public const string CRM_NEW_REPEAT = "CRM_NEW_REPEAT";
        public const string CRM_LAPSED = "CRM_LAPSED";
        public const string JOIN_DATE = "JOIN_DATE";

        /// <summary>
        /// These two are static fields rather than const, so they can be reassigned at run time and
        /// cannot be used where a compile-time constant is required, such as switch labels or
        /// attribute arguments.
        /// </summary>
        public static string BONUS_ALIAS = "this.BonusEngine";
        public static string BONUS_ALIAS_JS = "this";

    }
}
