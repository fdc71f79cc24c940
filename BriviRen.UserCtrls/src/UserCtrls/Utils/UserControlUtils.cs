/*
 * Sets every item in a source collection to checked or unchecked, then rebinds it to a DevExpress
 * grid and refreshes it, with one overload for List and one for BindableCollection. When
 * unchecking, it gathers the items still marked selected in the grid's current source and marks
 * the matching items in the new source as selected again.
 */
using BriviRen.Common.Promotion;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Grid;
using Caliburn.Micro;

namespace BriviRen.UserCtrls.Utils
{
    public class UserControlUtils
    {
        public static void UpdateItemSources(List<Item> sources, bool isChecked, GridControl grid)
        {
            List<Item> unSelectedItems = null;

            // Update items state
            System.Array.ForEach(sources.ToArray(), x => x.IsSelected = isChecked);

            // Uncheck to clear
            if (isChecked == false)
            {
                // Runs after the reset above, so it reads the flags as they stand then; if the
                // grid's source is not a List of Item, the cast yields null and nothing is
                // re-checked.
                unSelectedItems = (grid.ItemsSource as List<Item>)?.Where(x => x.IsSelected == true).ToList();
            }

            // Recheck unselected items
            if (unSelectedItems != null && unSelectedItems.Any())
            {
                // Intersect matches by Item's equality and drops duplicates, and each match in
                // sources is marked selected.
                System.Array.ForEach(sources.Intersect(unSelectedItems).ToArray(), x => x.IsSelected = true);
            }

            // Apply source changed to UI
            grid.ItemsSource = sources;

            // Refresh datasource
            grid.RefreshData();
        }

        /// <summary>
        /// Same steps as the List overload, but the re-check reads the grid's source only when it
        /// is a BindableCollection of Item.
        /// </summary>
        public static void UpdateItemSources(BindableCollection<Item> sources, bool isChecked, GridControl grid)
        {
            List<Item> unSelectedItems = null;

            // Update items state
            System.Array.ForEach(sources.ToArray(), x => x.IsSelected = isChecked);

            // Uncheck to clear
            if (isChecked == false)
            {
                unSelectedItems = (grid.ItemsSource as BindableCollection<Item>)?.Where(x => x.IsSelected == true).ToList();
            }

            // Recheck unselected items
            if (unSelectedItems != null && unSelectedItems.Any())
            {
                System.Array.ForEach(sources.Intersect(unSelectedItems).ToArray(), x => x.IsSelected = true);
            }

            // Apply source changed to UI
            grid.ItemsSource = sources;

            // Refresh datasource
            grid.RefreshData();
        }
    }
}
