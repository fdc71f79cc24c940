/*
 * Holds shared string keys, file extensions, dialog filters and numeric settings used across the
 * program, and reads single values from an XML configuration file next to the running assembly.
 * Most members are compile-time constants, so their values are copied into callers when those are
 * built. The static fields and the page-size property are instead read at the time they are used.
 * LoadXMLItem needs no prior setup and opens the file anew on every call.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using BriviRen.Framework;

namespace BriviRen.Common
{
    /// <summary>
    /// Only static members are declared, so callers use the class without creating an instance.
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// Tham số truyền vào crystal report
        /// </summary>
        public const string ASSEMBLY = "Assembly";
        /// <summary>
        /// These keys name the parts of a reflected call (assembly, namespace, class, method,
        /// parameter) passed to the report.
        /// </summary>
        public const string NAMESPACE = "Namespace";
        public const string CLASS = "ClassName";
        public const string METHOD = "Method";
        public const string PARAM = "Param";

        /// <summary>
        /// Not stored here: each read returns the current MAX_RECORD value from
        /// BriviRen.Framework.Constants.
        /// </summary>
        public static int MAX_ITEM_PER_PAGE { get { return BriviRen.Framework.Constants.MAX_RECORD; } }
        public static string PROMOTION_SAMPLE_REASON = string.Empty;
        public static string PROMOTION_CATEGORY = "PROMO_CATEGORY";
        /// <summary>
        /// //Cac loai cache su dung dynaProxy
        /// </summary>
        public const string AXIS_CACHE = "axis_cache";
        /// <summary>
        /// Cache names used with the dynamic proxy; they are plain string keys, so each must stay
        /// distinct from the others.
        /// </summary>
        public const string BRAND_CACHE = "brand_cache";
        public const string BA_CACHE = "ba_cache";
        public const string REGION_CACHE = "region_cache";
        public const string COUNTER_CACHE = "counter_cache";

        //Các tham số cấu hình cho báo cáo
        public const string CONDITION_ASSEMBLY = "BriviRen.Report.Condition.dll";
        public const string CONDITION_NAMESPACE = "BriviRen.Report.Condition.ConditionTemplate";
        public const string FILTER_ASSEMBLY = "BriviRen.Report.Filter.dll";
        public const string FILTER_NAMESPACE = "BriviRen.Report.Filter.Top";
        public const string REPORT_ASSEMBLY = "BriviRen.Report.dll";
        public const string REPORT_NAMESPACE = "BriviRen.Report.Provider";
        public const string SPREADSHEET = "SpreadSheetControl";

        //Các tham số cấu hình cho Analyzer
        public const string ANALYZER_CUBES = "report_cubes";
        public const string ANALYZER_DATABASE = "report_db_name";
        public const string ANALYZER_URL = "report_url";
        /// <summary>
        /// Unlike the const members, these store and threshold fields are mutable statics, so any
        /// code can change them and every later reader sees the new value.
        /// </summary>
        public static string BRIDATO_STORE = "BRIDATO";
        public static string VALVORIA_STORE = "VALVORIA";
        public static string CPD_STORE = "CPD";
        public static decimal WhoseSaleBillConstant = 30000000;
        public static int WhoseSaleQuantityConstant = 3;

        //Chuc danh CRM
        public const string PROMOTION_SPECIAL_VIEW = "Promotion_Special_View";
        public const string PROMOTION_SPECIAL_LIST = "Promotion_Special_List";
        public const string PHARMACY_PROMOTION_VIEW = "Pharmacy_Promotion_View";
        public const string PHARMACY_PROMOTION_LIST = "Pharmacy_Promotion_List";
        public const string CRM_PHARMACY_PROMOTION_VIEW = "CRM_Pharmacy_Promotion_View";
        public const string CRM_PHARMACY_PROMOTION_LIST = "CRM_Pharmacy_Promotion_List";
        public const string CRM_PROGRAM_VIEW = "CRM_PROMOTION";
        public const string CRM_PROGRAM_LIST = "CRM_S1_004";

        //Các converter dùng chung
        public const string GENDER_CONVERTER = "genderConverter";
        public const string MARITAL_CONVERTER = "maritalConverter";
        public const string STATUS_CONVERTER = "statusConverter";
        public const string BOOL_TO_VISIBILITY_CONVERTER = "BoolToVisibilityConverter";
        public const string REVERT_BOOL_CONVERTER = "revertBoolConverter";
        public const string PROMOTION_STATUS_CONVERTER = "promotionStatusConverter";
        public const string VOUCHER_STATUS_CONVERTER = "voucherStatusConverter";
        public const string PR_STATUS_CONVERTER = "prStatusConverter";
        public const string PO_STATUS_CONVERTER = "poStatusConverter";

        //Định nghĩa Template Code in ngầm
        public const string PRO_PRE_DIA = "PRO_PRE_DIA";

        //Định nghĩa file xlsx
        public const string EXCEL_2007 = "xlsx";

        /// <summary>
        /// Hằng số hệ thống
        /// </summary>
        public const string SYSTEM_SYNCHRONIZE = "SYSTEM_SYNCHRONIZE";
        public const string EXCEL = "xls";
        /// <summary>
        /// Returns the trimmed text of the first node matching xPath, or an empty string when
        /// nothing matches.
        /// </summary>
        public static string LoadXMLItem(string xPath)
        {
            // The path is built from the directory of the assembly containing this code, not from
            // the working directory, so the file must be deployed next to that assembly.
            string pathAssemblyFile = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "/ExtenalConfig.xml";

            XmlDocument xDoc = new XmlDocument();
            // The file is loaded on every call with no caching; a missing or malformed file makes
            // Load throw, and the exception reaches the caller.
            xDoc.Load(pathAssemblyFile);
            // The XPath is evaluated relative to the root element, so a relative expression such
            // as "Item/Name" looks under the root.
            XmlNodeList xNodeList = xDoc.DocumentElement.SelectNodes(xPath);
            string result = string.Empty;
            if (xNodeList != null && xNodeList.Count > 0)
            {
                // Line breaks are removed everywhere, not only at the ends: inner text "\r\n
                // abc\r\n" becomes "abc", and "a\r\nb" becomes "ab". When several nodes match,
                // only the first is used.
                result = xNodeList.Item(0).InnerText.Replace("\r", "").Replace("\n", "").Trim();
            }
            return result;
        }

        /// <summary>
        /// Thêm vào ngày 08/09/2015
        /// </summary>

        public const string DefaultExportDocExt = ".doc";
        public const string DefaultExportExt = ".xlsx";
        /// <summary>
        /// Extension lists are semicolon-separated with a leading dot on each entry, so
        /// ".xlsx;.xls" splits into two extensions.
        /// </summary>
        public const string Default = ".zip;.xlsx;.xls";
        public const string DefaultExportExt_2003 = ".xls";

        public const string DefaultImportExt = ".xlsx;.xls";
        public const string DefaultImportImg = ".png;.gif;.jpeg;.jpg";
        /// <summary>
        /// Dialog filters follow the "description|patterns" form used by file dialogs, with the
        /// patterns after the bar separated by semicolons.
        /// </summary>
        public const string ImportImgFilter = "Image files (*.png; *.gif; *.jpeg; *.jpg)|*.png;*.gif;*.jpeg;*jpg";
        public const string ImportFilter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
        public const string ExportFilter = "Excel Workbook (*.xlsx)|*.xlsx";
        public const string ExportDocFilter = "Word Document (*.doc)|*.doc";
        public const string AllFile = "All File (*.zip;*.xlsx;*.xls)|*.zip;*xlsx;*.xls";
        public const string ExportFilter_2003 = "Excel Workbook (*.xls)|*.xls";
        public const string PROMOTION_REJECT = "Promotion__Rejected";
        public const string PROMOTION_CHECK_PAY = "Promotion__Check_Pay";
        public const string PROMOTION_CHECK_F12 = "Promotion__Check_F12";
        public const string FREE_VOUCHER = "FREEVOUCHER";
        public const string LAST_INDEX = "LASTINDEX";
        public const string VOUCHER_NAME = "Voucher";
        public const string PR_V = "PR_V";

        /// <summary>
        /// Tìm hiểu thư viện các hàm hỗ trợ trong hệ thống
        /// </summary>
        public static string PROCUREMENT_SUPPORT_FORMULAR = "ABS,SIGN,GCD,LCM,SUM,POWER,SQRT,MOD,CEILING,EVEN,FLOOR,INT,MROUND,ODD,ROUND,,ROUNDDOWN,ROUNDUP,TRUNC,RAND,RANDBETWEEN,SUMIF,SUMSQ,EXP,LN,LOG,LOG10";
    }
}
