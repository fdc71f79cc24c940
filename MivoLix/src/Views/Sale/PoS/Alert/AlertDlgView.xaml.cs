using System.Windows;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// Interaction logic for AlertDlgView.xaml
    /// </summary>
    public partial class AlertDlgView : Window
    {
        public AlertDlgView()
        {
            InitializeComponent();
        }
    }
}
