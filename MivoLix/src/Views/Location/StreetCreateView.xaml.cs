using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of StreetCreateViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class StreetCreateView : UserControl
    {
        public StreetCreateView()
        {
            InitializeComponent();
        }
    }
}
