/*
 * Code-behind for a WPF user control whose constructor only builds its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views
{
    /// <summary>
    /// Interaction logic for DisplayPriceCodeView.xaml
    /// </summary>
    public partial class DisplayPriceCodeView : UserControl
    {
        public DisplayPriceCodeView()
        {
            // Builds the controls declared in the XAML; removing it leaves the view empty.
            InitializeComponent();
        }
    }
}
