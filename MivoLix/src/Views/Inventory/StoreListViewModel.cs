/*
 * Lets the user pick stores for a parent stock view. The constructor synchronously loads
 * inventories from the inventory service into a checkable list. It then passes the parent's
 * current store codes and that list to the parent's CheckStore. Toggling an entry flips its flag
 * and notifies through the constructing thread's dispatcher. On Close, or whenever closing is
 * queried, the checked inventory codes replace the parent's StoreList.
 */
using BriviRen.Framework;
using BriviRen.Services.InventoryServices;
using BriviRen.WSProxy.WcfInventoryService;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using System.Windows.Threading;

namespace MivoLix.Views.Inventory
{
    public class StoreListViewModel : Screen
    {
        public SelectableObject<inventoryVO> SelectedStore { get; set; }
        private DisplayInventoryStockViewModel _parent;
        public SelectableObjectList<inventoryVO> StoreList { get; set; }
        Dispatcher _UIDispatcher;

        public StoreListViewModel(DisplayInventoryStockViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            _parent = parent;
            GetStoreList();
        }

        public void GetStoreList()
        {
            var storeService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
            // A new, unfilled criteria object is sent; the shown code sets no search fields on it.
            inventoryVO[] stores = storeService.searchInventory(new inventorySCO());
            StoreList = new SelectableObjectList<inventoryVO>(stores);
            // This runs after StoreList is assigned, so the parent gets the freshly loaded list.
            _parent.CheckStore(_parent.StoreList, StoreList);
            this.NotifyOfPropertyChange("StoreList");
        }

        public void CheckUncheckItem(SelectableObject<inventoryVO> store)
        {
            store.Selected = !store.Selected;
            store.NotifySelectedChanged(_UIDispatcher);
            this.SelectedStore = store;
        }

        public void Close()
        {
            CheckStore();

            TryClose();
        }

        /// <summary>
        /// Writing back here also covers closes that bypass Close.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            CheckStore();
            base.CanClose(callback);
        }

        private void CheckStore()
        {
            List<string> lst = new List<string>();
            foreach (var item in this.StoreList)
            {
                if (item.Selected)
                    lst.Add(item.Item.inventoryCode);
            }

            // The parent's array is replaced wholesale; with nothing checked it becomes empty.
            _parent.StoreList = lst.ToArray();

            _parent.NotifyOfPropertyChange("StoreList");

        }      
    }
}
