/*
 * Code-behind that only builds the control's layout from its XAML through InitializeComponent,
 * keeping no state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for CheckDuplicationFieldsView.xaml
    /// </summary>
    public partial class CheckDuplicationFieldsView : UserControl
    {
        public CheckDuplicationFieldsView()
        {
            InitializeComponent();
        }
    }
}
