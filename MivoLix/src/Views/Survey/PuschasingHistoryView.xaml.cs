using System.Windows.Controls;
using MivoLix.Views.Customer.Model;

namespace MivoLix.Views.Survey
{
    /// <summary>
    /// The purchasing history of the surveyed customer, shown beside the survey answers: the
    /// server's history when online, the local database's otherwise.
    /// </summary>
    public partial class PuschasingHistoryView : UserControl
    {
        public PuschasingHistoryView(string customerCode, bool isOnline)
        {
            InitializeComponent();
            CustomerPurchasingHistoryModel model = new CustomerPurchasingHistoryModel(false, customerCode);
            model.isOnline = isOnline;
            DataContext = model;
            model.Search(true);
        }
    }
}
