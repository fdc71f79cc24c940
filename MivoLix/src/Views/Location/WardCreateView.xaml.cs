using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of WardCreateViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class WardCreateView : UserControl
    {
        public WardCreateView()
        {
            InitializeComponent();
        }
    }
}
