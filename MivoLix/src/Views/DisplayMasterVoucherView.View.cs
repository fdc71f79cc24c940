/*
 * Code-behind with no logic; constructing the control just loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of DisplayMasterVoucherViewModel.
    /// </summary>
    public partial class DisplayMasterVoucherView : UserControl
    {
        public DisplayMasterVoucherView()
        {
            // Creates the XAML-declared elements; removing this leaves a blank control.
            InitializeComponent();
        }
    }
}
