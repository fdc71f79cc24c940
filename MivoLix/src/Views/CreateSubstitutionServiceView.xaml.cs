/*
 * Code-behind for a WPF user control whose constructor builds the content declared in its XAML
 * markup.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for CreateSubstitutionServiceView.xaml
    /// </summary>
    public partial class CreateSubstitutionServiceView : UserControl
    {
        public CreateSubstitutionServiceView()
        {
            // Without this call, the elements declared in the XAML are never created.
            this.InitializeComponent();
        }
    }
}
