/*
 * Code-behind that passes grid selections and combo box choices from this view to the
 * GoalMetricList_ViewModel held in DataContext. Both combo handlers share the isSetItem flag, so
 * the first change event from either combo always clears that combo's view-model value and every
 * later change forwards the chosen text.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BriviRen.UserCtrls.DialogHelper;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for GoalMetricList_View.xaml
    /// </summary>
    public partial class GoalMetricList_View : UserControl
    {
        /// <summary>
        /// Starts false and is set true by the first combo change of either box; it never goes back
        /// to false.
        /// </summary>
        private bool isSetItem = false;

        public GoalMetricList_View()
        {
            InitializeComponent();
        }

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
             tableViewSource.SelectAll();
        }

        private void btnDeselectAll_Click(object sender, RoutedEventArgs e)
        {
            tableViewSource.UnselectAll();
        }

        /// <summary>
        /// Passes the grid's current selection on every change, so the view model's edit and delete
        /// flags follow it.
        /// </summary>
        private void tableViewSource_SelectionChanged(object sender, DevExpress.Xpf.Grid.GridSelectionChangedEventArgs e)
        {
            ((GoalMetricList_ViewModel)this.DataContext).OnSelectedItems(tableViewSource.SelectedItems);
        }

        private void cmbAmountDataType_SelectedIndexChanged(object sender, EditValueChangedEventArgs e)
        {
            GoalMetricList_ViewModel _viewModel = (GoalMetricList_ViewModel)this.DataContext;
            // A negative index or null item, or the first event since construction, clears the
            // value instead of storing text.
            if (isSetItem && cmbAmountDataType.SelectedIndex >= 0 && cmbAmountDataType.SelectedItem != null)
            {
                _viewModel.AmountDataTypeSelected = cmbAmountDataType.SelectedItem.ToString();
            }
            else
            {
                _viewModel.AmountDataTypeSelected = null;
            }
            isSetItem = true;
        }

        private void cmbMetricType_SelectedIndexChanged(object sender, EditValueChangedEventArgs e)
        {
            GoalMetricList_ViewModel _viewModel = (GoalMetricList_ViewModel)this.DataContext;
            if (isSetItem && cmbMetricType.SelectedIndex >= 0 && cmbMetricType.SelectedItem != null)
            {
                _viewModel.MetricTypeSelected = cmbMetricType.SelectedItem.ToString();
            }
            else
            {
                _viewModel.MetricTypeSelected = null;
            }
            isSetItem = true;
        }
    }
}
