using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of GenerateVoucherViewModel.
    /// </summary>
    public partial class GenerateVoucherView : UserControl
    {
        public GenerateVoucherView()
        {
            InitializeComponent();
        }
    }
}
