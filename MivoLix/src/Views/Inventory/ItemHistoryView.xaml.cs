using System.Windows.Controls;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for ItemHistoryView.xaml (the view of ItemHistoryViewModel).
    /// </summary>
    public partial class ItemHistoryView : UserControl
    {
        public ItemHistoryView()
        {
            InitializeComponent();
        }
    }
}
