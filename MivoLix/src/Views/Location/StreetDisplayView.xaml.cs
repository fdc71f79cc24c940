using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of StreetDisplayViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class StreetDisplayView : UserControl
    {
        public StreetDisplayView()
        {
            InitializeComponent();
        }
    }
}
