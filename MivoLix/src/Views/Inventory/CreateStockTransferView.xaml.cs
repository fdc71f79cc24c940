/*
 * Code-behind for the stock transfer entry view. It gives the grid and the Code and Qty editors to
 * a CreateStockTransferViewModel, cuts clipboard copies down to the current cell, blocks non-digit
 * Qty typing and refreshes grid totals after an edit.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BriviRen.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MivoLix.Views.Inventory
{
    public partial class CreateStockTransferView : UserControl
    {
        public CreateStockTransferView()
        {
            InitializeComponent();
        }

        private void StockGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handoff only happens when DataContext is already this view model type.
            CreateStockTransferViewModel viewModel = DataContext as CreateStockTransferViewModel;
            if (viewModel != null)
            {
                // If the sender is not a GridControl, the view model receives null.
                viewModel.GridControl = sender as GridControl;
            }
        }

        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null)
            {
                // This keeps only the cell in the current column, so a copy puts one value on the
                // clipboard instead of the whole row.
                int cIndex = e.ClipboardRowContent.FindIndex(c => c.Column != null && c.Column == grid.CurrentCell.Column);
                // If the current column is not in the row content, the full row is copied
                // unchanged.
                if (cIndex < 0)
                {
                    return;
                }
                DataGridClipboardCellContent firstCell = e.ClipboardRowContent[cIndex];
                e.ClipboardRowContent.Clear();
                e.ClipboardRowContent.Add(firstCell);
            }
        }

        /// <summary>
        /// 让Qty只能输入数字
        /// </summary>
        private void TextEdit_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string input = e.Text;
            // One non-digit character rejects the whole input, and empty text passes.
            for (int i = 0; i < input.Length; ++i)
            {
                if (!char.IsDigit(input[i]))
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (StockGrid.CurrentCellValue != null)
            {
                // Nothing is copied when no cell value is current.
                Clipboard.SetText(StockGrid.CurrentCellValue.ToString());
            }
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus moves to the Code editor first, so scanning or typing can start straight away.
            CodeTxt.Focus();
            CreateStockTransferViewModel viewModel = DataContext as CreateStockTransferViewModel;
            if (viewModel != null)
            {
                viewModel.QtyTextEdit = QtyTxt;
                viewModel.CodeTextEdit = CodeTxt;
            }
        }

        private void view_HiddenEditor(object sender, EditorEventArgs e)
        {
            // Totals are recomputed once editing ends, so the summary shows the committed value.
            StockGrid.UpdateTotalSummary();
        }
    }
}
