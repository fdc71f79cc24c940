/*
 * Callback signature that passes only the object raising a promotion change.
 */
namespace BriviRen.ServicesInterface.Promotion
{
    public delegate void PromotionChange(object sender);
}
