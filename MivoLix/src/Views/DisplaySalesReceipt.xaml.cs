using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of DisplaySalesReceiptModel.
    /// </summary>
    public partial class DisplaySalesReceipt : UserControl
    {
        public DisplaySalesReceipt()
        {
            InitializeComponent();
        }
    }
}
