/*
 * Lets the user choose CATEGORY hierarchy entries for an item condition: Load maps the hierarchy
 * to Item rows, and AddItem shows them in a lookup dialog together with the current ListItem and
 * SetIdentication, then replaces ListItem with what was selected.
 */
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriviRen.Common.Promotion;

namespace BriviRen.Promotion.Model.Condition
{
	/// <summary>
	/// Condition on the CATEGORY product hierarchy, shown under the CATEGORY label.
	/// </summary>
	public class SubClass : ItemBase
	{
        public SubClass()
            : base()
        {
        }

        public void AddItem()
        {
            // Each opening reloads the full CATEGORY list through dataService, and the lookup view
            // also receives the current ListItem and the SetIdentication method.
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LanguageKeys.CATEGORY), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            IEnumerable<Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            // A new collection is assigned, so ListItem holds exactly the dialog's selection and
            // anything not selected there drops out.
            ListItem = new ObservableCollection<Item>(lstItem);
        }

        public static List<Item> Load()
        {
            // sapCode becomes the item code and posName the shown name for every CATEGORY
            // hierarchy entry.
            var classes = dataService.GetProductHierarchyByClass("CATEGORY");
            List<Item> items = new List<Item>();
            foreach (var _Class in classes)
            {
                items.Add(new Item { ItemCode = _Class.sapCode, ItemName = _Class.posName });
            }
            return items;
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetCategoryIdentication();
        }
    }
}
