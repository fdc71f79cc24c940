using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of ZoneListViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class ZoneListView : UserControl
    {
        public ZoneListView()
        {
            InitializeComponent();
        }
    }
}
