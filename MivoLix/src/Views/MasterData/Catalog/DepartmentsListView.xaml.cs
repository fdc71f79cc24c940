using System.Windows;

namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Interaction logic for DepartmentsListView.xaml
    /// </summary>
    public partial class DepartmentsListView : Window
    {
        public DepartmentsListView()
        {
            InitializeComponent();
        }
    }
}
