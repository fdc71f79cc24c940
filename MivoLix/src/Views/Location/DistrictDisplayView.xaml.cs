using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of DistrictDisplayViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class DistrictDisplayView : UserControl
    {
        public DistrictDisplayView()
        {
            InitializeComponent();
        }
    }
}
