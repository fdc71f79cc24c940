using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for MembershipSelection.xaml, the view of MembershipSelectionModel.
    /// </summary>
    public partial class MembershipSelection : UserControl
    {
        public MembershipSelection()
        {
            InitializeComponent();
        }
    }
}
