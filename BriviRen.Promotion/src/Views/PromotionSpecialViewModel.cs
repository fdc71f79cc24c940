/*
 * Editor model for special promotions. It fixes the type to Special before the base constructs and
 * picks the title resource by whether an existing promotion is being edited. The display-campaign
 * action goes to the special-promotion list through the main view.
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
    [Export("Promotion_Special_View")]
    public class PromotionSpecialViewModel : BriviRen.Promotion.View.PromotionViewModel
    {
       
        

        public PromotionSpecialViewModel()
        {
            
        }

        public override void ConstructAsync(object obj)
        {
            this.type = (int)PromotionType.Special;
            base.ConstructAsync(obj);

            if (isEdit)
            {
                this.DisplayName = BriviRen.Language.LanguageManager.GetResource("PRO_SPC_002");
            }
            else
            {
                this.DisplayName = BriviRen.Language.LanguageManager.GetResource("PRO_SPC_001");
            }
            
            this.Task = "AddSpecialPromotion";            
        }


        /// <summary>
        /// MainView is dynamic here, so Open_ListSpecialPromotion is resolved only at run time.
        /// </summary>
        public override void Open_DisplayPromotionCampaign()
        {
            ((dynamic)MainView).Open_ListSpecialPromotion();
        }

    }
}
