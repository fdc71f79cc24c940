using System.Windows.Controls;

namespace MivoLix.Views.MasterData.Membership
{
    /// <summary>
    /// The screen of StoreSelectionViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class StoreSelectionView : UserControl
    {
        public StoreSelectionView()
        {
            InitializeComponent();
        }
    }
}
