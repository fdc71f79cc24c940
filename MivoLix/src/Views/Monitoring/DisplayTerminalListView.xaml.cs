/*
 * WPF user control code-behind whose constructor builds the visual tree declared in the matching
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;


using System.Windows.Threading;

namespace MivoLix.Views.Monitoring
{
    /// <summary>
    /// Interaction logic for DisplayTerminalListView.xaml
    /// </summary>
    public partial class DisplayTerminalListView : UserControl
    {
        public DisplayTerminalListView()
        {
            // Builds the XAML-declared elements; any code touching named elements must come after
            // this call.
            InitializeComponent();
            
        }


       



    }
}
