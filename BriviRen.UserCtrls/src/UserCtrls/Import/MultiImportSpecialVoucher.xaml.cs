/*
 * A WPF grid control for entering special voucher codes one per row, checking each code against
 * voucher_gift_tbl and filling the row's ItemName with the matched voucher's ref_sku. The key-up
 * and row-change handlers start new threads that attach Validata and GetDescription to an Item and
 * call its ValidateField; both handlers look codes up through SearchVoucher. OnApply revalidates
 * every row and raises ApplyClick only when none fails, while OnExecute raises ExecuteClick with
 * no checks. Rows live in the nested ViewModel's BindableCollection, which is the DataContext and
 * starts with one blank row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using DevExpress.Xpf.Grid;
using System.Threading;

namespace BriviRen.UserCtrls.Import
{
    /// <summary>
    /// Interaction logic for MultiImportSpecialVoucher.xaml
    /// </summary>
    public partial class MultiImportSpecialVoucher : UserControl
    {
        ICatalogLocalService catalogLocalService = CALDAVIOUnityContainer.Current.GetInstance<ICatalogLocalService>();
        public MultiImportSpecialVoucher()
        {
            // The grid and view fields used by the handlers come from the XAML, so
            // InitializeComponent must run before the event hookups below.
            this.InitializeComponent();

            grid.KeyUp += grid_KeyUp;
            grid.CurrentItemChanged += grid_CurrentItemChanged;

            ViewModel = new ViewModel();
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Removes the selected row from the bound collection unless its Item is read-only; the
        /// selection is cleared in both cases.
        /// </summary>
        private void BarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            var selectedItem = grid.SelectedItem;
            if (selectedItem != null)
            {
                var listItems = grid.ItemsSource as BindableCollection<Item>;
                if (!((Item)selectedItem).IsReadOnly)
                    listItems.Remove(selectedItem as Item);

                grid.SelectedItem = null;
            }
        }

        private void grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Return and Tab both commit the row; only Return moves focus down one row, while Tab
            // keeps the focused row and returns to the ItemCode column.
            if (e.Key == Key.Return || e.Key==Key.Tab)
            {
                GridControl currentGrid = sender as GridControl;

                if (currentGrid != null)
                {
                    var selectedItem = currentGrid.SelectedItem as Item;
                    // The current and previous rows are validated on new threads, so the database
                    // lookups in SearchVoucher do not run on the UI thread.
                    new Thread(() => { AddGetDescriptionAsync(selectedItem); }).Start();
                    int previousIndex = ViewModel.ListItems.IndexOf(selectedItem) - 1;
                    if (previousIndex > -1)
                    {
                        new Thread(() => { AddGetDescriptionAsync(ViewModel.ListItems[previousIndex]); }).Start();
                    }

                    int rowHandle = view.FocusedRowHandle;
                    if (e.Key == Key.Return)
                        rowHandle++;

                    // The blank row is appended before the row-handle check so Return on the last
                    // row can land in it: in an unsorted grid with 3 filled rows focused at handle
                    // 2, Return gives handle 3, which is valid only after the append.
                    if (ListItems.All(x => !string.IsNullOrEmpty(x.ItemCode)))
                    {
                        ViewModel.ListItems.Add(new Item());
                    }

                    if (grid.IsValidRowHandle(rowHandle))
                    {
                        grid.CurrentColumn = grid.Columns["ItemCode"];
                        view.FocusedRowHandle = rowHandle;
                    }

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Attaches Validata and GetDescription to the item before calling ValidateField, so both
        /// handlers are in place when the item validates.
        /// </summary>
        private void AddGetDescriptionAsync(Item selectedItem)
        {
            if (selectedItem != null)
            {
                selectedItem.Validate += Validata;
                selectedItem.GetItemDescripition += GetDescription;
                selectedItem.ValidateField();
            }
        }

        private void grid_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            Item oldItem = e.OldItem as Item;
            // Leaving a row that has a code clears its ItemName and revalidates it, so a stale
            // name does not stay on the row; GetDescription writes a name back only when the code
            // still matches.
            if (oldItem != null && !string.IsNullOrEmpty(oldItem.ItemCode))
            {
                oldItem.ItemName = string.Empty;
                new Thread(() => { AddGetDescriptionAsync(oldItem); }).Start();
            }
        }

        /// <summary>
        /// Checks only the ItemCode property: returns null when SearchVoucher finds a match and the
        /// MSG_LOG_011 text when it does not; any other property yields null.
        /// </summary>
        public string Validata(Item item, string property)
        {
            var error = default(string);

            if (property == "ItemCode")
            {
                string name = string.Empty;
                if (!SearchVoucher(item.ItemCode, out name))
                {
                    error = LanguageManager.GetResource("MSG_LOG_011");
                }
            }
            return error;
        }

        /// <summary>
        /// Writes the matched voucher's ref_sku into ItemName and returns it; with no match
        /// ItemName is left unchanged and an empty string is returned.
        /// </summary>
        public string GetDescription(Item item)
        {
            string name = string.Empty;
            SearchVoucher(item.ItemCode, out name);
            if (!string.IsNullOrEmpty(name))
            {
                item.ItemName = name;
            }
            return name;
        }

        /// <summary>
        /// A code matches when it is a special (item) voucher, not redeemed, not deleted, and its
        /// validity window touches today. Null valid_from or valid_to means open-ended. Today runs
        /// from 00:00:00 to 23:59:59.9999999, so a voucher valid_to today at any time still passes.
        /// </summary>
        private bool SearchVoucher(string sku, out string name)
        {
            string sSku = string.Empty;
            bool isSuccess = false;
            var today = DateTime.Now.Date;
            var dStart = today.Date;
            // dEnd is one tick before tomorrow's midnight, so a voucher whose valid_from falls
            // later today still satisfies valid_from <= dEnd.
            var dEnd = dStart.AddDays(1).AddTicks(-1);
            using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
            {
                var voucher = entities.voucher_gift_tbl.Where(vc => vc.voucher_gift_code.Equals(sku) &&
                    vc.status != Constants.VOUCHER_STATUS_REDEEM && vc.delete_flag == false &&
                    (vc.valid_from == null || vc.valid_from <= dEnd) &&
                    (vc.valid_to == null || vc.valid_to >= dStart) &&
                    vc.voucher_type == Constants.VOUCHER_SPECIAL)
                    .FirstOrDefault();
                // Only the first match is read. A match with an empty ref_sku counts as not found,
                // because success is judged on sSku rather than on a row existing.
                if (voucher != null)
                {
                    sSku = voucher.ref_sku;
                }
            }

            if (!string.IsNullOrEmpty(sSku))
            {
                isSuccess = true;
            }

            name = sSku;
            return isSuccess;
        }

        private ViewModel ViewModel { get; set; }

        /// <summary>
        /// Returns true when any row fails. Every row is validated, not just up to the first
        /// failure; with no ApplyClick subscriber nothing is validated and false is returned.
        /// </summary>
        public bool OnApply(object sender, RoutedEventArgs e)
        {
            var isError = false;
            if (ApplyClick != null)
            {
                foreach (Item item in ListItems)
                {
                    var isErr = item.ValidateField();
                    if (!isError)
                        isError = isErr;
                }

                if (!isError)
                    ApplyClick(this, new EventArgs());
            }

            return isError;
        }

        public bool OnExecute(object sender, RoutedEventArgs e)
        {
            if (ExecuteClick != null)
                ExecuteClick(this, new EventArgs());

            return false;
        }

        public event EventHandler<EventArgs> ApplyClick;
        public event EventHandler<EventArgs> ExecuteClick;

        /// <summary>
        /// Returns a ToList copy, so adding or removing entries in it does not change the grid's
        /// rows.
        /// </summary>
        public List<Item> ListItems
        {
            get
            {
                return ViewModel.ListItems.ToList();
            }
        }
    }

    public class ViewModel : PropertyChangedBase
    {
        private BindableCollection<Item> _listItem;

        public ViewModel()
        {
            ListItems = new BindableCollection<Item>();
            ListItems.Add(new Item());
        }

        public BindableCollection<Item> ListItems
        {
            get { return _listItem; }
            set { _listItem = value; NotifyOfPropertyChange(() => ListItems); }
        }
    }
}
