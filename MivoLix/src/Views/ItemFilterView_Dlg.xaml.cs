using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for ItemFilterView_Dlg.xaml
    /// </summary>
    public partial class ItemFilterView_Dlg : Window
    {
        public ItemFilterView_Dlg()
        {
            InitializeComponent();
        }
    }
}
