using System.Windows.Controls;

namespace MivoLix.Views.MasterData.Payment
{
    /// <summary>
    /// The screen of AddPaymentTypeViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddPaymentTypeView : UserControl
    {
        public AddPaymentTypeView()
        {
            InitializeComponent();
        }
    }
}
