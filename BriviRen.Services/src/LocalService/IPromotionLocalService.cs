using System.Collections.Generic;
using BriviRen.DBEntity;

namespace BriviRen.Services.LocalService
{
    /// <summary>
    /// Provides the community of services for the promotion management
    /// </summary>
    public interface IPromotionLocalService
    {
        /// <summary>
        /// Get PromotionRule item on local by promotion rule Id
        /// </summary>
        /// <param name="id"> Promotion rule Id </param>
        /// <returns> The PromotionRule Item <see cref=" promotion_rule_tbl"/></returns>
        promotion_rule_tbl FindPromotionRuleById(int id);

        /// <summary>
        ///  Get all PromotionRule on local
        /// </summary>
        /// <returns> All PromotionRule Item<see cref=" promotion_rule_tbl"/></returns>
        List<promotion_rule_tbl> FindAllPromotionRules();

        /// <summary>
        /// Get all the available PromotionRule on local.
        /// </summary>
        /// <returns> All the available PromotionRule </returns>
        List<promotion_rule_tbl> FindAvaiablePromotionRules();

        /// <summary>
        /// Add the new PromotionRule 
        /// </summary>
        /// <param name="promotionRule"> The PromotionRule Item <see cref=" promotion_rule_tbl"/> </param>
        void AddPromotionRule(promotion_rule_tbl promotionRule);

        /// <summary>
        /// Delete the PromotionRule on local by the Id
        /// </summary>
        /// <param name="id"> The PromotionRule Id </param>
        void DeletePromotionRule(int id);

        /// <summary>
        /// Get all source origin of the promotion rule
        /// </summary>
        /// <returns> All source origin of the promotion rule<see cref=" category_tbl"/></returns>
        List<category_tbl> GetAllSourceOrigin();

        /// <summary>
        /// Counterpart of FindAvaiablePromotionRules limited to the CRM rules.
        /// </summary>
        List<promotion_rule_tbl> FindAvaiableCRMPromotionRules();

        /// <summary>
        /// Maps a promotion code to its numeric type, which is the value SearchAvaiableItem
        /// expects.
        /// </summary>
        int GetPromotionTypeByCode(string promotionCode);

        /// <summary>
        /// Available promotion rules of one numeric type, as returned by GetPromotionTypeByCode.
        /// </summary>
        List<promotion_rule_tbl> SearchAvaiableItem(int type);

        /// <summary>
        /// Builds a voucher code from the given sequence ID.
        /// </summary>
        string GenerateVoucherCode(string sequenceID);
    }
}
