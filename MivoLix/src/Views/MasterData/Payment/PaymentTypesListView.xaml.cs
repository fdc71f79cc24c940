using System.Windows.Controls;

namespace MivoLix.Views.MasterData.Payment
{
    /// <summary>
    /// The screen of PaymentTypesListViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class PaymentTypesListView : UserControl
    {
        public PaymentTypesListView()
        {
            InitializeComponent();
        }
    }
}
