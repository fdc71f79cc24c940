using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for SalesTargetList_View.xaml: layout only; the bindings come from the view model.
    /// </summary>
    public partial class SalesTargetList_View : UserControl
    {
        public SalesTargetList_View()
        {
            InitializeComponent();
        }
    }
}
