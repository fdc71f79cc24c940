using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of AddZoneViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddZoneView : UserControl
    {
        public AddZoneView()
        {
            InitializeComponent();
        }
    }
}
