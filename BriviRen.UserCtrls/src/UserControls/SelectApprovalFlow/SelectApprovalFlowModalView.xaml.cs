/*
 * Code-behind for the approval-flow selection modal; its constructor builds the XAML-defined
 * visual tree through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserControls.SelectApprovalFlow
{
    public partial class SelectApprovalFlowModalView 
    {
        public SelectApprovalFlowModalView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
