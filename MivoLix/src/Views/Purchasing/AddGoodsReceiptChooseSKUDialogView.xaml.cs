using System.Windows;
using MivoLix.Views.Common;

namespace MivoLix.Views.Purchasing
{
    /// <summary>
    /// Dialog to choose one sku among several item details
    /// </summary>
    public partial class AddGoodsReceiptChooseSKUDialogView : Window
    {
        /// <summary>
        /// InitializeComponent builds ItemGrid from the XAML before the dialog is shown.
        /// </summary>
        public AddGoodsReceiptChooseSKUDialogView()
        {
            InitializeComponent();
        }
    }
}
