using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of CommonDataListViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class CommonDataListView : UserControl
    {
        public CommonDataListView()
        {
            InitializeComponent();
        }
    }
}
