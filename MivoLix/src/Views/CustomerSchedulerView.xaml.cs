/*
 * Code-behind for the customer scheduler window; its constructor only builds the layout declared
 * in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for CustomerSchedulerView.xaml
    /// </summary>
    public partial class CustomerSchedulerView : Window
    {
        public CustomerSchedulerView()
        {
            InitializeComponent();
        }
    }
}
