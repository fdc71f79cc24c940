/*
 * An item picker that shows promotion items in a grid, filters them and reports which rows the
 * user ticked. Items arrive either as a ready list or from a loader delegate run on a background
 * thread. _originList keeps the full list, and every search or clear starts again from it. Apply
 * raises OnUserSelected with the ticked items of the list the grid is showing, then raises
 * OnWindowCloseEvent(true). Closing raises OnWindowCloseEvent(false).
 */
using BriviRen.Common;
using BriviRen.Common.Promotion;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.Utils;
using BriviRen.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace BriviRen.UserCtrls.Navigation
{
    public partial class ItemNavigation : Window
    {
        public event UserCtrls.Delegate.OnSelected OnUserSelected;
        public event UserCtrls.Delegate.OnWindowClose OnWindowCloseEvent;

        /// <summary>
        /// Full unfiltered list. It stays null with the parameterless constructor, and stays null
        /// until the background loader returns.
        /// </summary>
        private System.Collections.Generic.List<BriviRen.Common.Promotion.Item> _originList;
        public ItemNavigation()
        {
            InitializeComponent();

            ShowInTaskbar = false;
            this.MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }

        /// <summary>
        /// This constructor does not fill the brand combo box; only the loader constructor does
        /// that.
        /// </summary>
        public ItemNavigation(List<BriviRen.Common.Promotion.Item> sources) : this()
        {
            grid.ItemsSource = sources;
            _originList = sources;
        }

        public ItemNavigation(Func<List<BriviRen.Common.Promotion.Item>> dataSources) : this()
        {
            if (dataSources != null)
            {
                // Loading on a new thread lets the window appear at once. Grid and combo updates
                // go through the dispatcher because those controls belong to the UI thread.
                new System.Threading.Thread(() =>
                {
                    try
                    {
                    var sources = dataSources();
                    _originList = sources;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        grid.ItemsSource = sources;
                        // One combo entry per distinct Brand. If any item has a null Brand, a null
                        // key is included too.
                        var groupBy = sources.GroupBy(x => x.Brand);
                        cbxItemBrand.ItemsSource = groupBy.Select(x => x.Key);
                    });
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the loader or the dispatched update ends up here, and
                        // its message is shown.
                        DialogHelper.DialogHelper.ShowErrorMessage(ex.Message);
                    }
                }).Start();
            }
        }

        private void OnApply(object sender, RoutedEventArgs e)
        {
            if (OnUserSelected != null)
            {
                // Reads whatever the grid currently shows. If that is not a List of Item, no
                // selection is reported, but the close event still fires and the window closes.
                var sources = grid.ItemsSource as List<BriviRen.Common.Promotion.Item>;
                if (sources != null)
                {
                    OnUserSelected(sources.Where(x => x.IsSelected).ToList());
                }
            }

            if (OnWindowCloseEvent != null)
            {
                OnWindowCloseEvent(true);
            }
            this.Close();
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            if (OnWindowCloseEvent != null)
            {
                OnWindowCloseEvent(false);
            }
            this.Close();
        }

        private void OnClear(object sender, RoutedEventArgs e)
        {
            txtDes.Text = string.Empty;
            txtSKU.Text = string.Empty;
            txtUPC.Text = string.Empty;
            txtDesVN.Text = string.Empty;
            this.cbxItemBrand.SelectedItems.Clear();

            // Resets every filter box and the brand choice, then shows the original list again.
            UserControlUtils.UpdateItemSources(_originList, false, grid);
        }

        private void OnSearch(object sender, RoutedEventArgs e)
        {
            // Filters work on a copy, so _originList is never narrowed.
            var filteringList = new List<BriviRen.Common.Promotion.Item>(_originList);
            // Each filled box narrows the result further, so all criteria must match. Each one is
            // a case-insensitive substring match against the trimmed text. For example, " ab"
            // matches ItemCode "XAB1". Items whose field is empty are dropped once that filter is
            // used.
            if (!string.IsNullOrEmpty(txtSKU.Text))
            {
                filteringList = filteringList.Where(x => !string.IsNullOrEmpty(x.ItemCode) && x.ItemCode.ToUpper().Contains(txtSKU.Text.ToUpper().Trim())).ToList();
            }

            if (!string.IsNullOrEmpty(txtUPC.Text))
            {
                filteringList = filteringList.Where(x => !string.IsNullOrEmpty(x.UPC) && x.UPC.ToUpper().Contains(txtUPC.Text.ToUpper().Trim())).ToList();
            }

            if (!string.IsNullOrEmpty(txtDes.Text))
            {
                filteringList = filteringList.Where(x => !string.IsNullOrEmpty(x.ItemName) && x.ItemName.ToUpper().Contains(txtDes.Text.ToUpper().Trim())).ToList();
            }


            if (!string.IsNullOrEmpty(txtDesVN.Text))
            {
                filteringList = filteringList.Where(x => !string.IsNullOrEmpty(x.Note) && x.Note.ToUpper().Contains(txtDesVN.Text.ToUpper().Trim())).ToList();
            }

            var selectedItems = this.cbxItemBrand.SelectedItems.Cast<string>().ToList();
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // A brand must equal one of the chosen brand names exactly; substrings do not
                // count.
                filteringList = filteringList.Where(x => !string.IsNullOrEmpty(x.Brand) && selectedItems.Contains(x.Brand)).ToList();
            }

            UserControlUtils.UpdateItemSources(filteringList, false, grid);
            // An empty result is still pushed to the grid, and then a not-found message is shown.
            if (filteringList.Count == 0)
            {
                DialogHelper.DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataNotFound));
            }
        }

        private void CheckEdit_Checked(object sender, RoutedEventArgs e)
        {
            var sources = grid.ItemsSource as List<BriviRen.Common.Promotion.Item>;
            // The checked and unchecked handlers pass the grid's current list, differing only in
            // the flag they give.
            UserControlUtils.UpdateItemSources(sources, true, grid);
        }

        private void CheckEdit_Unchecked(object sender, RoutedEventArgs e)
        {
            var sources = grid.ItemsSource as List<BriviRen.Common.Promotion.Item>;
            UserControlUtils.UpdateItemSources(sources, false, grid);
        }

        private void grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var grd = (GridControl)sender;
            // A click in the IsSelected column flips that row's flag by hand. RefreshData then
            // redraws the grid to show the new value.
            if (grd.CurrentColumn != null && grd.CurrentColumn.FieldName.Equals("IsSelected"))
            {
                var currentItem = grd.SelectedItem as BriviRen.Common.Promotion.Item;
                if (currentItem != null)
                {
                    currentItem.IsSelected = !currentItem.IsSelected;
                    grid.RefreshData();
                }
            }
        }
    }
}
