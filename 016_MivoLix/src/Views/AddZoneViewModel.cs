using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;

namespace MivoLix.Views
{
    /// <summary>
    /// Tab screen for adding a zone of a store, typed to the inventory service (the zone
    /// counterpart of AddStoreAreaViewModel).
    /// </summary>
    class AddZoneViewModel : MDITabViewBase<ISSMInventoryService>
    {
        public AddZoneViewModel()
            : base()
        {
        }
    }
}
