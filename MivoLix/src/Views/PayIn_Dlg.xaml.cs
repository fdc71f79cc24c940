using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for PayIn_Dlg.xaml
    /// </summary>
    public partial class PayIn_Dlg : Window
    {
        public PayIn_Dlg()
        {
            InitializeComponent();
        }
    }
}
