using System.Windows.Controls;

namespace MivoLix.Views.Master_Data.CounterMapping
{
    /// <summary>
    /// The screen of CounterMappingViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class CounterMappingView : UserControl
    {
        public CounterMappingView()
        {
            InitializeComponent();
        }
    }
}
