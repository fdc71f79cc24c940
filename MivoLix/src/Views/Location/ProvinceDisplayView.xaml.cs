using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of ProvinceDisplayViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class ProvinceDisplayView : UserControl
    {
        public ProvinceDisplayView()
        {
            InitializeComponent();
        }
    }
}
