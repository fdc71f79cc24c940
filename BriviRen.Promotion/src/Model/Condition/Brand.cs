/*
 * Item condition limited to brands. AddItem opens a lookup view over every BRAND entry of the
 * product hierarchy, passing the current ListItem and SetIdentication, then replaces ListItem with
 * what the user selected. SetIdentication returns the brand identification strings from
 * PromotionUtils.
 */
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BriviRen.Promotion.Model.Condition
{
    using Common = BriviRen.Common.Promotion;
	public class Brand : ItemBase
	{
        public Brand()
            : base()
        {
        }

        public void AddItem()
        {
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LanguageKeys.BRAND), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            // Selections are read right after ShowImportDialog returns. ListItem is replaced by a
            // new collection, so any item left unselected in the view is dropped.
            IEnumerable<Common.Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            ListItem = new ObservableCollection<Common.Item>(lstItem);
        }

        /// <summary>
        /// Maps each BRAND hierarchy entry to an Item, with sapCode as the code and posName as the
        /// name, in service order. An empty result gives an empty list.
        /// </summary>
        public static List<Common.Item> Load()
        {
            var classes = dataService.GetProductHierarchyByClass("BRAND");
            List<Common.Item> items = new List<Common.Item>();
            foreach (var _Class in classes)
            {
                items.Add(new Common.Item { ItemCode = _Class.sapCode, ItemName = _Class.posName });
            }
            return items;
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetBrandIdentication();
        }
    }
}
