using System.Windows.Controls;

namespace MivoLix.Views.MasterData.Membership
{
    /// <summary>
    /// The screen of AddMembershipLevel_ViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddMembershipLevel_View : UserControl
    {
        public AddMembershipLevel_View()
        {
            InitializeComponent();
        }
    }
}
