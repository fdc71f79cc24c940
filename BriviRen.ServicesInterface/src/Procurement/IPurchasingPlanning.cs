/*
 * Purchasing planning screen contract adding activation and post-edit events to the
 * IGenericInterface lifecycle.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;

namespace BriviRen.ServicesInterface.Procurement
{
    public interface IPurchasingPlanning : IGenericInterface
    {
        event ViewActived ViewActivedSuccess;
        event RefreshAfterEdit EditSuccess;
    }
}
