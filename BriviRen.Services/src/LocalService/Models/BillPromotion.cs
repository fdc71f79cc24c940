/*
 * Holds one promotion applied to a bill, with its code, bonus id, type and a discount given as an
 * amount, a percent, or both; SRExtraInfoModel keeps a list of them.
 */
namespace BriviRen.Services.LocalService.Models
{
    public class BillPromotion
    {
        public string PromotionCode { get; set; }

        public string BonusID { get; set; }

        public int PromotionType { get; set; }

        public decimal DiscountAmount { get; set; }

        public decimal DiscountPercent { get; set; }

        /// <summary>
        /// Strings start empty and discounts zero; PromotionType keeps the int default of 0.
        /// </summary>
        public BillPromotion()
        {
            this.PromotionCode = string.Empty;
            this.BonusID = string.Empty;
            this.DiscountAmount = decimal.Zero;
            this.DiscountPercent = decimal.Zero;
        }

        /// <summary>
        /// The optional arguments default to zero, so new BillPromotion("P1", "B1") gives both
        /// discounts 0 and type 0; null codes pass through as null, unlike the parameterless
        /// constructor.
        /// </summary>
        public BillPromotion(string p_promotionCode, string p_bonusID, decimal p_discountAmount = 0, decimal p_discountPercent = 0, int promotionType = 0)
        {
            this.PromotionCode = p_promotionCode;
            this.BonusID = p_bonusID;
            this.DiscountAmount = p_discountAmount;
            this.DiscountPercent = p_discountPercent;
            this.PromotionType = promotionType;
        }
    }
}
