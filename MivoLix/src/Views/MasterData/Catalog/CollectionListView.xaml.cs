using System.Windows;

namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Interaction logic for CollectionListView.xaml
    /// </summary>
    public partial class CollectionListView : Window
    {
        public CollectionListView()
        {
            InitializeComponent();
        }
    }
}
