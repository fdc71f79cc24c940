/*
 * Purchasing request screen contract: an action string, edit and proposed-quantity flags, and
 * activation and post-edit events on top of IGenericInterface.
 */
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;

namespace BriviRen.ServicesInterface.Procurement
{
    public interface IPurchasingRequest : IGenericInterface
    {
        string action { get; set; }
        bool isEdit { get; set; }
        bool IsShowProposedQty { get; set; }
        event ViewActived ViewActivedSuccess;
        event RefreshAfterEdit EditSuccess;
    }
}
