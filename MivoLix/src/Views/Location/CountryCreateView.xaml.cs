using System.Windows.Controls;

namespace MivoLix.Views.Location
{
    /// <summary>
    /// The screen of CountryCreateViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class CountryCreateView : UserControl
    {
        public CountryCreateView()
        {
            InitializeComponent();
        }
    }
}
