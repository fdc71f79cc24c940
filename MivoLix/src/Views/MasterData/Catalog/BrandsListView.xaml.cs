using System.Windows;

namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Interaction logic for BrandsListView.xaml
    /// </summary>
    public partial class BrandsListView : Window
    {
        public BrandsListView()
        {
            InitializeComponent();
        }
    }
}
