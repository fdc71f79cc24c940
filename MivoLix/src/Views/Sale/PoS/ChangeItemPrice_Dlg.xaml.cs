using System.Windows;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// The view of ChangeItemPrice_DlgModel: the new sell price of the line.
    /// </summary>
    public partial class ChangeItemPrice_Dlg : Window
    {
        public ChangeItemPrice_Dlg()
        {
            InitializeComponent();
        }
    }
}
