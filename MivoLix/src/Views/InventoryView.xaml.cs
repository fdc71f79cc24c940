using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for InventoryView.xaml (the add/edit counter screen of InventoryViewModel).
    /// </summary>
    public partial class InventoryView : UserControl
    {
        public InventoryView()
        {
            InitializeComponent();
        }
    }
}
