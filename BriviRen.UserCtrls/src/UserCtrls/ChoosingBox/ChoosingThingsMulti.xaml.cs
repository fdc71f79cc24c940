/*
 * A multi-choice window whose grid and commands are bound to a ChoosingThingsMultiModel set as
 * DataContext. Each constructor passes the item type, the items and the preselected items to the
 * model, plus an itemSCO condition and a search flag in the longer forms. The model's Close event
 * sets DialogResult and closes the window, and callers read results through ViewModel. The
 * code-behind also handles selecting or clearing all rows and toggling a row by clicking its
 * IsSelected cell.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Common.Promotion;
using BriviRen.WSProxy.WcfCatalogService;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using BriviRen.UserCtrls.Utils;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// ChoosingThingsMulti.xaml 的互動邏輯
    /// </summary>
    public partial class ChoosingThingsMulti : Window
    {
        /// <summary>
        /// Stays null with the parameterless constructor, so ViewModel then returns null.
        /// </summary>
        ChoosingThingsMultiModel _viewModel;

        public ChoosingThingsMulti()
        {
            InitializeComponent();
            this.MaxHeight = SystemParameters.PrimaryScreenHeight - 20;
        }


        public ChoosingThingsMulti(string p_type, IEnumerable<Item> p_items, IEnumerable<Item> p_selectedCodes = null,
            Visibility isCondition = Visibility.Visible)
            : this()
        {
            _viewModel = new ChoosingThingsMultiModel(p_type, p_items, p_selectedCodes, isCondition);
            this.DataContext = _viewModel;
            // Lets the model end the dialog through _viewModel_Close with its chosen result.
            _viewModel.Close += new TryClose(_viewModel_Close);
        }

        WSProxy.WcfCatalogService.itemSCO condition;

        public ChoosingThingsMulti(string p_type, IEnumerable<Item> p_items, itemSCO condition,
            IEnumerable<Item> p_selectedCodes = null,
            Visibility isCondition = Visibility.Visible)
            : this()
        {
            this.condition = condition;
            _viewModel = new ChoosingThingsMultiModel(p_type, p_items, condition, p_selectedCodes, isCondition);
            this.DataContext = _viewModel;
            _viewModel.Close += new TryClose(_viewModel_Close);
        }

        public ChoosingThingsMulti(string p_type, IEnumerable<Item> p_items, itemSCO condition, bool searchMode,
            IEnumerable<Item> p_selectedCodes = null,
            Visibility isCondition = Visibility.Visible)
            : this()
        {
            this.condition = condition;
            _viewModel = new ChoosingThingsMultiModel(p_type, p_items, condition, searchMode, p_selectedCodes, isCondition);
            this.DataContext = _viewModel;
            _viewModel.Close += new TryClose(_viewModel_Close);
        }

        void _viewModel_Close(bool? dialogResult)
        {
            // A null result from the model leaves DialogResult null.
            this.DialogResult = dialogResult;
            this.Close();
        }

        public ChoosingThingsMultiModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        private void CheckEdit_Checked(object sender, RoutedEventArgs e)
        {
            // Passes the grid's items with true to the shared helper; a source that is not a
            // BindableCollection of Item reaches it as null.
            UserControlUtils.UpdateItemSources(this.grid.ItemsSource as BindableCollection<Item>, true, this.grid);
        }

        private void CheckEdit_Unchecked(object sender, RoutedEventArgs e)
        {
            UserControlUtils.UpdateItemSources(this.grid.ItemsSource as BindableCollection<Item>, false, this.grid);
        }

        private void grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            GridControl gc = (GridControl)sender;
            // CurrentColumn can be null before any cell has focus, so it is checked before its
            // field name is read.
            if (gc.CurrentColumn != null && gc.CurrentColumn.FieldName.Equals("IsSelected"))
            {
                // The clicked row has become the selected item by the time the button is released.
                Item currentItem = gc.SelectedItem as Item;
                if (currentItem != null)
                {
                    currentItem.IsSelected = !currentItem.IsSelected;
                    // The item is changed in code, so the grid is refreshed to redraw the check
                    // box.
                    this.grid.RefreshData();
                }
            }
        }
    }
}
