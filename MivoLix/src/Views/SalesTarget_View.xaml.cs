using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for SalesTarget_View.xaml: layout only; the bindings come from the view model.
    /// </summary>
    public partial class SalesTarget_View : UserControl
    {
        public SalesTarget_View()
        {
            InitializeComponent();
        }
    }
}
