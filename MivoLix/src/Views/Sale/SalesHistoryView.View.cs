using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The view of SalesHistoryViewModel.
    /// </summary>
    public partial class SalesHistoryView : UserControl
    {
        public SalesHistoryView()
        {
            InitializeComponent();
        }
    }
}
