using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The screen of AddCardTypeViewModel (its collections in grids, its actions as buttons bound by name).
    /// </summary>
    public partial class AddCardTypeView : UserControl
    {
        public AddCardTypeView()
        {
            InitializeComponent();
        }
    }
}
