/*
 * Modal picker listing the given Person entries in a grid. Select closes it with DialogResult true
 * and Close with false, which is what ShowDialog returns to the caller.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for DistributorSelection.xaml
    /// </summary>
    public partial class DistributorSelection : Window
    {
        public DistributorSelection(MivoLix.Models.Sales.Person[] source)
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
