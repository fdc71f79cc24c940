/*
 * Shared error codes and format hints for spreadsheet imports, read mostly by ErrorImportDTO.
 */
namespace BriviRen.Common.Model
{
    public static class ImportErrorCode
    {
        /// <summary>
        /// Only these three are const, which lets ErrorImportDTO.ColError use them as switch case
        /// labels.
        /// </summary>
        public const string SALE_DOCUMENT_ITEM_CATEGORY_NOT_EXITS = "ERR_011";
        public const string INVENTORY_NOT_IN_SYSTEM = "ERR_032";
        public const string STAFF_NOT_IN_SYSTEM = "ERR_034";


        #region Cu
        /// <summary>
        /// Hint texts inserted into import messages as format arguments, not error codes.
        /// </summary>
        public static readonly string NUMERIC_FORMAT = "[0-9]";
        public static readonly string DATETIME_FORMAT = "[MM/DD/YYYY]";

        /// <summary>
        /// Unlike the others this field is neither const nor readonly, so any code may reassign it;
        /// it starts empty and is passed as a format argument in ErrorImportDTO.
        /// </summary>
        public static string GROUP_HIERARCHY = "";

        public static readonly string INCORRECTFORMAT = "ERR_000";
        public static readonly string REQUIRED = "ERR_005";
        public static readonly string MAX_RANGE = "ERR_007";
        public static readonly string DUPLICATED = "ERR_002";
        public static readonly string INVENTORY_NOT_EXIST = "ERR_008";
        public static readonly string SALES_ORGANIZATION_NOT_EXITS = "ERR_009";
        public static readonly string ORD_TYPE_NOT_EXITS = "ERR_010";
        public static readonly string SOLD_TO_PARTY_NOT_EXITS = "ERR_012";
        public static readonly string INVALID_DATE_TIME = "ERR_014";
        public static readonly string INVALID_NUMERIC = "ERR_015";
        public static readonly string INVALID_GROUP_HIERARCHY = "ERR_016";
        public static readonly string INVALID_GROUP_DATE = "ERR_017";
        #endregion
    }
}
