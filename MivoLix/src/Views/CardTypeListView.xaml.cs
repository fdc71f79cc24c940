using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of CardTypeListViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class CardTypeListView : UserControl
    {
        public CardTypeListView()
        {
            InitializeComponent();
        }
    }
}
