/*
 * Code-behind for a WPF window that only runs InitializeComponent; its Loaded handler returns
 * early without a DataContext and otherwise does nothing further.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using DevExpress.Xpf.Grid;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for ErrorImportDlg.xaml
    /// </summary>
    public partial class ErrorImportDlg : Window
    {
        public ErrorImportDlg()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext == null) return;
        }
    }
}
