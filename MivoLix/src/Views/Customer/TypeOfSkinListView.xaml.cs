using System.Windows.Controls;

namespace MivoLix.Views.Customer
{
    /// <summary>
    /// Interaction logic for TypeOfSkinListView.xaml, the view of TypeOfSkinListViewModel.
    /// </summary>
    public partial class TypeOfSkinListView : UserControl
    {
        public TypeOfSkinListView()
        {
            InitializeComponent();
        }
    }
}
