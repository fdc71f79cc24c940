using System.Windows.Controls;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Interaction logic for RejectNoteDlg.xaml (the view of RejectNoteDlgModel).
    /// </summary>
    public partial class RejectNoteDlg : UserControl
    {
        public RejectNoteDlg()
        {
            InitializeComponent();
        }
    }
}
