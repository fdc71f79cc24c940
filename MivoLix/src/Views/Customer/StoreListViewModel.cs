/*
 * Loads inventory records from the inventory service, resolved from the container, and wraps each
 * one as a selectable row when the screen is built. The view toggles rows through
 * CheckUncheckItem, which raises the change through the dispatcher captured at construction. Close
 * and the framework's CanClose both run CheckStore before closing, so either path notifies the
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.SaleServices;

using MivoLix.Models.Sales;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfCustomerService;
using DevExpress.Xpf.Core;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.InventoryServices;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Pick list of stores, taken from inventory records.
    /// </summary>
    public class StoreListViewModel : Screen
    {
        CustomersListViewModel _parent;
        /// <summary>
        /// Captured in the constructor so selection-change notifications are raised on the thread
        /// that built the screen.
        /// </summary>
        private Dispatcher _UIDispatcher;
        #region Property

        /// <summary>
        /// Holds the row last toggled, whether that toggle checked or unchecked it.
        /// </summary>
        public SelectableObject<inventoryVO> SelectedStore { get; set; }
        /// <summary>
        /// Store list
        /// </summary>
        public SelectableObjectList<inventoryVO> StoreList { get; set; }



        #endregion

        #region Method
        public StoreListViewModel(CustomersListViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this._parent = parent;
            
            // Runs during construction, so StoreList is filled before the view first binds.
            this.GetStoreList();
        }

        public void GetStoreList()
        {
            // An empty search object is passed, so every inventory the service returns is offered.
            ISSMInventoryService refService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
            var availableStoreList = refService.searchInventory(new inventorySCO());
            StoreList = new SelectableObjectList<inventoryVO>(availableStoreList);

            // Raised after the new list is assigned, so a bound view switches to it.
            this.NotifyOfPropertyChange(() => StoreList);
        }

        public void CheckUncheckItem(SelectableObject<inventoryVO> store)
        {
            // Flipping rather than setting means a second click on the same row unchecks it.
            store.Selected = !store.Selected;
            store.NotifySelectedChanged(_UIDispatcher);
            this.SelectedStore = store;
        }

        public void Close()
        {
            this.CheckStore();
            this.TryClose();
        }

        public override void CanClose(Action<bool> callback)
        {
            this.CheckStore();
            base.CanClose(callback);
        }

        /// <summary>
        /// Gathers the checked inventory codes, then notifies the parent by property name only.
        /// </summary>
        private void CheckStore()
        {
            var selectedCreateSKinList = new List<string>();
            foreach (var item in StoreList)
            {
                // Example: with store A checked and store B not, only A's inventoryCode is
                // collected. With no rows checked, the list stays empty.
                if (item.Selected)
                    selectedCreateSKinList.Add(item.Item.inventoryCode);
            }
            _parent.NotifyOfPropertyChange(() => StoreList);
        }
        #endregion
    }
}
