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
	/// Brand condition whose items are chosen from the BRAND product hierarchy.
	/// </summary>
	public class Brand : ItemBase
	{
        public Brand()
            : base()
        {
        }

        public void AddItem()
        {
            // The lookup dialog is seeded with the current ListItem so earlier choices show as
            // preselected.
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LanguageKeys.BRAND), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            IEnumerable<Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            // ListItem is replaced by exactly what the dialog selects, so items cleared in the
            // dialog are removed from the condition.
            ListItem = new ObservableCollection<Item>(lstItem);
        }

        public static List<Item> Load()
        {
            // Hierarchy entries become items with sapCode as the item code and posName as the
            // display name.
            var classes = dataService.GetProductHierarchyByClass("BRAND");
            List<Item> items = new List<Item>();
            foreach (var _Class in classes)
            {
                items.Add(new Item { ItemCode = _Class.sapCode, ItemName = _Class.posName });
            }
            return items;
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetBrandIdentication();
        }
    }
}
