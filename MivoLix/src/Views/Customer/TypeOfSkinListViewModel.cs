/*
 * Lets the user tick skin-type categories from the customers-list screen. The constructor records
 * the dispatcher and parent, then GetTypeOfSkinList fetches categories of the type-of-skin class
 * from the master-data service, wraps them as selectable entries and announces the list.
 * CheckUncheckItem toggles one entry. Close and CanClose both run CheckItem before closing.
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

namespace MivoLix.Views.Customer
{
    public class TypeOfSkinListViewModel : Screen
    {
        CustomersListViewModel _parent;
        private Dispatcher _UIDispatcher;
        #region Property

        public SelectableObject<categoryVO> SelectedTypeOfSkin { get; set; }
        /// <summary>
        /// Type of skin list
        /// </summary>
        public SelectableObjectList<categoryVO> TypeOfSkinList { get; set; }



        #endregion

        #region Method
        public TypeOfSkinListViewModel(CustomersListViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this._parent = parent;
            this.GetTypeOfSkinList();
        }

        public void GetTypeOfSkinList()
        {
            // The service is resolved from the shared container on each load.
            ISSMMasterDataService refService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            var availableTypeOfSkinList = refService.GetCategoryByClass(CategoryConstant.TYPE_OF_SKIN);
            // A new list replaces the old one on each call, so earlier ticks are lost.
            TypeOfSkinList = new SelectableObjectList<categoryVO>(availableTypeOfSkinList);
            this.NotifyOfPropertyChange(() => TypeOfSkinList);

        }

        public void CheckUncheckItem(SelectableObject<categoryVO> typeOfSkin)
        {
            // Flips the flag and records the entry as SelectedTypeOfSkin whether it ended up
            // ticked or not.
            typeOfSkin.Selected = !typeOfSkin.Selected;
            typeOfSkin.NotifySelectedChanged(_UIDispatcher);
            this.SelectedTypeOfSkin = typeOfSkin;
        }

       
        public void Close()
        {
            this.CheckItem();
            this.TryClose();
        }

        public override void CanClose(Action<bool> callback)
        {
            this.CheckItem();
            base.CanClose(callback);
        }

        private void CheckItem()
        {
            var selectedCreateSKinList = new List<string>();
            foreach (var item in TypeOfSkinList)
            {
                if (item.Selected)
                    selectedCreateSKinList.Add(item.Item.categoryCode);
            }
            // The property expression names this screen's TypeOfSkinList, so the parent receives a
            // change named TypeOfSkinList.
            _parent.NotifyOfPropertyChange(() => TypeOfSkinList);
        }
        #endregion
    }
}
