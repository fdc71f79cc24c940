using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for PurchasingHistoryDetail.xaml, the view of PurchasingHistoryDetailModel.
    /// </summary>
    public partial class PurchasingHistoryDetail : UserControl
    {
        public PurchasingHistoryDetail()
        {
            InitializeComponent();
        }
    }
}
