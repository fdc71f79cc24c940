/*
 * Code-behind that hands the return and exchange DevExpress grids to the view model when their
 * data context changes, once the control's own data context is stored as that view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    /// <summary>
    /// Interaction logic for ReturnRequestView.xaml
    /// </summary>
    public partial class ReturnRequestView : UserControl
    {
        /// <summary>
        /// Stays null until the data context is a ReturnRequestViewModel, so grid events before
        /// that assign nothing.
        /// </summary>
        private ReturnRequestViewModel vm;

        public ReturnRequestView()
        {
            InitializeComponent();
        }
        private void DataGridPleaseExchangeFor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.vm != null)
            {
                this.vm.ExchangeGridControl = sender as DevExpress.Xpf.Grid.GridControl;
            }
        }

        private void returnGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.vm != null)
            {
                this.vm.ReturnGridControl = sender as DevExpress.Xpf.Grid.GridControl;
            }
        }

        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Anything other than a ReturnRequestViewModel sets this back to null.
            this.vm = this.DataContext as ReturnRequestViewModel;
        }

    }
}
