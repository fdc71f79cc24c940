/*
 * A WPF window that lists item details in a grid with the first row preselected. When the close
 * button is clicked, the grid's current selection is copied into SelectedItem, which callers read
 * after the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using BriviRen.WSProxy.WcfCatalogService;

namespace BriviRen.UserCtrls.ChoosingBox
{
    /// <summary>
    /// Interaction logic for ChoosingSKUWindow.xaml
    /// </summary>
    public partial class ChoosingSKUWindow : Window
    {
        public itemDetailVO[] ItemList { get; set; }
        public itemDetailVO SelectedItem;
        public ChoosingSKUWindow()
        {
            InitializeComponent();
        }
        public ChoosingSKUWindow(itemDetailVO[] itemSource)
        {
            InitializeComponent();

            ItemGrid.ItemsSource = itemSource;
            // Preselection indexes the first element, so an empty array throws here.
            ItemGrid.SelectedItem = itemSource[0];
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The cast gives null when no row is selected.
            SelectedItem = (itemDetailVO)ItemGrid.SelectedItem;
            this.Close();
        }
    }
}
