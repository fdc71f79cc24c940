/*
 * Holds named string keys as static members of one class. CHANNEL is a compile-time constant;
 * every other member is a mutable static field. Those fields can be reassigned at run time and
 * cannot be used where a constant is required, such as a case label or an attribute argument.
 */
namespace BriviRen.Framework
{
    public static class TypeClass
    {
        /// <summary>
        /// Because this is const, its value is copied into calling assemblies at compile time; the
        /// other keys are read from this class at run time.
        /// </summary>
        public const string CHANNEL = "CHANNEL";
        public static string TRANSACTION_TYPE = "TRANSACTION_TYPE";
        public static string STATUS = "STATUS";
        public static string ITEM_TYPE = "ITEM_TYPE";
        public static string INVENTORY_TYPE = "INVENTORY_TYPE";
        public static string PAYMENT_TYPE = "PAYMENT_TYPE";
        public static string CARD_TYPE = "CARD_TYPE";
        public static string PAYMENT_ACTION_TYPE = "PAYMENT_ACTION_TYPE";
        public static string CATEGORY_TYPE = "CATEGORY_TYPE";
        public static string TRANSFER_REASON= "TRANSFER_REASON";
        public static string TRANSFER_TYPE = "TRANSFER_TYPE";
        public static string DISCOUNT_TYPE = "DISCOUNT_TYPE";
        public static string DISCOUNT_APPLY_ON = "DISCOUNT_APPLY_ON";
        public static string PROMO_CATEGORY = "PROMO_CATEGORY";
        public static string COUNTER_TYPE = "COUNTER_TYPE";
        public static string PAYMENT_TYPE_GROUP = "PAYMENT_TYPE_GROUP";
        public static string TRANSFER_STATUS = "TRANSFER_STATUS";
        public static string TRANSFER_CONFIRM = "TRANSFER_CONFIRM";        
        public static string PO_STATUS = "PO_STATUS";
        public static string SUFIX_INVENTORY = "SUFIX_INVENTORY";
        public static string COUPON_GIFT_STATUS = "COUPON_GIFT_STATUS";
        public static string VOUCHER_STATUS = "VOUCHER_STATUS";
        public static string VOUCHER_TYPE = "VOUCHER_TYPE";

        // Item classification


        public static string ITEM_CLASS_BRAND = "BRAND";
        /// <summary>
        /// Each ITEM_CLASS_ key holds its own name without the prefix; for example,
        /// ITEM_CLASS_SUB_FRANCHISE is "SUB_FRANCHISE".
        /// </summary>
        public static string ITEM_CLASS_AXE = "AXE";
        public static string ITEM_CLASS_FRANCHISE = "FRANCHISE";
        public static string ITEM_CLASS_SUB_FRANCHISE = "SUB_FRANCHISE";
        public static string ITEM_CLASS_CATEGORY = "CATEGORY";
        public static string ITEM_CLASS_FUNCTION = "FUNCTION";
        public static string ITEM_CLASS_COLOR = "COLOR";


        public static string INV_CHECK_STATUS = "INV_CHECK_STATUS"; 

        // Calling Module
        public static string CALLING_STATUS = "CALLING_STATUS"; 
        /// <summary>
        /// Outside the ITEM_CLASS_ group, this is the only key whose value is not its own name:
        /// REPORT_CUSTOMER_TYPE holds "R_CUSTOMER_TYPE".
        /// </summary>
        public static string REPORT_CUSTOMER_TYPE = "R_CUSTOMER_TYPE";
        public static string QUESTION_TYPE= "QUESTION_TYPE";
        public static string RESPONSE_TYPE = "RESPONSE_TYPE";
        public static string PROCESS_TYPE = "PROCESS_TYPE";
        public static string SURVEY_GROUP = "SURVEY_GROUP";

    }
}
