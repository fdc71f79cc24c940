/*
 * Lets the user pick item groups for a parent stock view. The constructor synchronously loads the
 * item-group categories from the master data service into a checkable list. It then hands both the
 * parent's current group codes and the new list to the parent's CheckItem. Toggling an entry flips
 * its flag and notifies through the dispatcher of the thread that built the screen. On Close, or
 * whenever closing is queried, the checked category codes are written back to the parent as a
 * string array.
 */
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using System.Windows.Threading;

namespace MivoLix.Views.Inventory
{
    public class GroupListViewModel : Screen
    {
        public SelectableObject<categoryVO> SelectedGroup { get; set; }
        private DisplayInventoryStockViewModel _parent;
        public SelectableObjectList<categoryVO> GroupList { get; set; }
        Dispatcher _UIDispatcher;
        
        public GroupListViewModel(DisplayInventoryStockViewModel parent)
        {
            // This captures the dispatcher of the thread running the constructor, which is later
            // passed to NotifySelectedChanged.
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            _parent = parent;
            GetGroupList();
        }

        public void GetGroupList()
        {
            var masterDataService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            categoryVO[] groups = masterDataService.GetCategoryByClass(CategoryConstant.ITEM_GROUP);
            GroupList = new SelectableObjectList<categoryVO>(groups);
            // This runs after GroupList is assigned, so the parent receives the fresh list
            // together with its own current selection.
            _parent.CheckItem(_parent.GroupList, GroupList);
            this.NotifyOfPropertyChange("GroupList");
        }

        public void CheckUncheckItem(SelectableObject<categoryVO> group)
        {
            group.Selected = !group.Selected;
            group.NotifySelectedChanged(_UIDispatcher);
            this.SelectedGroup = group;
        }

        public void Close()
        {            
            CheckItem();
            TryClose();
        }

        /// <summary>
        /// The selection is also written back when the screen is closed by other means, not only
        /// through Close.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            CheckItem();
            base.CanClose(callback);
        }

        private void CheckItem()
        {
            List<string> lst = new List<string>();
            foreach (var item in this.GroupList)
            {
                if (item.Selected)
                {
                    lst.Add((item.Item.categoryCode));
                }
            }

            // This replaces the parent's array outright; if nothing is checked, the parent gets an
            // empty array rather than null.
            _parent.GroupList = lst.ToArray();

            _parent.NotifyOfPropertyChange("GroupList");
        }
    }
}
