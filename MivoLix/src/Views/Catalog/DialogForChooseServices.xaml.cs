using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriviRen.WSProxy.WcfCatalogService;

namespace MivoLix.Views.Catalog
{
    /// <summary>
    /// Lets the user pick, among the services related to an edited one, those that receive the
    /// same changes. OK closes with true and SelectedItems holding the picked services; Cancel
    /// closes with false and leaves SelectedItems null.
    /// </summary>
    public partial class DialogForChooseServices : Window
    {
        public DialogForChooseServices()
        {
            InitializeComponent();
        }

        public List<itemVO> SelectedItems { get; private set; }

        public void SetItemSources(List<itemVO> p_Items)
        {
            lstServices.ItemsSource = p_Items;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            SelectedItems = lstServices.SelectedItems.Cast<itemVO>().ToList();
            DialogResult = true;
        }
    }
}
