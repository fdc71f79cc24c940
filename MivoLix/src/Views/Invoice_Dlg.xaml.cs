using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of Invoice_DlgModel: the receipts of the terminal, from which a bill is returned,
    /// returned and entered again, printed again or shown.
    /// </summary>
    public partial class Invoice_Dlg : UserControl
    {
        public Invoice_Dlg()
        {
            InitializeComponent();
        }
    }
}
