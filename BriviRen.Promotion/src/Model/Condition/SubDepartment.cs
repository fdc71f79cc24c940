/*
 * Lets the user choose FRANCHISE hierarchy entries for an item condition, in the same way as the
 * CATEGORY condition: Load maps each entry to an Item with sapCode as code and posName as name,
 * and AddItem shows that list in a lookup dialog, then replaces ListItem with the selection.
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
	/// Sub-department condition backed by the FRANCHISE hierarchy class and shown with the
	/// FRANCHISE label.
	/// </summary>
	public class SubDepartment : ItemBase
	{
        public SubDepartment()
            : base()
        {
        }

        public void AddItem()
        {
            ItemLookupView view = new ItemLookupView(LanguageManager.GetResource(LanguageKeys.FRANCHISE), Load(), ListItem, SetIdentication);
            DialogHelper.ShowImportDialog(view);
            IEnumerable<Item> lstItem = view.ViewModelContext.Source.GetAllSelectedItem();
            // Replacing the collection drops any earlier choice that the dialog no longer reports
            // as selected.
            ListItem = new ObservableCollection<Item>(lstItem);
        }

        public static List<Item> Load()
        {
            var classes = dataService.GetProductHierarchyByClass("FRANCHISE");
            List<Item> items = new List<Item>();
            foreach (var franchise in classes)
            {
                items.Add(new Item { ItemCode = franchise.sapCode, ItemName = franchise.posName });
            }
            return items;
        }

        /// <summary>
        /// Handed to the lookup view as a method in AddItem rather than called there.
        /// </summary>
        public override string[] SetIdentication()
        {
            return PromotionUtils.SetFranchiseIdentication();
        }
    }
}
