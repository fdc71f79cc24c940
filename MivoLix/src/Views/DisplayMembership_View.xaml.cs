/*
 * Code-behind for a WPF user control that adds no logic beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// The view of DisplayMembership_ViewModel.
    /// </summary>
    public partial class DisplayMembership_View : UserControl
    {
        public DisplayMembership_View()
        {
            // Loads the XAML markup; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
