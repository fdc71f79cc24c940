using System.Windows;

namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Interaction logic for SubClassesListView.xaml
    /// </summary>
    public partial class SubClassesListView : Window
    {
        public SubClassesListView()
        {
            InitializeComponent();
        }
    }
}
