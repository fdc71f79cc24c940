using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;

namespace BriviRen.Promotion.Model.Condition
{
    /// <summary>
    /// Base for conditions whose items are chosen from one class of the product hierarchy
    /// (brand, department, sub-department, class, sub-class).
    /// </summary>
    public abstract class HierarchyItemBase : ItemBase
    {
        /// <summary>
        /// The language key of the lookup dialog's title.
        /// </summary>
        protected abstract string LabelKey { get; }

        /// <summary>
        /// The product hierarchy class whose entries are offered.
        /// </summary>
        protected abstract string HierarchyClass { get; }

        public void AddItem()
        {
            // The lookup dialog is seeded with the current ListItem so earlier choices show as
            // preselected; the dialog is modal, so the selection is read only after it closes.
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LabelKey), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            IEnumerable<Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            // ListItem is replaced by exactly what the dialog selects, so items cleared in the
            // dialog are removed from the condition and an empty result clears it.
            ListItem = new ObservableCollection<Item>(lstItem);
        }

        public List<Item> Load()
        {
            // Hierarchy entries become items with sapCode as the item code and posName as the
            // display name.
            var classes = dataService.GetProductHierarchyByClass(HierarchyClass);
            List<Item> items = new List<Item>();
            foreach (var entry in classes)
            {
                items.Add(new Item { ItemCode = entry.sapCode, ItemName = entry.posName });
            }
            return items;
        }
    }
}
