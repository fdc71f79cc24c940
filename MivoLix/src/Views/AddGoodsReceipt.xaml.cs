/*
 * Code-behind for a goods-receipt entry control. When its data context becomes an
 * AddGoodsReceiptModel, it hands that model the grid view and the code text box. It blocks editing
 * of the SKU and UPC columns while the model's CanEdit is false, and F6 moves focus to the
 * quantity box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for AddGoodsReceipt.xaml
    /// </summary>
    public partial class AddGoodsReceipt : UserControl
    {
        AddGoodsReceiptModel context;

        public AddGoodsReceipt()
        {
            InitializeComponent();
        }

        void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            context = this.DataContext as AddGoodsReceiptModel;
            // The model receives these controls only when the data context changes, so it holds no
            // grid or text box until a matching context is set.
            if (context != null)
            {
                context.GridView = this.GridView;
                context.CodeTextEdit = this.CodeTxt;
            }
        }

        private void TableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (context != null && !context.CanEdit)
            {
                // Other columns stay editable even when CanEdit is false.
                if (GridView.CurrentColumn.FieldName.Equals("SKU")
                    || GridView.CurrentColumn.FieldName.Equals("UPC"))
                {
                    e.Cancel = true;
                }
            }
        }

        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F6)
            {
                QtyTbx.Focus();
            }
        }
    }
}
