/*
 * Code-behind for the return request list view; its constructor only builds the control from XAML.
 */
using Caliburn.Micro;
using BriviRen.Services;
using System.Windows.Controls;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    public partial class ReturnRequestListView : UserControl
    {
        public ReturnRequestListView()
        {
            InitializeComponent();
        }
    }
}
