/*
 * Code-behind for a WPF UserControl whose constructor only calls InitializeComponent to load the
 * layout defined in XAML; it keeps no logic or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Grid;
using Caliburn.Micro;
using MivoLix.Views.Common;



namespace MivoLix.Views.Master_Data.ProductHierarchyMappingFile
{
    public partial class ProductHierarchyMappingFileView : UserControl
    {
        public ProductHierarchyMappingFileView()
        {
            InitializeComponent();
        }

    }
}
