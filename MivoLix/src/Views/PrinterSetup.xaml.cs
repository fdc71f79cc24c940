using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for PrinterSetup.xaml
    /// </summary>
    public partial class PrinterSetup : Window
    {
        public PrinterSetup()
        {
            InitializeComponent();
        }
    }
}
