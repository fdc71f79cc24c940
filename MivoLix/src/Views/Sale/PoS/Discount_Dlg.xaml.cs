using System.Windows;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// The view of Discount_DlgModel, the bill discount dialog.
    /// </summary>
    public partial class Discount_Dlg : Window
    {
        public Discount_Dlg()
        {
            InitializeComponent();
        }
    }
}
