using System.Windows;

namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Interaction logic for ClassesListView.xaml
    /// </summary>
    public partial class ClassesListView : Window
    {
        public ClassesListView()
        {
            InitializeComponent();
        }
    }
}
