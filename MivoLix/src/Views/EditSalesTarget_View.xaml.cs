using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for EditSalesTarget_View.xaml: layout only; the bindings come from the view model.
    /// </summary>
    public partial class EditSalesTarget_View : UserControl
    {
        public EditSalesTarget_View()
        {
            InitializeComponent();
        }
    }
}
