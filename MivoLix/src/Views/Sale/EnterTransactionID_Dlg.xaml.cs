using System.Windows;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The view of EnterTransactionID_DlgModel.
    /// </summary>
    public partial class EnterTransactionID_Dlg : Window
    {
        public EnterTransactionID_Dlg()
        {
            InitializeComponent();
        }
    }
}
