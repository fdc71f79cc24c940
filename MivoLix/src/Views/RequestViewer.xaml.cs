using System.Windows;
using System.Windows.Controls;
using BriviRen.Framework;
using MivoLix;
using System.Data.SqlClient;
using BriviRen.DBEntity;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for RequestViewer.xaml
    /// </summary>
    public partial class RequestViewer : Window
    {
        /// <summary>
        /// Store a reference of the common services provider.
        /// </summary>
        CALDAVIOCommonServicesProvider CommonService;

        /// <summary>
        /// Initializes a new instance of the RequestViewer class.
        /// </summary>
        public RequestViewer()
        {
            InitializeComponent();

            // Keeps the shared services provider for the window's lifetime. It may be null if none
            // was registered.
            CommonService = CALDAVIOCommonServicesProvider.Current;
        }

        /// <summary>
        /// Handlers wired from the view. They do nothing here, so request work happens in
        /// RequestViewerModel.
        /// </summary>
        private void DispatchRequest_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void EnqueueRequest(object sender, RoutedEventArgs e)
        {
        }
    }
}
