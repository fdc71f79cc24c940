/*
 * String constants named for messages; each value is a text key. The value is what gets looked up,
 * and it matches the constant's name except for MSG_INFOR_CAPTION and EXPORT_SUCCESS.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows;
using System.Windows.Threading;

namespace MivoLix.Views.Common
{
    /// <summary>
    /// Const values are compiled into the code that uses them, so changing one means rebuilding its
    /// callers.
    /// </summary>
    public static class LanguageConstant
    {
        public const string MSG_INFOR_CAPTION = "Message_InfoCaption";

        public const string MSG_IMP_004 = "MSG_IMP_004";

        public const string MSG_INP_001 = "MSG_INP_001";

        public const string MSG_INP_003 = "MSG_INP_003";

        public const string MSG_INP_004 = "MSG_INP_004";

        public const string MSG_INP_006 = "MSG_INP_006";

        public const string MSG_INP_008 = "MSG_INP_008";

        public const string MSG_INP_010 = "MSG_INP_010";

        public const string MSG_POS_022 = "MSG_POS_022";

        public const string MSG_DAT_001 = "MSG_DAT_001";

        public const string MSG_DAT_002 = "MSG_DAT_002";

        public const string MSG_DAT_003 = "MSG_DAT_003";

        public const string MSG_DAT_007 = "MSG_DAT_007";

        public const string MSG_COM_003 = "MSG_COM_003";

        public const string MSG_EXP_002 = "MSG_EXP_002";

        public const string MSG_POS_029 = "MSG_POS_029";

        public const string MSG_POS_029_5 = "MSG_POS_029_5";

        public const string MSG_POS_037 = "MSG_POS_037";

        public const string MSG_LOG_011 = "MSG_LOG_011";

        /// <summary>
        /// The value's spelling differs from the constant's name; the value is the key.
        /// </summary>
        public const string EXPORT_SUCCESS = "EXPORT_SUCEESS";

        public const string EXPORT_FAIL = "EXPORT_FAIL";

        /// <summary>
        /// Unlike the others this is a static field, not a const, so its value is read at run time
        /// and can be reassigned.
        /// </summary>
        internal static string MSG_DATE_001 = "MSG_DATE_001";
    }


}
