/*
 * Replenishment program screen contract with data-present and edit flags plus activation and
 * post-edit events, on top of IGenericInterface.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;

namespace BriviRen.ServicesInterface.Procurement
{
    public interface IReplenishmentProgram : IGenericInterface
    {
        bool HasData { get; set; }
        bool isEdit { get; set; }

        event ViewActived ViewActivedSuccess;

        event RefreshAfterEdit EditSuccess;
    }
}
