using System.Windows.Controls;

namespace MivoLix.Views.MasterData.Membership
{
    /// <summary>
    /// The screen of DisplayMembershipLevel_ViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class DisplayMembershipLevel_View : UserControl
    {
        public DisplayMembershipLevel_View()
        {
            InitializeComponent();
        }
    }
}
