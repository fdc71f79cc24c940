using System.Windows;

namespace MivoLix.Views.Sale.PoS
{
    /// <summary>
    /// Interaction logic for ReturnItemConfirmView.xaml
    /// </summary>
    public partial class ReturnItemConfirmView : Window
    {
        public ReturnItemConfirmView()
        {
            InitializeComponent();
        }
    }
}
