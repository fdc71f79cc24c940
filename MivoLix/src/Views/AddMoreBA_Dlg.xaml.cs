/*
 * Code-behind for a WPF window whose constructor only loads the layout defined in its XAML.
 */
namespace MivoLix.Views
{
    using System.Windows;

    public partial class AddMoreBA_Dlg : Window
    {
        public AddMoreBA_Dlg()
        {
            InitializeComponent();
        }
    }
}
