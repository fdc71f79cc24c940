using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of AddMembership_ViewModel.
    /// </summary>
    public partial class AddMembership_View : UserControl
    {
        public AddMembership_View()
        {
            InitializeComponent();
        }
    }
}
