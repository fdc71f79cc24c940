using System.Windows.Controls;

namespace MivoLix.Views.Monitoring
{
    /// <summary>
    /// Interaction logic for TerminalDetailView.xaml
    /// </summary>
    public partial class TerminalDetailView : UserControl
    {
        /// <summary>
        /// Layout only. The bindings come from TerminalDetailViewModel.
        /// </summary>
        public TerminalDetailView()
        {
            InitializeComponent();
        }
    }
}
