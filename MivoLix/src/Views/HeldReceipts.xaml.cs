using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of HeldReceiptsModel.
    /// </summary>
    public partial class HeldReceipts : UserControl
    {
        public HeldReceipts()
        {
            InitializeComponent();
        }
    }
}
