/*
 * Code-behind for a WPF user control; construction only loads the content defined in its XAML.
 */
using System.Windows.Controls;

namespace MivoLix.Views.Purchasing
{
    /// <summary>
    /// ASNListView.xaml 的交互逻辑
    /// </summary>
    public partial class ASNListView : UserControl
    {
        public ASNListView()
        {
            InitializeComponent();
        }
    }
}
