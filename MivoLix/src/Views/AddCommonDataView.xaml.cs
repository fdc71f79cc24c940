using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of AddCommonDataViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddCommonDataView : UserControl
    {
        public AddCommonDataView()
        {
            InitializeComponent();
        }
    }
}
