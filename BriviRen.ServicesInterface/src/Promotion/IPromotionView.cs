/*
 * Promotion editor contract: ConstructPromotion takes an untyped promotion, with type defaulting
 * to 0 and isEdit to false, alongside data and edit flags and activation and success events.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;

namespace BriviRen.ServicesInterface.Promotion
{
    public interface IPromotionView : IGenericInterface
    {
        void ConstructPromotion(object promotion, int type = 0, bool isEdit = false);
        bool HasData { get; set; }
        bool isEdit { get; set; }
        event ViewActived OnViewActivedSuccess;
        event RefreshAfterEdit OnSuccess;
    }
}
