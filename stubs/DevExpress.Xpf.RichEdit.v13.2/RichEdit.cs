// Stand-in for DevExpress.Xpf.RichEdit.v13.2, namespaces DevExpress.Xpf.RichEdit and
// DevExpress.Xpf.RichEdit.UI: the rich-text editor control, the command source that its ribbon
// items bind to, and its ribbon list/gallery items, as the e-mail editor declares them in XAML.
// Compile-only: no document is edited or shown.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;

namespace DevExpress.Xpf.RichEdit
{
    public class RichEditControl : Control
    {
        public static readonly DependencyProperty BarManagerProperty =
            DependencyProperty.Register("BarManager", typeof(BarManager), typeof(RichEditControl));

        public static readonly DependencyProperty RibbonProperty =
            DependencyProperty.Register("Ribbon", typeof(RibbonControl), typeof(RichEditControl));

        /// <summary>The bar manager whose items drive the editor.</summary>
        public BarManager BarManager
        {
            get { return (BarManager)GetValue(BarManagerProperty); }
            set { SetValue(BarManagerProperty, value); }
        }

        /// <summary>The ribbon that shows the editor's commands.</summary>
        public RibbonControl Ribbon
        {
            get { return (RibbonControl)GetValue(RibbonProperty); }
            set { SetValue(RibbonProperty, value); }
        }
    }

    /// <summary>
    /// Resource whose command properties (FileNew, EditUndo...) the ribbon items bind to by path;
    /// the paths are resolved at run time only, so none is declared here.
    /// </summary>
    public class RichEditUICommand
    {
    }
}

namespace DevExpress.Xpf.RichEdit.UI
{
    /// <summary>The list of paper sizes of the page layout menu.</summary>
    public class PaperKindBarListItem : BarListItem
    {
    }

    /// <summary>The gallery of paragraph and character styles.</summary>
    public class GalleryStyleItem : RibbonGalleryBarItem
    {
    }
}
