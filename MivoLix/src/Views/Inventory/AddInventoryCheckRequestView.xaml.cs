using System.Windows.Controls;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for AddInventoryCheckRequestView.xaml (the view of AddInventoryCheckRequestViewModel).
    /// </summary>
    public partial class AddInventoryCheckRequestView : UserControl
    {
        public AddInventoryCheckRequestView()
        {
            InitializeComponent();
        }
    }
}
