/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace MivoLix.Views.Master_Data.ApprovalList
{
    public partial class ApprovalListView : UserControl
    {
        public ApprovalListView()
        {
            this.InitializeComponent();
          
        }
    }
}
