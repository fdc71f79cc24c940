using System.Windows.Controls;

namespace MivoLix.Views.MasterData.Membership
{
    /// <summary>
    /// The screen of EditMembershipLevel_ViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class EditMembershipLevel_View : UserControl
    {
        public EditMembershipLevel_View()
        {
            InitializeComponent();
        }
    }
}
