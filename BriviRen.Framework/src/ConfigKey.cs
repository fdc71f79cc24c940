/*
 * Collects the element names used as keys in the XML settings file, grouped into regions, with a
 * birthday and reminder group nested inside a larger one. Each value is a bare element name, so
 * when passed to the ConfigFileUtils methods it selects a direct child of the configuration root.
 * The string values, not the constant names, are what must match the file, and XPath matching is
 * case-sensitive. None of these names coincides with a ConfigSync field, so rewriting the file
 * through ConfigSync.UpdateConfigFile leaves no element stored under any of them.
 */
namespace BriviRen.Framework
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and only holds names.
    /// </summary>
    public static class ConfigKey
    {
        #region uAndon Key
        /// <summary>
        /// Strings here are written and compared exactly, so changing a value orphans any element
        /// already saved under the old name in existing files.
        /// </summary>
        public const string UPLOAD_TYPE = "upload_type";
        public const string UPLOAD_SCHEDULE_DURATION = "upload_schedule_duration";
        public const string DOWNLOAD_SCHEDULE_DURATION = "download_schedule_duration";
        public const string CLEANUP_AFTER_CLOSING_FLAG = "cleanup_after_closing_flag";

        #endregion
        #region uPOS Key
        public const string OVERWRITE_ON_DISCOUNT_BILL_FLAG = "overwrite_on_discount_bill_flag";
        public const string OVERWRITE_ON_DISCOUNT_ITEM_FLAG = "overwrite_on_discount_item_flag";
        public const string OVERWRITE_ON_CHANGE_PRICE_FLAG = "overwrite_on_change_price_flag";
        public const string OVERWRITE_ON_RETURN_ITEM_FLAG = "overwrite_on_return_item_flag";
        public const string OVERWRITE_ON_EDIT_PAYIN_FLAG = "overwrite_on_edit_payin_flag";
        public const string OVERWRITE_ON_EDIT_PAYOUT_FLAG = "overwrite_on_edit_payout_flag";
        public const string AUTO_RELOGIN_FLAG = "auto_relogin_flag";
        public const string PROMPT_SALESMAN_FLAG = "prompt_salesman_flag";
        public const string PROMPT_PRINT_RECEIPT_FLAG = "prompt_print_receipt_flag";
        public const string PROMPT_CUSTOMER_FLAG = "prompt_customer_flag";
        public const string PROMPT_CLOSE_SCREEN_FLAG = "prompt_close_screen_flag";
        public const string PRINTING_NUM_BILL = "printing_num_bill";
        public const string PRINTING_NUM_DEPOSIT_RECEIPT = "printing_num_deposit_receipt";
        public const string PRINTING_NUM_SERVICE_RECEIPT = "printing_num_service_receipt";
        /// <summary>
        /// The spelling transfert is part of the stored element name and must stay as written to
        /// keep matching existing files.
        /// </summary>
        public const string PRINTING_NUM_TRANSFERT_RECEIPT = "printing_num_transfert_receipt";

        #region Birthday
        public const string UPDATE_DATE = "update_date";
        public const string CUSTOMER_BIRTHDAY_CHECK_TIME = "customer_birthday_check_time";
        public const string CUSTOMER_VIP_CHECK_TIME = "customer_vip_check_time";
        public const string REPRINT_BARCODE_CHECK_TIME = "reprint_barcode_check_time";
        /// <summary>
        /// The four numbered keys are separate elements, each read or written on its own; there is
        /// no list form for them.
        /// </summary>
        public const string SEND_DAILY_SALES_REPORT_CHECK_TIME_1 = "send_daily_sales_report_check_time_1";
        public const string SEND_DAILY_SALES_REPORT_CHECK_TIME_2 = "send_daily_sales_report_check_time_2";
        public const string SEND_DAILY_SALES_REPORT_CHECK_TIME_3 = "send_daily_sales_report_check_time_3";
        public const string SEND_DAILY_SALES_REPORT_CHECK_TIME_4 = "send_daily_sales_report_check_time_4";
        public const string CUSTOMER_BIRTHDAY_CHECK_FLAG = "customer_birthday_check_flag";
        public const string CUSTOMER_VIP_CHECK_FLAG = "customer_vip_check_flag";
        public const string REPRINT_BARCODE_CHECK_FLAG = "reprint_barcode_check_flag";
        public const string SEND_DAILY_SALES_REPORT_CHECK_FLAG = "send_daily_sales_report_check_flag";
        public const string CUSTOMER_BIRTHDAY_REMINDER_BEFORE_DURATION = "customer_birthday_reminder_before_duration";
        public const string CUSTOMER_VIP_REMINDER_BEFORE_DURATION = "customer_vip_reminder_before_duration";
        public const string SEND_DAILY_SALES_TO = "send_daily_sales_to";
        public const string SEND_DAILY_SALES_SUBJECT = "send_daily_sales_subject";
        public const string REPORT_TYPES = "report_types";
        #endregion

        /// <summary>
        /// The Birthday region has closed above, so these and the following constants sit in the
        /// enclosing region again, up to its end.
        /// </summary>
        public const string SELL_NOT_EXIST_ITEM_FLAG = "sell_not_exist_item_flag";
        public const string SELL_NEGATIVE_QTY_FLAG = "sell_negative_qty_flag";
        public const string SYNC_CONFIG_FLAG = "sync_config_flag";
        /// <summary>
        /// This is static readonly rather than const, so the value is read at run time instead of
        /// being copied into callers at compile time. It also cannot serve as a switch case label
        /// or an attribute argument.
        /// </summary>
        public static readonly string DOWNLOAD_URL = "download_url";
        public const string EXCHANGE_RATE = "exchange_rate";
        public const string ALLOW_PRINT_DISCOUNT_FLAG = "allow_print_discount_flag";

        #region Approval
        /// <summary>
        /// Mixed case is part of these three element names; because XPath matches case-sensitively,
        /// an element spelled crm_feedback_expired_delay would not be found.
        /// </summary>
        public const string CRM_FEEDBACK_EXPIRED_DELAY = "CRM_feedback_expired_delay";
        public const string PR_APPROVE_EXPIRED_DELAY = "PR_approve_expired_delay";
        public const string PP_ALERT_MAILLIST = "PP_alert_maillist";

        #endregion

        /// <summary>
        /// This is also static readonly, unlike its neighbour DB_VERSION, with the same run-time
        /// lookup and the same limits on use in case labels.
        /// </summary>
        public static readonly string POS_VERSION = "pos_version";
        /// <summary>
        /// A const value is copied into each compiled caller, so a change reaches other assemblies
        /// only once they are rebuilt.
        /// </summary>
        public const string DB_VERSION = "db_version";
        public const string SALES_ORG = "sales_org";
        /// <summary>
        /// The constant name and its value differ in spelling and wording; the stored element is
        /// merge_bill_item_flag.
        /// </summary>
        public const string MERGRE_BILL_ITEM = "merge_bill_item_flag";
        /// <summary>
        /// Here, and at REQUIRED_SOURCE_ORIGIN and POS_CAN_EDIT_CUSTOMER_IF_HAVE_DATA, the element
        /// name does not follow the constant name, so search the file by value, not by name.
        /// </summary>
        public const string SHOW_CRM_POINTS_ON_BILL = "show_crm_points_bill_flag";
        public const string APPLY_PROMOTION_KHS = "apply_promotion_khs_flag";
        public const string REQUIRED_SOURCE_ORIGIN = "required_customer_source_flag";
        public const string CLIENT_VERSION = "client_version";
        public const string RETURN_BILL_MAX_TYPE = "return_bill_max_type";
        public const string RETURN_BILL_MAX_VALUE = "return_bill_max_value";
        public const string INSTALLATION_CODE = "installation_code";
        public const string ADD_REWARD_WHEN_BUYING = "add_reward_when_buying";
        public const string POS_CAN_EDIT_CUSTOMER_IF_HAVE_DATA = "pos_edit_customer_flag";
        public const string DAILY_REPORT_SCHEDULER_HOUR = "daily_report_scheduler_hour";
        public const string DAILY_REPORT_SCHEDULER_MINUTE = "daily_report_scheduler_minute";
        public const string DAILY_REPORT_TO_EMAILS = "daily_report_to_emails";
        public const string DAILY_REPORT_COUNTERS = "daily_report_counters";
        public const string AUTO_CONFIRM_TRANSFER_FLAG = "auto_confirm_transfer_flag";
        /// <summary>
        /// ConfigFileUtils stores values as plain inner text, without the getAESValue conversion
        /// that ConfigSync.Load applies to its two password fields.
        /// </summary>
        public const string EXPORT_CUSTOMER_APPROVAL_PASSWORD = "export_customer_approval_password";
        public const string MAXIMUM_REDEEM_PTS_BY_YEAR = "maximum_redeem_pts_by_year";
        public const string APPROVAL_LIST = "approval_list";
        public const string PROMOTION_APPROVAL_FLAG = "promotion_approval_flag";
        public const string TRANSFER_APPROVAL_FLAG = "transfer_approval_flag";
        public const string RETURN_REQUEST_APPROVAL_FLAG = "return_request_approval_flag";
        public const string CONFIG_SAMPLE_MATERIAL_TYPES = "sample_material_types";
        public const string AUTO_GENERATE_SERVICE_CARD_FLAG = "auto_generate_service_card_flag";
        public const string SERVICE_CARD_EXPIRY_DURATION = "service_card_expiry_duration";

        public const string VOUCHER_EXPIRY_DURATION = "voucher_expiry_duration";
        public const string VOUCHER_APPROVAL_FLAG = "voucher_approval_flag";

        public const string SALE_RECEIPT_UPC_COLUMN = "sale_receipt_upc_col";
        #endregion
    }
}
