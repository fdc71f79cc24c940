using System.Windows;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for CustomerBarcodeDlg.xaml
    /// </summary>
    public partial class CustomerBarcodeDlg : Window
    {
        /// <summary>
        /// Code-behind only; QR logic lives in CustomerBarcodeDlgModel.
        /// </summary>
        public CustomerBarcodeDlg()
        {
            this.InitializeComponent();
        }
    }
}
