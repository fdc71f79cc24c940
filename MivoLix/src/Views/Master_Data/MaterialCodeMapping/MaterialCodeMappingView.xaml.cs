/*
 * Code-behind for a user control whose only logic is building its XAML-defined content in the
 * constructor.
 */
using System.Windows.Controls;

namespace MivoLix.Views.Master_Data.MaterialCodeMapping
{
    /// <summary>
    /// Interaction logic for MaterialCodeMappingView.xaml
    /// </summary>
    public partial class MaterialCodeMappingView : UserControl
    {
        public MaterialCodeMappingView()
        {
            InitializeComponent();
        }
    }
}
