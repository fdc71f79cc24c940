/*
 * Names the resource keys that the language.xaml dictionaries define, and LanguageManager turns
 * them into display text. ChangeLanguage loads the dictionary in a SupportLanguages folder and
 * merges it into the application resources on the UI thread. GetResource, GetResources and the
 * Warning, Information and Question properties then resolve keys from this class against the
 * merged dictionaries. Most keys are const strings copied into callers at compile time, a middle
 * block is public static fields read at run time, and SalesPerformance holds a shared int
 * unrelated to lookups. An unknown key gives GetResource an empty string but makes the
 * FindResource-based members throw.
 */
using System.Windows;

namespace BriviRen.Language
{
    /// <summary>
    /// Holds the keys used to look up captions and messages in the language.xaml resource
    /// dictionaries. Each value must match an x:Key present in every language file. Resource lookup
    /// compares keys exactly and is case-sensitive, so the string value matters and the member name
    /// does not.
    /// </summary>
    public class LanguageKeys
    {
        #region POSMax
        /// <summary>
        /// The value differs from the member name, so search the dictionaries by the value when
        /// editing the text.
        /// </summary>
        public const string POS_MAXITEM_SELECTED = "Message_Selected_Item_Exceed";
        #endregion POSMax

        #region Promotion Choosing

        /// <summary>
        /// Const values are compiled into every assembly that reads them. Changing one means
        /// rebuilding those assemblies, or they keep looking up the old key.
        /// </summary>
        public const string PRO_CHOOSING_ERR1 = "PRO_CHOOSING_ERR1";
        /// <summary>
        /// ERR2 to ERR4 follow ERR1: each value equals its member name. Renaming a member is
        /// harmless, but editing a value points every caller at a different dictionary entry.
        /// PRO_CHOOSING_ERR6 belongs to this series but is declared far below as a static field.
        /// </summary>
        public const string PRO_CHOOSING_ERR2 = "PRO_CHOOSING_ERR2";
        public const string PRO_CHOOSING_ERR3 = "PRO_CHOOSING_ERR3";
        public const string PRO_CHOOSING_ERR4 = "PRO_CHOOSING_ERR4";

        #endregion Promotion Choosing

        #region Staff
        /// <summary>
        /// AddStaff, EditStaff and StaffList use plain names with no _Title suffix, while the
        /// DisplayStaff_Title key sits in the master data block below, so staff entries are spread
        /// over both naming styles.
        /// </summary>
        public const string AddStaff = "AddStaff";
        public const string EditStaff = "EditStaff";
        public const string StaffList = "StaffList";
        /// <summary>
        /// The value is spelled "StaffID" with capitals, unlike the member name. Keys are
        /// case-sensitive, so the dictionaries must use this exact spelling.
        /// </summary>
        public const string StaffId = "StaffID";
        /// <summary>
        /// Looked up with GetResource, a confirm key missing from the active dictionaries yields an
        /// empty string rather than an exception, so a forgotten entry appears as blank text
        /// instead of failing; GetResources throws for the same key.
        /// </summary>
        public const string StaffDeleteConfirm = "StaffDeleteConfirm";
        public const string StaffRestoreConfirm = "StaffRestoreConfirm";
        #endregion

        #region Controls
        /// <summary>
        /// The region is named Controls but its keys carry the PRO_RW_ prefix, numbered 1 to 7;
        /// search the dictionaries by that prefix. Each number is its own key, so adding
        /// PRO_RW_ERR8 means a new constant and a new entry in every language file.
        /// </summary>
        public const string PRO_RW_ERR1 = "PRO_RW_ERR1";
        public const string PRO_RW_ERR2 = "PRO_RW_ERR2";
        public const string PRO_RW_ERR3 = "PRO_RW_ERR3";
        public const string PRO_RW_ERR4 = "PRO_RW_ERR4";
        public const string PRO_RW_ERR5 = "PRO_RW_ERR5";
        public const string PRO_RW_ERR6 = "PRO_RW_ERR6";
        public const string PRO_RW_ERR7 = "PRO_RW_ERR7";
        #endregion Controls

        #region POS
        /// <summary>
        /// POS_BTN_001 and POS_BTN_002 are separate from the MSG_POS_ message series, though a
        /// search for "POS_" matches both families.
        /// </summary>
        public const string POS_BTN_001 = "POS_BTN_001";
        public const string POS_BTN_002 = "POS_BTN_002";
        #endregion POS

        #region Report Analyzer
        /// <summary>
        /// The value is shorter than the member name, so the dictionary entry is keyed "ANALYZER".
        /// </summary>
        public const string ANALYZER_REPORT = "ANALYZER";
        /// <summary>
        /// Unlike ANALYZER_REPORT just above, INTERACTIVE keeps a value equal to its member name.
        /// </summary>
        public const string INTERACTIVE = "INTERACTIVE";
        #endregion Report Analyzer

        #region Replenishment

        /// <summary>
        /// The A, E and L suffixes recur on the ReplenishmentProgram_ and PurchasingRequest_ keys,
        /// giving each screen family one key per suffix; PurchasingRequest_ adds an APR suffix as
        /// well.
        /// </summary>
        public const string Replenishment_A = "Replenishment_A";
        public const string Replenishment_E = "Replenishment_E";
        public const string Replenishment_L = "Replenishment_L"; 
        #endregion Replenishment

        #region Replenishment Program

        /// <summary>
        /// A search for the ReplenishmentProgram_ prefix also finds the NATION_* map keys further
        /// down, which share it.
        /// </summary>
        public const string ReplenishmentProgram_A = "ReplenishmentProgram_A";
        public const string ReplenishmentProgram_E = "ReplenishmentProgram_E";
        public const string ReplenishmentProgram_L = "ReplenishmentProgram_L";
        #endregion Replenishment Program

        #region Replenishment Adjustment

        /// <summary>
        /// Each RV_ member expands to a key starting with "ReplenishmentVariance_A_". The _D
        /// members are separate keys, each paired with the key of the same stem.
        /// </summary>
        public const string RV_A_RLT = "ReplenishmentVariance_A_RLT";
        public const string RV_A_RLT_D = "ReplenishmentVariance_A_RLT_D";
        public const string RV_A_AMSO = "ReplenishmentVariance_A_AMSO";
        public const string RV_A_AMSO_D = "ReplenishmentVariance_A_AMSO_D";
        public const string RV_A_RCD = "ReplenishmentVariance_A_RCD";
        public const string RV_A_RCD_D = "ReplenishmentVariance_A_RCD_D";
        public const string RV_A_SCD = "ReplenishmentVariance_A_SCD";
        public const string RV_A_SCD_D = "ReplenishmentVariance_A_SCD_D";
        /// <summary>
        /// Product_Class, Material_Code and Barcode have no _D partner. The same
        /// ReplenishmentVariance_A_ prefix continues with MS, CS, SWH and GIT in a later region,
        /// declared there as static fields instead of constants.
        /// </summary>
        public const string RV_A_Product_Class = "ReplenishmentVariance_A_Product_Class";
        public const string RV_A_Material_Code = "ReplenishmentVariance_A_Material_Code";
        public const string RV_A_Barcode = "ReplenishmentVariance_A_Barcode";
        #endregion Replenishment Adjustment

        #region Purchase Request
        /// <summary>
        /// PurchasingRequest_ keys are constants, but PurchasingPlanning_ and PurchasingOrder_,
        /// with L and V suffixes, sit in a second region of the same name further down as static
        /// fields.
        /// </summary>
        public const string PurchasingRequest_A = "PurchasingRequest_A";
        public const string PurchasingRequest_E = "PurchasingRequest_E";
        public const string PurchasingRequest_APR = "PurchasingRequest_APR";
        public const string PurchasingRequest_L = "PurchasingRequest_L";
        #endregion

        #region Report
        public const string BA_OPERATING_DAY = "BA_OPERATING_DAY";
        public const string COUNTER_OPERATING_DAY = "COUNTER_OPERATING_DAY";
        public const string MTD = "MTD";
        public const string YTD = "YTD";
        public const string ROLLING = "ROLLING";
        /// <summary>
        /// COUNTER_BRAND here and CounterBrandTitle in the master data block are different keys
        /// with different spellings and casing.
        /// </summary>
        public const string COUNTER_BRAND = "COUNTER_BRAND";
        public const string AGE_GROUP = "AGE_GROUP";
        #endregion Report

        #region Map
        /// <summary>
        /// These map regions reuse the "ReplenishmentProgram_" prefix rather than a map-specific
        /// one. Their dictionary entries sit under that prefix.
        /// </summary>
        public const string NATION_WIDE = "ReplenishmentProgram_NationWide";
        /// <summary>
        /// The member names use a NATION_ prefix that appears nowhere in the values; South, North
        /// and Center are the endings to look for.
        /// </summary>
        public const string NATION_SOUTH = "ReplenishmentProgram_South";
        public const string NATION_NORTH = "ReplenishmentProgram_North";
        public const string NATION_CENTER = "ReplenishmentProgram_Center";
        #endregion end Map

        #region Bonus
        /// <summary>
        /// BONUS_FREE_SERVICE and BONUS_FREE_SERVICE_CARD are distinct keys even though one is a
        /// prefix of the other; exact matching never falls back from the longer key to the shorter.
        /// </summary>
        public const string BONUS_FREE_GIFT = "BONUS_FREE_GIFT";
        public const string BONUS_FREE_SERVICE = "BONUS_FREE_SERVICE";
        public const string BONUS_FREE_SERVICE_CARD = "BONUS_FREE_SERVICE_CARD";

        /// <summary>
        /// COUNTER and DELETE_PP_CONFIRM sit in the Bonus region without a BONUS_ prefix.
        /// DELETE_PP_CONFIRM maps to mixed-case "Delete_PP_Confirm", the same pattern as
        /// DELETE_PO_CONFIRM and DELETE_PR_CONFIRM below.
        /// </summary>
        public const string COUNTER = "COUNTER";
        public const string DELETE_PP_CONFIRM = "Delete_PP_Confirm";
        /// <summary>
        /// These member names are mixed case but every value is upper case, so the dictionaries
        /// must spell, for example, "BONUS_APPLIED_SUCCESS_HIT_LIMIT_NOTE" entirely in capitals.
        /// </summary>
        public const string Bonus_Applied = "BONUS_APPLIED";
        public const string Bonus_Applied_Success = "BONUS_APPLIED_SUCCESS";
        public const string Bonus_Applied_Unsuccess = "BONUS_APPLIED_UNSUCCESS";
        public const string Bonus_Applied_Unsuccess_Other = "BONUS_APPLIED_UNSUCCESS_OTHER";
        public const string Bonus_Applied_Unsuccess_Exceed_Limit = "BONUS_APPLIED_UNSUCCESS_EXCEED_LIMIT";
        public const string Bonus_Applied_Success_Hit_Limit = "BONUS_APPLIED_SUCCESS_HIT_LIMIT";
        public const string Bonus_Applied_Success_Hit_Limit_Note = "BONUS_APPLIED_SUCCESS_HIT_LIMIT_NOTE";
        public const string Bonus_Applied_Name = "BONUS_APPLIED_NAME";
        public const string BONUS_VOUCHER_NO = "BONUS_VOUCHER_NO";
        public const string BONUS_VOUCHER_IMPORT = "BONUS_VOUCHER_IMPORT";
        public const string BONUS_VOUCHER_PROMOTION_NAME = "BONUS_VOUCHER_PROMOTION_NAME";
        /// <summary>
        /// INPUT_SERIAL_NO, INPUT_SERIAL_NO_NAME and INPUT_SERIAL_NO_CODE are three independent
        /// keys; removing the base entry does not affect the other two.
        /// </summary>
        public const string INPUT_SERIAL_NO = "INPUT_SERIAL_NO";
        public const string INPUT_SERIAL_NO_NAME = "INPUT_SERIAL_NO_NAME";
        public const string INPUT_SERIAL_NO_CODE = "INPUT_SERIAL_NO_CODE";
        #endregion end Bonus

        #region Home
        /// <summary>
        /// The value is "Home" with only its first letter capitalized, so an upper-case HOME entry
        /// in a dictionary would not match.
        /// </summary>
        public const string HOME = "Home";

        #endregion

        #region Messages
        /// <summary>
        /// MSG_POS_044 sits apart from the numbered POS series, but it is an ordinary key like the
        /// others.
        /// </summary>
        public const string MSG_POS_044 = "MSG_POS_044";
        /// <summary>
        /// Lookups search the newest merged dictionary first and fall back to older ones. After
        /// switching to English, then Vietnamese, then English again, a key present only in the
        /// Vietnamese file still resolves to Vietnamese text, so a key left out of one file can go
        /// unnoticed.
        /// </summary>
        public const string MSG_COM_001 = "MSG_COM_001";
        public const string MSG_COM_002 = "MSG_COM_002";
        public const string MSG_COM_003 = "MSG_COM_003";
        public const string MSG_COM_004 = "MSG_COM_004";
        public const string MSG_COM_005 = "MSG_COM_005";
        public const string MSG_COM_006 = "MSG_COM_006";
        public const string MSG_COM_007 = "MSG_COM_007";
        public const string MSG_COM_008 = "MSG_COM_008";

        /// <summary>
        /// MSG_REP_003 is declared apart from 001 and 002, at the end of this region.
        /// </summary>
        public const string MSG_REP_001 = "MSG_REP_001";
        public const string MSG_REP_002 = "MSG_REP_002";

        public const string MSG_INP_001 = "MSG_INP_001";
        public const string MSG_INP_002 = "MSG_INP_002";
        public const string MSG_INP_003 = "MSG_INP_003";
        public const string MSG_INP_004 = "MSG_INP_004";
        public const string MSG_INP_005 = "MSG_INP_005";
        public const string MSG_INP_006 = "MSG_INP_006";
        public const string MSG_INP_007 = "MSG_INP_007";
        public const string MSG_INP_008 = "MSG_INP_008";
        public const string MSG_INP_009 = "MSG_INP_009";
        public const string MSG_INP_010 = "MSG_INP_010";
        public const string MSG_INP_011 = "MSG_INP_011";

        public const string MSG_IMA_001 = "MSG_IMA_001";
        public const string MSG_IMA_002 = "MSG_IMA_002";
        public const string MSG_IMA_003 = "MSG_IMA_003";

        public const string MSG_IMP_001 = "MSG_IMP_001";
        public const string MSG_IMP_003 = "MSG_IMP_003";
        public const string MSG_IMP_004 = "MSG_IMP_004";
        public const string MSG_IMP_005 = "MSG_IMP_005";
        public const string MSG_IMP_006 = "MSG_IMP_006";
        public const string MSG_IMP_007 = "MSG_IMP_007";
        public const string MSG_IMP_008 = "MSG_IMP_008";
        public const string MSG_IMP_009 = "MSG_IMP_009";

        public const string MSG_EXP_001 = "MSG_EXP_001";
        public const string MSG_EXP_002 = "MSG_EXP_002";
        public const string MSG_EXP_003 = "MSG_EXP_003";

        public const string MSG_DAT_001 = "MSG_DAT_001";
        public const string MSG_DAT_002 = "MSG_DAT_002";
        public const string MSG_DAT_003 = "MSG_DAT_003";
        public const string MSG_DAT_004 = "MSG_DAT_004";
        public const string MSG_DAT_005 = "MSG_DAT_005";
        public const string MSG_DAT_006 = "MSG_DAT_006";
        /// <summary>
        /// The "_R" suffix makes this a distinct key from MSG_DAT_006, so it needs its own entry in
        /// every language file.
        /// </summary>
        public const string MSG_DAT_006_R = "MSG_DAT_006_R";
        public const string MSG_DAT_007 = "MSG_DAT_007";
        public const string MSG_DAT_008 = "MSG_DAT_008";
        public const string MSG_DAT_009 = "MSG_DAT_009";
        public const string MSG_DAT_010 = "MSG_DAT_010";
        public const string MSG_DAT_011 = "MSG_DAT_011";

        /// <summary>
        /// MSG_POS_001 to 041 are here. 044 opens this region, and 045 and 046 follow much later as
        /// static fields, so search the whole class for a POS message number before adding one.
        /// </summary>
        public const string MSG_POS_001 = "MSG_POS_001";
        public const string MSG_POS_002 = "MSG_POS_002";
        public const string MSG_POS_003 = "MSG_POS_003";
        public const string MSG_POS_004 = "MSG_POS_004";
        public const string MSG_POS_005 = "MSG_POS_005";
        public const string MSG_POS_006 = "MSG_POS_006";
        public const string MSG_POS_007 = "MSG_POS_007";
        public const string MSG_POS_008 = "MSG_POS_008";
        public const string MSG_POS_009 = "MSG_POS_009";
        public const string MSG_POS_010 = "MSG_POS_010";
        public const string MSG_POS_011 = "MSG_POS_011";
        public const string MSG_POS_012 = "MSG_POS_012";
        public const string MSG_POS_013 = "MSG_POS_013";
        public const string MSG_POS_014 = "MSG_POS_014";
        public const string MSG_POS_015 = "MSG_POS_015";
        public const string MSG_POS_016 = "MSG_POS_016";
        public const string MSG_POS_017 = "MSG_POS_017";
        public const string MSG_POS_018 = "MSG_POS_018";
        public const string MSG_POS_019 = "MSG_POS_019";
        public const string MSG_POS_020 = "MSG_POS_020";
        public const string MSG_POS_021 = "MSG_POS_021";
        public const string MSG_POS_022 = "MSG_POS_022";
        public const string MSG_POS_023 = "MSG_POS_023";
        public const string MSG_POS_024 = "MSG_POS_024";
        public const string MSG_POS_025 = "MSG_POS_025";
        public const string MSG_POS_026 = "MSG_POS_026";
        public const string MSG_POS_027 = "MSG_POS_027";
        public const string MSG_POS_028 = "MSG_POS_028";
        public const string MSG_POS_029 = "MSG_POS_029";
        public const string MSG_POS_030 = "MSG_POS_030";
        public const string MSG_POS_031 = "MSG_POS_031";
        public const string MSG_POS_032 = "MSG_POS_032";
        public const string MSG_POS_033 = "MSG_POS_033";
        public const string MSG_POS_034 = "MSG_POS_034";
        public const string MSG_POS_035 = "MSG_POS_035";
        public const string MSG_POS_036 = "MSG_POS_036";
        public const string MSG_POS_037 = "MSG_POS_037";
        public const string MSG_POS_038 = "MSG_POS_038";
        public const string MSG_POS_039 = "MSG_POS_039";
        public const string MSG_POS_040 = "MSG_POS_040";
        public const string MSG_POS_041 = "MSG_POS_041";

        public const string MSG_PRO_001 = "MSG_PRO_001";
        public const string MSG_PRO_002 = "MSG_PRO_002";
        public const string MSG_PRO_003 = "MSG_PRO_003";
        public const string MSG_PRO_004 = "MSG_PRO_004";
        public const string MSG_PRO_005 = "MSG_PRO_005";

        /// <summary>
        /// MSG_LOG runs from 001 to 018 here; MSG_LOG_021 is declared later as a static field.
        /// </summary>
        public const string MSG_LOG_001 = "MSG_LOG_001";
        public const string MSG_LOG_002 = "MSG_LOG_002";
        public const string MSG_LOG_003 = "MSG_LOG_003";
        public const string MSG_LOG_004 = "MSG_LOG_004";
        public const string MSG_LOG_005 = "MSG_LOG_005";
        public const string MSG_LOG_006 = "MSG_LOG_006";
        public const string MSG_LOG_007 = "MSG_LOG_007";
        public const string MSG_LOG_008 = "MSG_LOG_008";
        public const string MSG_LOG_009 = "MSG_LOG_009";
        public const string MSG_LOG_010 = "MSG_LOG_010";
        public const string MSG_LOG_011 = "MSG_LOG_011";
        public const string MSG_LOG_012 = "MSG_LOG_012";
        public const string MSG_LOG_013 = "MSG_LOG_013";
        public const string MSG_LOG_014 = "MSG_LOG_014";
        public const string MSG_LOG_015 = "MSG_LOG_015";
        public const string MSG_LOG_016 = "MSG_LOG_016";
        public const string MSG_LOG_017 = "MSG_LOG_017";
        public const string MSG_LOG_018 = "MSG_LOG_018";

        public const string MSG_MAS_001 = "MSG_MAS_001";

        public const string MSG_LOY_001 = "MSG_LOY_001";

        /// <summary>
        /// MSG_PUR_001 to 009 are constants; 010 to 012 follow further down as static fields.
        /// </summary>
        public const string MSG_PUR_001 = "MSG_PUR_001";
        public const string MSG_PUR_002 = "MSG_PUR_002";
        public const string MSG_PUR_003 = "MSG_PUR_003";
        public const string MSG_PUR_004 = "MSG_PUR_004";
        public const string MSG_PUR_005 = "MSG_PUR_005";
        public const string MSG_PUR_006 = "MSG_PUR_006";
        public const string MSG_PUR_007 = "MSG_PUR_007";
        public const string MSG_PUR_008 = "MSG_PUR_008";
        public const string MSG_PUR_009 = "MSG_PUR_009";

        /// <summary>
        /// MSG_NOT_001 to MSG_NOT_014 form one block with no later continuation in this class.
        /// </summary>
        public const string MSG_NOT_001 = "MSG_NOT_001";
        public const string MSG_NOT_002 = "MSG_NOT_002";
        public const string MSG_NOT_003 = "MSG_NOT_003";
        public const string MSG_NOT_004 = "MSG_NOT_004";
        public const string MSG_NOT_005 = "MSG_NOT_005";
        public const string MSG_NOT_006 = "MSG_NOT_006";
        public const string MSG_NOT_007 = "MSG_NOT_007";
        public const string MSG_NOT_008 = "MSG_NOT_008";
        public const string MSG_NOT_009 = "MSG_NOT_009";
        public const string MSG_NOT_010 = "MSG_NOT_010";
        public const string MSG_NOT_011 = "MSG_NOT_011";
        public const string MSG_NOT_012 = "MSG_NOT_012";
        public const string MSG_NOT_013 = "MSG_NOT_013";
        public const string MSG_NOT_014 = "MSG_NOT_014";

        public const string MSG_VOU_001 = "MSG_VOU_001";
        public const string MSG_VOU_002 = "MSG_VOU_002";
        public const string MSG_VOU_003 = "MSG_VOU_003";
        public const string MSG_VOU_004 = "MSG_VOU_004";
        public const string MSG_VOU_005 = "MSG_VOU_005";
        public const string MSG_VOU_006 = "MSG_VOU_006";
        public const string MSG_VOU_007 = "MSG_VOU_007";

        public const string MSG_REP_003 = "MSG_REP_003";

        #endregion

        /// <summary>
        /// Promotion special
        /// </summary>
        public const string PROMOTION_SPECIAL_VIEW = "PRO_SPC_001";
        /// <summary>
        /// PROMOTION_SPECIAL_EDIT and PROMOTION_SPECIAL_LIST use PRO_SPC_002 and PRO_SPC_004;
        /// EDIT_VOUCHER further down takes PRO_SPC_005 from the same series.
        /// </summary>
        public const string PROMOTION_SPECIAL_EDIT = "PRO_SPC_002";
        public const string PROMOTION_SPECIAL_LIST = "PRO_SPC_004";
        /// <summary>
        /// CONFIRMDELETEALL and DELETEALLCOMPLETE look like DELETE_ALL_PROMOTION_CONFIRM and
        /// DELETE_ALL_COMPLETE below, but those map to PRO_S1_006 and PRO_S1_007. DELETEALLCOMPLETE
        /// and DELETE_ALL_COMPLETE differ only by underscores, yet they select different entries.
        /// </summary>
        public const string CONFIRMDELETEALL = "ConfirmDeleteAll";
        public const string DELETEALLCOMPLETE = "DeleteAllComplete";
        public const string IMPORTINVALIDREQUIRE = "ImportInvalidRequire";
        /// <summary>
        /// SELECT_APPROVER, NO_TITLE_CODE and REJECT_NOTE_TITLE carry values unlike their names:
        /// "PleaseSelectApprover", "NoTitleCodeExist" and "RejectNote".
        /// </summary>
        public const string SELECT_APPROVER = "PleaseSelectApprover";
        public const string NO_TITLE_CODE = "NoTitleCodeExist";
        public const string ErrorPromotionCreation = "ErrorPromotionCreation";
        public const string REJECT_NOTE_TITLE = "RejectNote";

        /// <summary>
        /// This is process-wide static state, not a resource key. Every reader in the application
        /// sees the last value set.
        /// </summary>
        private static int _SalesPerformance;
        /// <summary>
        /// Before any assignment the property reads 0, the default of a static int field.
        /// </summary>
        public static int SalesPerformance
        {
            get { return _SalesPerformance; }
            // The setter stores any int as given, zero and negatives included, with no range
            // check.
            set { _SalesPerformance = value; }
        }


        /// <summary>
        /// From here on the members are static fields rather than constants. Callers read them at
        /// run time, so any code can reassign them and change which key later lookups use.
        /// </summary>
        public static string PRO_CHOOSING_ERR6 = "PRO_CHOOSING_ERR6";

        // Application Header
        public static string WARING = "WarningCaption";
        /// <summary>
        /// Because these are static fields, LanguageManager's Warning, Information and Question
        /// properties read WARING, INFORMATION and QUESTION on every call. Reassigning one of these
        /// fields redirects the matching property to another key from then on. Those properties use
        /// FindResource, so the new key must exist in a merged dictionary or the call throws.
        /// </summary>
        public static string CONFIRM = "ConfirmCaption";
        public static string INFORMATION = "InfoCaption";
        public static string QUESTION = "QuestionCaption";
        public static string ERROR = "ErrorCaption";

        /// <summary>
        /// Completed has a key of its own, while Failed below reuses ERROR's.
        /// </summary>
        public static string Completed = "CompletedCaption";
        /// <summary>
        /// Uses the same key as ERROR, so Failed and ERROR always show the same caption.
        /// </summary>
        public static string Failed = "ErrorCaption";

        /// <summary>
        /// These keys are captions for comparison operators. GREATER_THAN maps to "Great" and
        /// EQUALS_GREATER_THAN to "GreatEqual", so the dictionaries use those spellings.
        /// </summary>
        public static string EQUALS = "Equal";
        public static string LESS = "Less";
        /// <summary>
        /// LESS_EQUALS and NOT_EQUALS map to "LessEqual" and "NotEqual"; like "Equal", the keys
        /// drop the plural S of the member names.
        /// </summary>
        public static string LESS_EQUALS = "LessEqual";
        public static string GREATER_THAN = "Great";
        public static string EQUALS_GREATER_THAN = "GreatEqual";
        public static string NOT_EQUALS = "NotEqual";

        // Month
        public static string JAN = "January";
        /// <summary>
        /// The values are full English month names acting as keys, so every language file,
        /// Vietnamese included, must key its month text by these English words.
        /// </summary>
        public static string FEB = "February";
        public static string MAR = "March";
        public static string APR = "April";
        public static string MAY = "May";
        public static string JUN = "June";
        public static string JUL = "July";
        public static string AUG = "August";
        public static string SEP = "September";
        public static string OCT = "October";
        public static string NOV = "November";
        /// <summary>
        /// The member is named DEV but its value is "December", so look it up by the value.
        /// </summary>
        public static string DEV = "December";

        // Week - Day
        public static string WEEK = "Week";
        /// <summary>
        /// MONTH and YEAR are the keys "Month" and "Year", separate from the individual month keys
        /// above.
        /// </summary>
        public static string DAY = "Day";
        public static string MONTH = "Month";
        public static string YEAR = "Year";

        // KeyModal Promotion
        public static string ALL = "All";
        /// <summary>
        /// ALL, ALL_ITEM, ANY_ITEM and NOT_ITEM map to mixed-case values, while BRAND onward keep
        /// upper-case values equal to their names.
        /// </summary>
        public static string ALL_ITEM = "AllItem";
        public static string ANY_ITEM = "AnyItem";
        public static string NOT_ITEM = "NotItem";
        /// <summary>
        /// BRAND, FUNCTION, AXIS, FRANCHISE and CATEGORY each have matching _CODE and _NAME keys
        /// further down; CUSTOMER_GROUP, ITEM_SKU, LOYALTY and LOYALTY_LEVEL have none in this
        /// class.
        /// </summary>
        public static string BRAND = "BRAND";
        public static string FUNCTION = "FUNCTION";
        public static string CUSTOMER_GROUP = "CUSTOMER_GROUP";
        public static string AXIS = "AXIS";
        public static string ITEM_SKU = "ITEM_SKU";
        public static string LOYALTY = "LOYALTY";
        public static string LOYALTY_LEVEL = "LOYALTY_LEVEL";
        public static string CATEGORY = "CATEGORY";
        public static string FRANCHISE = "FRANCHISE";

        // Data Notifications
        public static string DataSavedSuccess = "MsgDataSavedSuccess";
        /// <summary>
        /// DataSavedFailed maps to "MsgDataSavedFail" without the "ed", while DataSavedSuccess uses
        /// "MsgDataSavedSuccess"; both add a Msg prefix that the member names lack.
        /// </summary>
        public static string DataSavedFailed = "MsgDataSavedFail";
        /// <summary>
        /// Shares its key with MSG_PRO_003, so editing that entry changes both messages.
        /// </summary>
        public static string PromotionAllocatedWrong = "MSG_PRO_003";

        public static string LoadingInventoriesList = "LoadingInventoriesList";
        public static string LoadingAssociationsList = "LoadingAssociationsList";

        public static string PROMOTION_NAME = "PromotionName";
        /// <summary>
        /// CRM_NAME maps to "PromotionCRMName", so its entry is found under the Promotion prefix,
        /// not a CRM one.
        /// </summary>
        public static string CRM_NAME = "PromotionCRMName";
        /// <summary>
        /// CRM promotion keys use the "CRM_S1_" prefix, with the same numbering as the "PRO_S1_"
        /// series below.
        /// </summary>
        public static string CRM_PROMOTION = "CRM_S1_001";
        public static string EDIT_CRM_PROMOTION = "CRM_S1_002";

        /// <summary>
        /// The PRO_S1_ members are declared out of numeric order, with 002 before 001.
        /// EDIT_VOUCHER, between them, belongs to the PRO_SPC_ series instead.
        /// </summary>
        public static string EDIT_PROMOTION = "PRO_S1_002";
        public static string EDIT_VOUCHER = "PRO_SPC_005";
        public static string PROMOTION = "PRO_S1_001";
        public static string DISPLAY_PROMOTION = "PRO_S1_004";
        public static string DISPLAY_CRM_PROMOTION = "CRM_S1_004";

        // Message Dialog
        public static string DataNotFound = "DataNotFound";
        public static string ServerDisconnect = "ServerDisconnect";

        /// <summary>
        /// This continues the "PRO_S1_" series: 001 and 002 are screen titles, 004 is display, and
        /// 005 to 007 are delete prompts.
        /// </summary>
        public static string DELETE_PROMOTION_CONFIRM = "PRO_S1_005";
        public static string DELETE_ALL_PROMOTION_CONFIRM = "PRO_S1_006";
        public static string DELETE_ALL_COMPLETE = "PRO_S1_007";
        #region Replenishment Adjustment

        /// <summary>
        /// MS, CS, SWH and GIT continue the ReplenishmentVariance_A_ keys of the RV_A constants
        /// above, without _D partners.
        /// </summary>
        public static string RV_A_MS = "ReplenishmentVariance_A_MS";
        public static string RV_A_CS = "ReplenishmentVariance_A_CS";
        public static string RV_A_SWH = "ReplenishmentVariance_A_SWH";
        public static string RV_A_GIT = "ReplenishmentVariance_A_GIT";
        #endregion Replenishment Adjustment

        #region Purchase Request
        /// <summary>
        /// The Planning and Order keys use L and V suffixes, unlike the A, E, APR and L suffixes of
        /// PurchasingRequest_.
        /// </summary>
        public static string PurchasingPlanning_L = "PurchasingPlanning_L";
        public static string PurchasingPlanning_V = "PurchasingPlanning_V";
        public static string PurchasingOrder_L = "PurchasingOrder_L";
        public static string PurchasingOrder_V = "PurchasingOrder_V";
        #endregion

        /// <summary>
        /// DELETE_VARIANCE_CONFIRM maps to "Variance_D_C" and DELETE_REPLENISHMENT_CONFIRM to
        /// "VarianceRep_D_C"; both keys start with Variance, so searching the dictionaries for
        /// "Replenishment" will not find the second.
        /// </summary>
        public static string DELETE_VARIANCE_CONFIRM = "Variance_D_C";
        public static string DELETE_REPLENISHMENT_CONFIRM = "VarianceRep_D_C";
        public static string CHOOSING_HEADER = "CHOOSING_HEADER";
        /// <summary>
        /// These values are mixed case, "Delete_PO_Confirm" and "Delete_PR_Confirm", though the
        /// member names are all capitals.
        /// </summary>
        public static string DELETE_PO_CONFIRM = "Delete_PO_Confirm";
        public static string DELETE_PR_CONFIRM = "Delete_PR_Confirm";
        public static string SOURCE_ORIGIN = "SOURCE_ORIGIN";
        public static string CAN_NOT_DELETE_VARIANCE = "CAN_NOT_DELETE_VARIANCE";
        /// <summary>
        /// Belongs to the MSG_IMP series declared as constants above, but this one is a static
        /// field, so it is read at run time.
        /// </summary>
        public static string MSG_IMP_010 = "MSG_IMP_010";

        /// <summary>
        /// Continues the MSG_VOU series from above as static fields. Numbers 008 to 014 need their
        /// own entries in every language file.
        /// </summary>
        public static string MSG_VOU_008 = "MSG_VOU_008";
        public static string MSG_VOU_009 = "MSG_VOU_009";
        public static string MSG_VOU_010 = "MSG_VOU_010";
        public static string MSG_VOU_011 = "MSG_VOU_011";
        public static string MSG_VOU_012 = "MSG_VOU_012";
        public static string MSG_VOU_013 = "MSG_VOU_013";
        public static string MSG_VOU_014 = "MSG_VOU_014";
        public static string MSG_CHANGE_PASSWORD = "MSG_CHANGE_PASSWORD";

        public static string BRAND_NAME = "BRAND_NAME";
        public static string BRAND_CODE = "BRAND_CODE";
        public static string FUNCTION_NAME = "FUNCTION_NAME";
        public static string FUNCTION_CODE = "FUNCTION_CODE";
        /// <summary>
        /// AXIS, FRANCHISE and CATEGORY declare _CODE before _NAME, the reverse of BRAND and
        /// FUNCTION; declaration order has no effect on lookup.
        /// </summary>
        public static string AXIS_CODE = "AXIS_CODE";
        public static string AXIS_NAME = "AXIS_NAME";
        public static string FRANCHISE_CODE = "FRANCHISE_CODE";
        public static string FRANCHISE_NAME = "FRANCHISE_NAME";
        public static string CATEGORY_CODE = "CATEGORY_CODE";
        public static string CATEGORY_NAME = "CATEGORY_NAME";
        public static string PRO_WZD_NAME = "PRO_WZD_NAME";
        /// <summary>
        /// ERR_NO_COUNTER_CODE maps to "ErrorNoCounterCode", not to a value matching its name.
        /// </summary>
        public static string ERR_NO_COUNTER_CODE = "ErrorNoCounterCode";
        /// <summary>
        /// MSG_LOG_021 and MSG_PUR_010 to 012 extend the constant MSG_LOG and MSG_PUR series above
        /// as static fields.
        /// </summary>
        public static string MSG_LOG_021 = "MSG_LOG_021";
        public static string MSG_PUR_010 = "MSG_PUR_010";
        public static string MSG_PUR_011 = "MSG_PUR_011";
        public static string MSG_PUR_012 = "MSG_PUR_012";

        public static string IMPORT_FILE_USING = "IMPORT_FILE_USING";

        /// <summary>
        /// These extend the MSG_POS series past MSG_POS_044, which is a constant.
        /// </summary>
        public static string MSG_POS_045 = "MSG_POS_045";
        public static string MSG_POS_046 = "MSG_POS_046";

        /// <summary>
        /// The member name and its key differ ("UPDATE_DEVICE" versus "UpgradeMobileMessage"), so
        /// look for the key under its value.
        /// </summary>
        public static string UPDATE_DEVICE = "UpgradeMobileMessage";
        /// <summary>
        /// ERR_UPDATE_DEVICE pairs with UPDATE_DEVICE: its key adds an Err prefix to
        /// "UpgradeMobileMessage".
        /// </summary>
        public static string ERR_UPDATE_DEVICE = "ErrUpgradeMobileMessage";

        #region Stock, prices and goods receipt (shell tab titles)
        /// <summary>
        /// Members are const again from this region on, so the static-field block ends at
        /// ERR_UPDATE_DEVICE. Values here are fixed at compile time, while the fields above can
        /// still be reassigned at run time.
        /// </summary>
        public const string PriceList = "PriceList";
        public const string PriceDetail = "PriceDetail";
        public const string PriceCode = "PriceCode";
        /// <summary>
        /// The _Title suffix is part of each key value, so dictionary entries must keep it, for
        /// example "AddGoodsReceipt_Title".
        /// </summary>
        public const string AddGoodsReceipt_Title = "AddGoodsReceipt_Title";
        public const string PharmacyAddGR_Title = "PharmacyAddGR_Title";
        public const string DisplayGoodsReceipt_Title = "DisplayGoodsReceipt_Title";
        public const string ReceiptsHistory_Title = "ReceiptsHistory_Title";
        #endregion

        #region Master data, locations, goals and monitoring (shell tab titles)
        public const string AddUserRole_Title = "AddUserRole_Title";
        public const string EditUserRole_Title = "EditUserRole_Title";
        public const string DisplayUserRole_Title = "DisplayUserRole_Title";
        /// <summary>
        /// The loyalty level keys end in Title with no underscore, unlike AddUserRole_Title above,
        /// and the exact spelling matters.
        /// </summary>
        public const string AddLoyaltyLevelTitle = "AddLoyaltyLevelTitle";
        public const string EditLoyaltyLevelTitle = "EditLoyaltyLevelTitle";
        public const string LoyaltyLevelListTitle = "LoyaltyLevelListTitle";
        /// <summary>
        /// Each location level, from country and province through district and ward to street, has
        /// one Add key and one List key.
        /// </summary>
        public const string AddCountry = "AddCountry";
        public const string CountriesList = "CountriesList";
        public const string AddProvince = "AddProvince";
        public const string ProvincesList = "ProvincesList";
        public const string AddDistrict = "AddDistrict";
        public const string DistrictsList = "DistrictsList";
        public const string AddWard = "AddWard";
        public const string WardsList = "WardsList";
        public const string AddStreet = "AddStreet";
        public const string StreetsList = "StreetsList";
        /// <summary>
        /// GoalMetric_Title and the sales target titles use the _Title suffix, while AddMetric and
        /// MetricList below do not.
        /// </summary>
        public const string GoalMetric_Title = "GoalMetric_Title";
        public const string SalesTarget_Title = "SalesTarget_Title";
        public const string SalesTargetList_Title = "SalesTargetList_Title";
        public const string SalesTargetEdit_Title = "SalesTargetEdit_Title";
        public const string DisplayStaff_Title = "DisplayStaff_Title";
        public const string TerminalList = "TerminalList";
        public const string ProductHierarchyMappingFileTitle = "ProductHierarchyMappingFileTitle";
        public const string ApprovalList = "ApprovalList";
        public const string ElredexCodeConversionTitle = "ElredexCodeConversionTitle";
        public const string CounterMappingTitle = "CounterMappingTitle";
        public const string CounterBrandTitle = "CounterBrandTitle";
        public const string AddMetric = "AddMetric";
        public const string MetricList = "MetricList";
        #endregion

        #region Sales back office
        public const string HeldReceipt_Title = "HeldReceipt_Title";
        /// <summary>
        /// Like the loyalty level keys, the loyalty program keys end in Title without an
        /// underscore.
        /// </summary>
        public const string AddLoyaltyProgramTitle = "AddLoyaltyProgramTitle";
        public const string LoyaltyProgramListTitle = "LoyaltyProgramListTitle";
        public const string AddCustomerPayment = "AddCustomerPayment";
        public const string CustomerPaymentList = "CustomerPaymentList";
        /// <summary>
        /// ListVoucher and ListMasterVoucher put List first, while NewVoucherList puts it last, so
        /// search by the exact value.
        /// </summary>
        public const string ListVoucher = "ListVoucher";
        public const string ListMasterVoucher = "ListMasterVoucher";
        public const string GenerateVoucher = "GenerateVoucher";
        public const string NewVoucherList = "NewVoucherList";
        public const string CheckDuplicationFields = "CheckDuplicationFields";
        #endregion Sales back office

    }
}
