using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of DisplayVoucherViewModel.
    /// </summary>
    public partial class DisplayVoucherView : UserControl
    {
        public DisplayVoucherView()
        {
            InitializeComponent();
        }
    }
}
