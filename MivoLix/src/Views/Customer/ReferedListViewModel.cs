/*
 * Lets the user tick customers from the customers-list screen that opened it. The constructor
 * records the dispatcher and parent, then GetReferList wraps the parent's CustomerList in
 * selectable entries and announces the new list. CheckUncheckItem toggles one entry and records it
 * as SelectedRefered. Close and CanClose both run CheckStore before closing.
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
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.Customer
{
    public class ReferedListViewModel : Screen
    {
        CustomersListViewModel _parent;
        /// <summary>
        /// Set from the constructing thread and passed to NotifySelectedChanged, so selection
        /// changes are raised on that thread.
        /// </summary>
        private Dispatcher _UIDispatcher;
        #region Property

        public SelectableObject<customerVO> SelectedRefered { get; set; }
        /// <summary>
        /// Referring customer list
        /// </summary>
        public SelectableObjectList<customerVO> ReferedList { get; set; }



        #endregion

        #region Method
        public ReferedListViewModel(CustomersListViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this._parent = parent;
            
            this.GetReferList();
        }

        public void GetReferList()
        {
            // Built from the parent's CustomerList as it stands at this call; the constructor runs
            // this call right away.
            ReferedList = new SelectableObjectList<customerVO>(_parent.CustomerList);

            this.NotifyOfPropertyChange(() => ReferedList);
        }

        public void CheckUncheckItem(SelectableObject<customerVO> refered)
        {
            refered.Selected = !refered.Selected;
            refered.NotifySelectedChanged(_UIDispatcher);
            this.SelectedRefered = refered;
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

        private void CheckStore()
        {
            var selectedCreateSKinList = new List<string>();
            foreach (var item in ReferedList)
            {
                if (item.Selected)
                    selectedCreateSKinList.Add(item.Item.customerCode);
            }
            // The name raised comes from this screen's ReferedList property expression, so the
            // parent is notified of a change named ReferedList.
            _parent.NotifyOfPropertyChange(() => ReferedList);
        }
        #endregion
    }
}
