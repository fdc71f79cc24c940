using System.Windows.Controls;

namespace MivoLix.Views.MasterData.User
{
    /// <summary>
    /// The screen of DisplayUserRole_ViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class DisplayUserRole_View : UserControl
    {
        public DisplayUserRole_View()
        {
            InitializeComponent();
        }
    }
}
