using System.Windows.Controls;

namespace MivoLix.Views.AdvanceSearch
{
    /// <summary>
    /// Interaction logic for CustomerAdvanceSearch_Dlg.xaml: layout only; the bindings come from
    /// CustomerAdvanceSearch_DlgModel.
    /// </summary>
    public partial class CustomerAdvanceSearch_Dlg : UserControl
    {
        public CustomerAdvanceSearch_Dlg()
        {
            InitializeComponent();
        }
    }
}
