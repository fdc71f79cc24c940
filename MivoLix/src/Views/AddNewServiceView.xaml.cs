/*
 * Loads the service screen's XAML; AddNewServiceViewModel.ServiceViewLoaded casts to this view and
 * focuses its txtServiceId or txtServiceEN box.
 */
using DevExpress.Xpf.Grid;
using BriviRen.Cache;
using BriviRen.Common;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for AddNewServiceView.xaml
    /// </summary>
    public partial class AddNewServiceView : System.Windows.Controls.UserControl
    {
        public AddNewServiceView()
        {
            InitializeComponent();
        }
    }
}
