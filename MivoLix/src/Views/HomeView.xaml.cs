using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of HomeViewModel.
    /// </summary>
    public partial class HomeView : UserControl
    {
        public HomeView()
        {
            InitializeComponent();
        }
    }
}
