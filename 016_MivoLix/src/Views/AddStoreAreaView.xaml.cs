using Caliburn.Micro;
using MivoLix.Views.Inventory.Master_Data.Location_Management;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views
{
    /// <summary>
    /// Tab screen for adding a store area, typed to the inventory service.
    /// </summary>
    class AddStoreAreaViewModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        public AddStoreAreaViewModel()
               : base()
        {
        }
    }
}
