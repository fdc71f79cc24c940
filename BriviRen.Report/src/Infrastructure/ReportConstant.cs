/*
 * Holds string constants naming spreadsheet column letters, with a prefix telling which sheet each
 * belongs to; the class has no behavior of its own.
 */
namespace BriviRen.Transformer.Report.OutstandingReport
{
    /// <summary>
    /// Column letters of the two CRM gift templates: the summary sheet runs from A to P, the
    /// information sheet ends at K.
    /// </summary>
    public class ReportConstant
    {
        /// <summary>
        /// Each value is the single letter that ends its name. Because these are const fields,
        /// their values are copied into calling code when it is compiled, so changing one means
        /// rebuilding that code too.
        /// </summary>
        public const string COLUMN_NAME_SHEET_CRM_SUM_A = "A";
        public const string COLUMN_NAME_SHEET_CRM_SUM_B = "B";
        public const string COLUMN_NAME_SHEET_CRM_SUM_C = "C";
        public const string COLUMN_NAME_SHEET_CRM_SUM_D = "D";
        public const string COLUMN_NAME_SHEET_CRM_SUM_E = "E";
        public const string COLUMN_NAME_SHEET_CRM_SUM_F = "F";
        public const string COLUMN_NAME_SHEET_CRM_SUM_G = "G";
        public const string COLUMN_NAME_SHEET_CRM_SUM_H = "H";
        public const string COLUMN_NAME_SHEET_CRM_SUM_I = "I";
        public const string COLUMN_NAME_SHEET_CRM_SUM_J = "J";
        public const string COLUMN_NAME_SHEET_CRM_SUM_K = "K";
        public const string COLUMN_NAME_SHEET_CRM_SUM_L = "L";
        public const string COLUMN_NAME_SHEET_CRM_SUM_M = "M";
        public const string COLUMN_NAME_SHEET_CRM_SUM_N = "N";
        public const string COLUMN_NAME_SHEET_CRM_SUM_O = "O";
        public const string COLUMN_NAME_SHEET_CRM_SUM_P = "P";

        /// <summary>
        /// Only J and K are defined for the information sheet.
        /// </summary>
        public const string COLUMN_NAME_SHEET_CRM_INFORMATION_J = "J";
        public const string COLUMN_NAME_SHEET_CRM_INFORMATION_K = "K";
    }
}
