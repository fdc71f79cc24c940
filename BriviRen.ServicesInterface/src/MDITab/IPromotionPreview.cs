/*
 * Preview screen that reports sale-model changes through ResetDelegate and can close its wizard.
 */
using BriviRen.ServicesInterface.Promotion;

namespace BriviRen.ServicesInterface.MDITab
{
    public interface IPromotionPreview : IGenericInterface
    {
        event ResetDelegate OnSaleModelChange;
        void CloseWizard();
    }
    public delegate void ResetDelegate(ISaleModel model);
}
