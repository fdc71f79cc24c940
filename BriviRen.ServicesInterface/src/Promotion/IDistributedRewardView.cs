/*
 * Reward view built from a sale model, a name, a code and a bindable object list.
 */
using Caliburn.Micro;

namespace BriviRen.ServicesInterface.Promotion
{
    public interface IDistributedRewardView
    {
        void Construct(ISaleModel model, string Name, string Code, BindableCollection<object> ListConfirm);
    }
}
