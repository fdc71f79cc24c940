/*
 * Code-behind for a WPF user control whose constructor only loads the layout defined in its XAML.
 */
namespace MivoLix.Views
{
    using System.Windows.Controls;

    public partial class NewVoucherView : UserControl
    {
        public NewVoucherView()
        {
            InitializeComponent();
        }
    }
}
