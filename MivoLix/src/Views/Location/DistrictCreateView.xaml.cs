using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of DistrictCreateViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class DistrictCreateView : UserControl
    {
        public DistrictCreateView()
        {
            InitializeComponent();
        }
    }
}
