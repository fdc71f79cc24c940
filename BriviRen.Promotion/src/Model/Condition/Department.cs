/*
 * Lets a user choose department items for a promotion condition through a lookup dialog. Load
 * turns the "AXE" product hierarchy class into selectable items, and AddItem shows them in an
 * ItemLookupView together with the current ListItem and SetIdentication, then stores whatever is
 * selected.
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
	/// <summary>
	/// Department condition backed by the AXE hierarchy class and shown with the AXIS label.
	/// </summary>
	public class Department : ItemBase
	{
        public Department()
            : base()
        {
        }

        public void AddItem()
        {
            // The view takes the localized title, a freshly loaded candidate list and the current
            // selection, so the hierarchy is queried again each time AddItem runs.
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LanguageKeys.AXIS), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            // Selection is read only after ShowImportDialog returns.
            IEnumerable<Common.Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            // The selection replaces ListItem wholesale, so an empty dialog result clears the
            // condition.
            ListItem = new ObservableCollection<Common.Item>(lstItem);
        }

        public static List<Common.Item> Load()
        {
            var classes = dataService.GetProductHierarchyByClass("AXE");
            List<Common.Item> items = new List<Common.Item>();
            foreach (var axe in classes)
            {
                // Each hierarchy entry becomes one item, with sapCode as code and posName as name,
                // keeping source order and any duplicates.
                items.Add(new Common.Item { ItemCode = axe.sapCode, ItemName = axe.posName });
            }
            return items;
        }

        public override string[] SetIdentication()
        {
            // Identification comes entirely from PromotionUtils.
            return PromotionUtils.SetAxisdentication();
        }
    }
}
