/*
 * Layout-only code-behind: the constructor just loads the screen's XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace MivoLix.Views.Price
{
    /// <summary>
    /// Interaction logic for ImportPriceCodeView.xaml
    /// </summary>
    public partial class ImportPriceCodeView : UserControl
    {
        public ImportPriceCodeView()
        {
            InitializeComponent();
        }
    }
}
