using System.Windows;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// Interaction logic for Approving_Dlg.xaml
    /// </summary>
    public partial class Approving_Dlg : Window
    {
        public Approving_Dlg()
        {
            InitializeComponent();
        }
    }
}
