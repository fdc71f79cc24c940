using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for PriceDetail.xaml
    /// </summary>
    public partial class PriceDetail : UserControl
    {
        public PriceDetail()
        {
            InitializeComponent();
        }
    }
}
