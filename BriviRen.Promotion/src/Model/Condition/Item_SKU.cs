/*
 * Item condition chosen by SKU. AddItem passes ListItem to a multi-select dialog both as the items
 * offered and as the current selection, then replaces ListItem with the entries marked selected.
 * IsSelectItemBellow is a plain flag with no change notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using BriviRen.Common.Promotion;
using System.Linq.Expressions;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.Language;
using BriviRen.UserCtrls.DialogHelper;

namespace BriviRen.Promotion.Model.Condition
{
    public class Item_SKU : ItemBase
    {
        public Item_SKU()
            : base()
        {
        }

        public bool IsSelectItemBellow
        {
            get;
            set;
        }
        
        public void AddItem()
        {
            ChoosingThingsMulti itemsDialog = new ChoosingThingsMulti(LanguageManager.GetResource(LanguageKeys.ITEM_SKU), ListItem, ListItem, Visibility.Visible);
            DialogHelper.ShowImportDialog(itemsDialog);
            if (ListItem == null)
            {
                ListItem = new ObservableCollection<Item>();
            }

            // Selected entries are read after the dialog returns and become a new collection, so
            // any entry the user deselects drops out of ListItem.
            IEnumerable<Item> lstItemSKU = itemsDialog.ViewModel.Source.Where(x => { return x.IsSelected; });
            ListItem = new ObservableCollection<Item>(lstItemSKU);
        }
    }
}
