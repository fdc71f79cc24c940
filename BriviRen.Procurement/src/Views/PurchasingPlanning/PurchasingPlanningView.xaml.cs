/*
 * Code-behind for the pivot grid's editable cells. Mouse-down switches a cell editor to in-place
 * editing, and validation accepts only numeric text. When Return is pressed or focus leaves the
 * cell, EditValue spreads the change over the cell's underlying drill-down rows by rescaling their
 * ordered quantities, then reloads the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Xpf.Grid;
using BriviRen.UserCtrls.DialogHelper;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.PivotGrid.Internal;

namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    /// <summary>
    /// Interaction logic for PurchasingPlanningView.xaml
    /// </summary>
    public partial class PurchasingPlanningView : UserControl
    {
        public PurchasingPlanningView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only editors whose DataContext is a pivot cell (CellsAreaItem) switch into active
        /// in-place editing.
        /// </summary>
        private void TextEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {       
            var te = sender as TextEdit;
            if (te != null && te.DataContext is CellsAreaItem)
            {
                var item = te.DataContext as CellsAreaItem;
                te.EditMode = DevExpress.Xpf.Editors.EditMode.InplaceActive;
            }
        }

        private void TextEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// Uses the difference between the new total and the old cell value. If the old value is 10
        /// and the new one is 15, the difference 5 gives a proportion of 5/10 = 0.5, so a row
        /// quantity of 4 becomes 6. If the old value is 0, the difference equals the new value and
        /// is split evenly across the rows. Zero rows receive the proportion itself, converted to
        /// an int.
        /// </summary>
        private void EditValue(object sender)
        {
            var te = sender as TextEdit;
            if (te != null && te.DataContext is CellsAreaItem)
            {
                var item = te.DataContext as CellsAreaItem;
                var itemValue = item.Value as decimal?;

                if (te.EditValue != null)
                {
                    decimal editValue;
                    if (decimal.TryParse(te.EditValue.ToString(), out editValue) && itemValue.HasValue)
                    {
                        // The drill-down source holds the raw rows that add up to this cell;
                        // changing them and calling ReloadData recomputes the totals.
                        var dataSource = this.PivotGrid1.CreateDrillDownDataSource(item.ColumnIndex, item.RowIndex);

                        decimal originalValue = editValue - itemValue.Value;
                        decimal roundedProportion = originalValue==editValue? originalValue / dataSource.RowCount:originalValue / itemValue.Value;
                        for (int i = 0; i < dataSource.RowCount; i++)
                        {
                            int d = Convert.ToInt32(dataSource[i][this.fieldOrderedQty]);
                            dataSource[i][this.fieldOrderedQty] = Convert.ToInt32((d == 0) ? roundedProportion : d * (1 + roundedProportion));
                        }
                        this.PivotGrid1.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Accepts any non-null value that parses as a double; anything else marks the editor
        /// invalid.
        /// </summary>
        private void TextEdit_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
        {
            double d;
            if ((e.Value != null) && Double.TryParse(e.Value.ToString(), out d))
                e.IsValid = true;
            else
                e.IsValid = false;
        }

        private void TextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            EditValue(sender);
        }

        /// <summary>
        /// Only Return commits the edit; every other key is ignored here.
        /// </summary>
        private void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;
            else
                EditValue(sender);
        }
    }
}
