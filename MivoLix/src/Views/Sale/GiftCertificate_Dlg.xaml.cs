using System.Windows;

namespace MivoLix.Views.Sale
{
    /// <summary>
    /// The view of GiftCertificate_DlgModel. The two customer boxes get their suggestion lists
    /// from the model when the window is loaded.
    /// </summary>
    public partial class GiftCertificate_Dlg : Window
    {
        public GiftCertificate_Dlg()
        {
            InitializeComponent();
        }
    }
}
