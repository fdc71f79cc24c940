/*
 * Holds string constants for reports: a template path, key names, short condition codes, type
 * codes and further named keys. Because these are const, each value is copied into every assembly
 * that uses it at build time. Changing a value therefore requires rebuilding those assemblies.
 */
using System;

namespace BriviRen.Common.Report
{
    public class ReportConstants
    {
        /// <summary>
        /// Verbatim string: the leading slash and the space in the file name are part of the value.
        /// </summary>
        public const String STAFF_REPORT_TEMPLATE = @"/ReportTemplate/Staff Report.xlsx";

        public const string CONDITION = "condition";
        public const string FILTER = "filter";
        public const string ID = "id";
        public const string NAME = "name";
        public const string FIELD_NAME = "field_name";
        public const string PARAMS = "params";
        public const string REPORT_PROVIDER = "Provider";

        //     Condition
        public const string BRAND = "bd";
        public const string BA = "ba";
        public const string AXIS = "as";
        public const string COUNTER = "ct";
        public const string COUNTER_BRAND = "cb";
        public const string REGION = "gn";
        public const string FRANCHISE = "fc";
        public const string FRANCHISE_MARKETING = "fm";
        public const string CATEGORY = "cy";
        public const string MATERIAL_CODE = "mt";
        public const string UPC = "up";
        public const string COUNTER_STATUS = "cs";
        public const string AXE_GROUP = "ap";
        public const string BA_OPERATING_DAY = "bo";
        public const string COUNTER_OPERATING_DAY = "co";
        public const string VOUCHER_STATUS = "vc";
        public const string FILER_PARSE_CONSTANT = "ft";
        public const string BILL_VALUE_RANGE = "bv";
        public const string PROMOTION_NAME = "pn";
        public const string CUSTOMER_TYPE = "cusType";
        public const string INVENTORY_TYPE = "invType";
        /// <summary>
        /// These three type codes are digits held as strings, so they compare as text, not as
        /// numbers.
        /// </summary>
        public const string TYPE_COUNTER = "0";
        public const string TYPE_BOUTIQUE = "1";
        public const string YTD_COUNTER = "2";

        public const string EXCEL_PIVOT = "ExcelPivot";
        public const string MEASURE = "Measure";

        public const string PHARMACY = "ph";
        public const string CUSTOMER_CLASS = "customerClass";
        public const string SURVEY_NAME = "surveyname";

        public const string CUSTOMER_CODE = "cusCode";
        public const string VOUCHER_TYPE = "voucherType";

        public const string PO_NUMBER = "poNumber";
        public const string DO_NUMBER = "doNumber";
        public const string SRC_STORE = "srcStore";
        public const string DES_STORE = "desStore";
        public const string SRC_SUFIX_INVENTORY = "srcSufixInventory";
        public const string DES_SUFIX_INVENTORY = "desSufixInventory";
        public const string TRANSFER_TYPE = "transferType";
        public const string SUFIX_INVENTORY = "sufixInventory";

        public const string CONSENT_FORM_STATUS = "consentAt";
        public const string HIGH_VALUE_TRANSACTION = "transactionValue";
    }
}
