using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of AddLocationViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddLocationView : UserControl
    {
        public AddLocationView()
        {
            InitializeComponent();
        }
    }
}
