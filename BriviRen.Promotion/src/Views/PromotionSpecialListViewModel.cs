/*
 * Lists special promotions and opens their editor, and is exported to MEF under a contract name.
 * ConstructPromotion fixes the list to the Special type and its template. Copy and edit both give
 * the base a factory for a new PromotionSpecialViewModel, and adding is handed to the main view.
 */
using System.ComponentModel.Composition;
using BriviRen.Promotion.View;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Common.Promotion;
using BriviRen.Promotion.Infrastructure;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Views;

namespace BriviRen.Promotion.Views
{
    [Export("Promotion_Special_List")]
    public class PromotionSpecialListViewModel : MivoLix.Views.DisplayPromotionModel
    {
       
        public PromotionSpecialListViewModel()
        {

        }

        /// <summary>
        /// Sets up the promotion list.
        /// </summary>
        /// <param name="type">The type.</param>
        public override void ConstructPromotion(int type = 0)
        {
            base.ConstructPromotion(type);
            // Set after the base call, so it replaces any type the base assigned from the
            // parameter.
            this.type = (int)PromotionType.Special;
            PromotionListTemplate = "PromotionSpecialListView";
        }

        /// <summary>
        /// Copy Promotion Campaign
        /// </summary>
        public override void Copy_PromotionCampaign()
        {

            Copy_PromotionCampaignAsync(() => { return new PromotionSpecialViewModel(); });
            
        }
        /// <summary>
        /// Edit the promotion campaign information
        /// </summary>
        public override void EditPromotionCampaign()
        {
            EditPromotionCampaignAsync(() => { return new PromotionSpecialViewModel(); });
        }

        /// <summary>
        /// Bound at run time through dynamic; a MainView without Open_AddSpecialPromotion fails
        /// only when this runs.
        /// </summary>
        public override void Open_AddPromotionProgram()
        {
            ((dynamic)MainView).Open_AddSpecialPromotion();
        }
    }
}
