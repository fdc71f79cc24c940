using System.Windows;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// Interaction logic for ConfirmGiftCardDlg.xaml
    /// </summary>
    public partial class ConfirmGiftCardDlg : Window
    {
        public ConfirmGiftCardDlg()
        {
            InitializeComponent();
        }
    }
}
