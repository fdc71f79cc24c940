/*
 * Extends the franchise chooser with a visible code field and a button. The button opens a
 * multi-select dialog over all items, then writes the dialog's choices back into the combo box
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors;
using BriviRen.Common.Promotion;
using BriviRen.Common.Report;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;

namespace BriviRen.Report.Condition.ConditionTemplate
{

    public class FranchiseUpdate : Franchise
    {
        public FranchiseUpdate()
        {
            this.teCode.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The dialog receives every item, the current selection and the type code from
        /// GetTypeCode, so subclasses only need to change that code. On a true DialogResult, the
        /// selection is cleared and rebuilt from the selected entries with non-empty codes, each
        /// matched against Items by code. A cancelled dialog leaves the selection untouched.
        /// </summary>
        protected override void ButtonEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            var selectedItems = this.cbChoose.SelectedItems;
            IEnumerable<Item> itemSelected = null;

            if (selectedItems != null)
            {
                itemSelected = selectedItems.Cast<ItemMap>().Select(x => new Item { ItemCode = x.Code, ItemName = x.Name }).ToList();
            }

            var msg = new ChoosingThingsMulti(
                    this.GetTypeCode(),
                    this.Items.Select(
                                x => new Item { ItemCode = x.Code, ItemName = x.Name }),
                    itemSelected,
                    Visibility.Visible);

            DialogHelper.ShowImportDialog(msg);

            if (true == (bool?)msg.DialogResult)
            {
                string[] vals = msg.ViewModel.Source.Where(x => x.IsSelected && !String.IsNullOrEmpty(x.ItemCode)).Select(x => x.ItemCode).ToArray();

                cbChoose.SelectedItems.Clear();
                if (vals != null)
                {
                    Array.ForEach(vals, x =>
                    {
                        cbChoose.SelectedItems.Add(this.Items.Where(t => t.Code.Equals(x)).FirstOrDefault());
                    });
                }
            }
        }
    }
}
