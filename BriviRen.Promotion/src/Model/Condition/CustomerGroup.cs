/*
 * Condition built from a list of customer groups. Add fetches the non-deleted CUSTOMER_GROUP
 * categories, shows them in a multi-select dialog with the current ListItem, and appends each
 * selected group not yet listed. DeleteCustomerGroup removes the group bound as
 * SelectedCustomerGroup. Expression holds an integer code for the condition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.Promotion.Model.Condition
{
    public class CustomerGroup : ConditionBase
    {
        /// <summary>
        /// Starts null. Add creates it the first time it runs.
        /// </summary>
        private ObservableCollection<Item> customerGroupList;
        /// <summary>
        /// Biểu thức so sánh
        /// </summary>
        public int Expression { get; set; }
        public CustomerGroup()
            : base()
        {
        }

        public ObservableCollection<Item> ListItem
        {
            get { return customerGroupList; }
            set
            {
                customerGroupList = value;
                NotifyOfPropertyChange(() => this.ListItem);
            }
        }

        public Item SelectedCustomerGroup { get; set; }

        public void Add()
        {
            IEnumerable<BriviRen.WSProxy.WcfMasterDataService.categoryVO> lstgroup = dataService.GetCategoryByClass("CUSTOMER_GROUP").Where(x => x.deleteFlag == false);
            // If no active group exists, no dialog is shown and ListItem is left as it was.
            if (lstgroup != null && lstgroup.Any())
            {
                IEnumerable<Item> iteminput = lstgroup.Select(x => new BriviRen.Common.Promotion.Item { ItemCode = x.Code, ItemName = x.Name });
                ChoosingThingsMulti groupDialog = new ChoosingThingsMulti(LanguageKeys.CUSTOMER_GROUP, iteminput, ListItem, Visibility.Visible);
                DialogHelper.ShowImportDialog(groupDialog);
                // The list is created only after the dialog returns, so the first dialog receives
                // null as the current selection.
                if (ListItem == null)
                {
                    ListItem = new ObservableCollection<Item>();
                }

                // Selections are merged into the list rather than replacing it. A group whose
                // ItemCode is already listed is skipped, so choosing A and B when A is present
                // adds only B, and deselecting in the dialog removes nothing.
                foreach (Item item in groupDialog.ViewModel.Source.Where(x => { return x.IsSelected; }))
                {
                    if (ListItem.Where(m => m.ItemCode.Equals(item.ItemCode)).Count() == 0)
                    {
                        ListItem.Add(item);
                    }
                }
                // Raised explicitly because Add changes the existing collection, which does not go
                // through the ListItem setter.
                NotifyOfPropertyChange(() => this.ListItem);
            }
        }
        public void DeleteCustomerGroup()
        {
            // Does nothing when no group is selected.
            if (SelectedCustomerGroup != null)
            {
                this.ListItem.Remove(SelectedCustomerGroup);
            }
        }

    }
}
