using System.Windows.Controls;

namespace MivoLix.Views.Master_Data.CounterBrand
{
    /// <summary>
    /// The screen of CounterBrandViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class CounterBrandView : UserControl
    {
        public CounterBrandView()
        {
            InitializeComponent();
        }
    }
}
