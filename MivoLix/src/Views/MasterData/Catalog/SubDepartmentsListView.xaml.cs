using System.Windows;

namespace MivoLix.Views.MasterData.Catalog
{
    /// <summary>
    /// Interaction logic for SubDepartmentsListView.xaml
    /// </summary>
    public partial class SubDepartmentsListView : Window
    {
        public SubDepartmentsListView()
        {
            InitializeComponent();
        }
    }
}
