namespace BriviRen.Promotion.Infrastructure.VO
{
    /// <summary>
    /// Numeric comparison codes of the conditions, in the order of
    /// ComparisonWrapper.GetComparisonMethod (=, &lt;, &lt;=, &gt;, &gt;=, !=); the engines'
    /// CompareValue reads the same codes.
    /// </summary>
    public enum ConditionInvolve
    {
        EqualTo = 0,
        LessThan = 1,
        LessThanOrEqualTo = 2,
        GreaterThan = 3,
        GreaterThanOrEqualTo = 4,
        NotEqualTo = 5
    }

    /// <summary>
    /// Comparison of the customer earning point condition. The condition offers Equal (0) and
    /// MoreThan (1), which the rule engine checks as at least the number; the script engine takes
    /// the numeric comparison codes, where MoreThanOrEqual is &gt;= (4).
    /// </summary>
    public enum ComparisonType
    {
        Equal = 0,
        MoreThan = 1,
        MoreThanOrEqual = 4
    }

    /// <summary>
    /// Referral count condition: the customer's referral points equal the quantity, or reach it.
    /// </summary>
    public enum ReferralExperssion
    {
        ReferalEqual = 0,
        ReferalMoreThan = 1
    }

    /// <summary>
    /// How the join date condition reads its date: a whole date (dd/MM/yyyy), a month and year
    /// (MM/yyyy) or a year (yyyy).
    /// </summary>
    public enum JoinDatePeriod
    {
        EqualDate = 0,
        EqualMonthYear = 1,
        EqualYear = 2
    }

    /// <summary>
    /// ListExpression of a discount bonus (see BonusDiscount: 1 enables the list, 2 the item count,
    /// 3 both): every line of the bill, every line of the list, a number of lines chosen among the
    /// groups found on the bill, or a number of lines chosen from the list.
    /// </summary>
    public enum EarningPointListExpression
    {
        ChooseFirst = 0,
        AndMulti = 1,
        ChooseAnyOfList = 2,
        ChooseInList = 3
    }
}
