/*
 * Maps service error codes to message keys. TranslateErrorCode matches the code exactly and
 * case-sensitively in a switch, and several codes share a key. Some keys carry a second part after
 * a semicolon. Any code not listed, including null, falls back to MSG_LOG_021. The two readonly
 * fields name codes for callers to compare against, and ERR_050 also has its own case in the
 * switch.
 */
namespace BriviRen.Framework
{
    public static class WSErrorCode
    {
        /// <summary>
        /// Declared readonly rather than const, so callers read the value at run time.
        /// </summary>
        public static readonly string ERR_IMPORT_REJECT="ERR_061";
        public static readonly string ERR_DUPLICATE_TARGET = "ERR_050";
        /// <summary>
        /// Translate wsErrorCode
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static string TranslateErrorCode(string errorCode)
        {
            // Every path through the switch assigns a value, so this initial value is never
            // returned.
            string strErrorMessage = string.Empty;

            switch (errorCode)
            {
                // The cases are not in numeric order, and the ERR_INV_ codes sit among the numeric
                // ones. A duplicate case label is a compile error, so check the whole list before
                // adding a code.
                case "ERR_000":
                    strErrorMessage = "MSG_INP_011"; //InvalidRequest
                    break;
                // ERR_004 and ERR_017 both return MSG_INP_002 with no suffix.
                case "ERR_004":
                    strErrorMessage = "MSG_INP_002"; //Username is not existed
                    break;
                case "ERR_005":
                    strErrorMessage = "MSG_INP_001";
                    break;
                case "ERR_011":
                    strErrorMessage = "MSG_LOG_011";
                    break;
                case "ERR_017":
                    strErrorMessage = "MSG_INP_002"; //Staff ID is not existed
                    break;
                case "ERR_019":
                    strErrorMessage = "MSG_COM_007"; //Category is not existed
                    break;
                case "ERR_018":
                    strErrorMessage = "MSG_COM_006"; //Function is not existed
                    break;
                case "ERR_020":
                    strErrorMessage = "MSG_IMP_001";
                    break;
                case "ERR_021":
                    strErrorMessage = "MSG_IMP_009"; //Error while importing
                    break;
                case "ERR_022":
                    strErrorMessage = "MSG_IMP_013"; //Error while importing
                    break;
                case "ERR_025":
                    strErrorMessage = "MSG_IMP_004";
                    break;
                case "ERR_015":
                    strErrorMessage = "MSG_COM_004";//WS_ERR_015
                    break;
                case "ERR_032":
                    strErrorMessage = "MSG_IMP_011";//Staff ID is not in your group
                    break;
                case "ERR_033":
                    strErrorMessage = "MSG_LOG_011";//Staff ID is not assigned to working
                    break;
                case "ERR_034":
                    strErrorMessage = "MSG_IMP_012";//Staff ID is not a circle leader
                    break;
                // ERR_038, ERR_040 and ERR_041 all map to MSG_DAT_003.
                case "ERR_038":
                    strErrorMessage = "MSG_DAT_003";//Target Year is not existed
                    break;
                case "ERR_040":
                    strErrorMessage = "MSG_DAT_003";//Target Year is not existed
                    break;
                case "ERR_041":
                    strErrorMessage = "MSG_DAT_003";//Target Year is not existed
                    break;
                case "ERR_050":
                    // The value is the key MSG_INP_002 and the text StaffID joined by a semicolon.
                    // The same key carries other suffixes for ERR_051 and ERR_077.
                    strErrorMessage = "MSG_INP_002;StaffID";//Target Duplicate
                    break;
                case "ERR_051":
                    strErrorMessage = "MSG_INP_002;StaffUserName";//Target UserName not exist
                    break;

                case "ERR_052"://WS_ERR_052
                    strErrorMessage = "MSG_IMA_003";//Show message ItemId is not existed
                    break;
                case "ERR_053"://WS_ERR_053
                    strErrorMessage = "MSG_COM_008";
                    break;
                case "ERR_054"://WS_ERR_054
                    // ERR_021, ERR_054 and ERR_059 share MSG_IMP_009, and ERR_022 and ERR_122
                    // share MSG_IMP_013.
                    strErrorMessage = "MSG_IMP_009";
                    break;
                case "ERR_059":
                    strErrorMessage = "MSG_IMP_009";
                    break;
                case "ERR_075":
                    strErrorMessage = "MSG_VOU_001";
                    break;
                case "ERR_076":
                    strErrorMessage = "MSG_VOU_002";
                    break;
                case "ERR_077":
                    strErrorMessage = "MSG_INP_002;ApprovalCode";
                    break;

                case "ERR_078":
                    // ERR_078 and ERR_079 return a WS_ERR_ value built from the code's own number
                    // instead of a MSG_ key.
                    strErrorMessage = "WS_ERR_078";
                    break;

                case "ERR_079":
                    strErrorMessage = "WS_ERR_079";
                    break;
                case "ERR_INV_001":
                    // ERR_INV_001 and ERR_INV_002 both map to MSG_LOG_003, and ERR_011 and ERR_033
                    // share MSG_LOG_011.
                    strErrorMessage = "MSG_LOG_003";
                    break;
                case "ERR_INV_002":
                    strErrorMessage = "MSG_LOG_003";
                    break;
                case "ERR_INV_003":
                    strErrorMessage = "MSG_LOG_020";
                    break;

                case "ERR_085":
                    strErrorMessage = "MSG_LOG_025";
                    break;
                case "ERR_122":
                    strErrorMessage = "MSG_IMP_013";
                    break;
                case "ERR_087":
                    strErrorMessage = "MSG_ERR_003";
                    break;
                default:
                    // Fallback for any unlisted code, including null or a code in a different
                    // letter case such as err_000.
                    strErrorMessage = "MSG_LOG_021";
                    break;
            }
            return strErrorMessage;
        }
    }
}
