using BriviRen.Framework;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// The promotion kinds the sale screen resets and re-runs one at a time (the promotionType
    /// passed to UpdateBillInfo, ResetBillInfo and IPromotionRuleEngine.RunDiscountBillRule, which
    /// loads the rules of that promotion_type).
    /// </summary>
    public static class PromotionTypeApply
    {
        /// <summary>
        /// Bill promotions: the main pool (0), whose reset also clears the manual bill discount.
        /// </summary>
        public const int Bill = (int)PromotionType.Promotion;

        /// <summary>
        /// Customer (CRM) promotions, which carry the personal points.
        /// </summary>
        public const int PersonalPoints = (int)PromotionType.CRM;

        /// <summary>
        /// Item-specific (special) promotions.
        /// </summary>
        public const int Item = (int)PromotionType.Special;
    }
}
