using System.Windows.Controls;

namespace MivoLix.Views.Routing.Rollup
{
    /// <summary>
    /// Interaction logic for RollupFieldInformationView.xaml: layout only; the bindings come from
    /// RollupFieldInformationViewModel.
    /// </summary>
    public partial class RollupFieldInformationView : UserControl
    {
        public RollupFieldInformationView()
        {
            InitializeComponent();
        }
    }
}
