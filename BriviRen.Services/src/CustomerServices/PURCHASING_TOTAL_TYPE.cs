/*
 * Integer codes for how purchase totals compare with zero: not equal, equal, greater, or mixed.
 */
namespace BriviRen.Services.CustomerServices
{
    #region Class PURCHASING_TOTAL

    public struct PURCHASING_TOTAL_TYPE
    {
        public const int NOT_EQUAL_TO_ZERO = -1;
        public const int EQUAL_TO_ZERO = 0;
        public const int GREATER_THAN_ZERO = 1;
        public const int MIXED = 2;
    }

    #endregion
}
