/*
 * Pairs a condition engine with a bonus engine to form one promotion rule.
 */
namespace BriviRen.Promotion.Services
{
    public class PromotionConditionRule
    {
        public AbsConditionEngine PromotionEngine { get; set; }
        public AbsBonusEngine BonusEngine { get; set; }

    }
}
