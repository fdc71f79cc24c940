/*
 * Promotion editor view for special promotions, with the inherited promotion-type grid collapsed.
 */
using BriviRen.Promotion.View;
using System.Windows;

namespace BriviRen.Promotion.Views
{
    public class PromotionSpecialView : PromotionView
    {
        public PromotionSpecialView()
        {
            GridPromotionType.Visibility = Visibility.Collapsed;
        }
    }
}
