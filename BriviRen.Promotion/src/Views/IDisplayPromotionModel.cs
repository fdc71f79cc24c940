using BriviRen.ServicesInterface.MDITab;

namespace BriviRen.Promotion.Views
{
    /// <summary>
    /// MEF contract of the promotion list screen (MivoLix.Views.DisplayPromotionModel): a tab that
    /// the shell sets up through IGenericInterface.
    /// </summary>
    public interface IDisplayPromotionModel : IGenericInterface
    {
    }
}
