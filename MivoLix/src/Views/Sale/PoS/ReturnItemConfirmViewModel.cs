using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.WSProxy.WcfInventoryService;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// Asks the cashier which inventory of this counter a returned line goes back to. isCancel
    /// stays true unless the cashier confirms a selected inventory; SelectedInventory is its code.
    /// </summary>
    public class ReturnItemConfirmViewModel : Screen
    {
        private inventoryVO selectedInventoryItem;

        public bool isCancel { get; private set; }

        public BindableCollection<inventoryVO> Inventories { get; private set; }

        public inventoryVO SelectedInventoryItem
        {
            get { return selectedInventoryItem; }
            set
            {
                selectedInventoryItem = value;
                NotifyOfPropertyChange(() => SelectedInventoryItem);
                NotifyOfPropertyChange(() => CanOk);
            }
        }

        /// <summary>
        /// Code of the chosen inventory, or null when none is chosen.
        /// </summary>
        public string SelectedInventory
        {
            get { return selectedInventoryItem == null ? null : selectedInventoryItem.inventoryCode; }
        }

        public ReturnItemConfirmViewModel()
        {
            isCancel = true;
            DisplayName = "Return";
            Inventories = new BindableCollection<inventoryVO>();
            var inventoryService = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>();
            var inventories = inventoryService.GetInventoryByCounter(Config.GetInstance.Store.ID);
            if (inventories != null)
            {
                Inventories.AddRange(inventories);
            }
            SelectedInventoryItem = Inventories.FirstOrDefault();
        }

        public bool CanOk
        {
            get { return selectedInventoryItem != null; }
        }

        public void Ok()
        {
            isCancel = false;
            TryClose(true);
        }

        public void Cancel()
        {
            isCancel = true;
            TryClose(false);
        }
    }
}
