using System.Windows.Controls;

namespace MivoLix.Views.MasterData.User
{
    /// <summary>
    /// The add-user-role screen of AddUserRole_ViewModel.
    /// </summary>
    public partial class AddUserRole_View : UserControl
    {
        public AddUserRole_View()
        {
            InitializeComponent();
        }
    }
}
