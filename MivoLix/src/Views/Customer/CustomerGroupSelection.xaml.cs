/*
 * Modal picker that shows the given customer-group categories in a grid. Select sets DialogResult
 * to true and Close sets it to false, so ShowDialog tells the caller which button ended the
 * dialog.
 */
using BriviRen.WSProxy.WcfMasterDataService;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for CustomerGroupSelection.xaml
    /// </summary>
    public partial class CustomerGroupSelection : Window
    {
        public CustomerGroupSelection(categoryVO[] source)
        {
            InitializeComponent();
            grid.ItemsSource = source;
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
