using System.Windows;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The view of ClosingDlgModel.
    /// </summary>
    public partial class ClosingDlg : Window
    {
        public ClosingDlg()
        {
            InitializeComponent();
        }
    }
}
