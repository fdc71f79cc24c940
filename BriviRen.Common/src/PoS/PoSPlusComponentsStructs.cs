/*
 * ChangeType classifies item history entries, and ItemWrapper.AddHistory ignores Unknown; the
 * struct is a plain bundle of fields for a customer's membership level and points.
 */
namespace BriviRen.Common.PoS
{
    public enum ChangeType
    {
        ChangePrice,
        DiscountPercent,
        DiscountAmount,
        Unknown

    }

    public struct CUSTOMER_MEMBERSHIP_LEVEL
    {
        public string LevelName;
        public decimal Points;
        public int PointRuleAmount;
        public string LevelCode;
        public decimal NextUpPoints;
        public string NextLevel;
        public decimal? ExpiredPoints;
        public decimal EarningPoints;
    }

}
