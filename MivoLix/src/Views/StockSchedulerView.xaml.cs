using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for StockSchedulerView.xaml
    /// </summary>
    public partial class StockSchedulerView : Window
    {
        /// <summary>
        /// Code-behind only loads the XAML layout.
        /// </summary>
        public StockSchedulerView()
        {
            InitializeComponent();
        }
    }
}
