using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of ProvinceCreateViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class ProvinceCreateView : UserControl
    {
        public ProvinceCreateView()
        {
            InitializeComponent();
        }
    }
}
