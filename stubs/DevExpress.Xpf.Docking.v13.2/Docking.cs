// Stand-in for DevExpress.Xpf.Docking.v13.2, namespace DevExpress.Xpf.Docking: the dock layout
// manager with its layout groups and panels, as the screens declare them in XAML. Compile-only:
// the items hold their children; nothing is docked or shown.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Docking
{
    public abstract class BaseLayoutItem : ContentControl
    {
    }

    public class BaseLayoutItemCollection : ObservableCollection<BaseLayoutItem>
    {
    }

    /// <summary>A dock panel; its content is the screen part that it holds.</summary>
    public class LayoutPanel : BaseLayoutItem
    {
    }

    /// <summary>Arranges its items side by side or one above the other.</summary>
    [ContentProperty("Items")]
    public class LayoutGroup : BaseLayoutItem
    {
        private readonly BaseLayoutItemCollection items = new BaseLayoutItemCollection();

        public BaseLayoutItemCollection Items
        {
            get { return items; }
        }

        public Orientation Orientation { get; set; }
    }

    [ContentProperty("LayoutRoot")]
    public class DockLayoutManager : Control
    {
        public LayoutGroup LayoutRoot { get; set; }
    }
}
