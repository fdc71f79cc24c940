/*
 * Item condition limited to the FUNCTION level of the product hierarchy. AddItem loads every
 * FUNCTION entry into a lookup view, passing the current ListItem and SetIdentication, then
 * replaces ListItem with the selected items. SetIdentication returns the function identification
 * strings from PromotionUtils.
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
	public class Class : ItemBase
	{
        public Class()
            : base()
        {
        }

        public void AddItem()
        {
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LanguageKeys.FUNCTION), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            // Selections are read after ShowImportDialog returns and become a new ListItem
            // collection, so anything deselected in the view is removed.
            IEnumerable<Common.Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            ListItem = new ObservableCollection<Common.Item>(lstItem);
        }

        /// <summary>
        /// Each FUNCTION entry becomes an Item, with sapCode as the code and posName as the name,
        /// in service order. No entries gives an empty list.
        /// </summary>
        public static List<Common.Item> Load()
        {
            var classes = dataService.GetProductHierarchyByClass("FUNCTION");
            List<Common.Item> items = new List<Common.Item>();
            foreach (var _Class in classes)
            {
                items.Add(new Common.Item { ItemCode = _Class.sapCode, ItemName = _Class.posName });
            }
            return items;
        }

        public override string[] SetIdentication()
        {
            return PromotionUtils.SetFunctionIdentication();
        }
    }
}
