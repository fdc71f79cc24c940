using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of CountryDisplayViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class CountryDisplayView : UserControl
    {
        public CountryDisplayView()
        {
            InitializeComponent();
        }
    }
}
