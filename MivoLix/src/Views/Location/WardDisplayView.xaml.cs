using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of WardDisplayViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class WardDisplayView : UserControl
    {
        public WardDisplayView()
        {
            InitializeComponent();
        }
    }
}
