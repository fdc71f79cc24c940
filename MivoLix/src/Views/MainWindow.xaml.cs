using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's window; MainWindowModel fills its division and store texts and listens to its
    /// updater.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
