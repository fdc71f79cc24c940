/*
 * List view for special promotions, reusing DisplayPromotion without changes.
 */
using MivoLix.Views;
using BriviRen.Promotion.View;

namespace BriviRen.Promotion.Views
{
    public class PromotionSpecialListView : DisplayPromotion
    {
        public PromotionSpecialListView()
        {

        }
    }

}
