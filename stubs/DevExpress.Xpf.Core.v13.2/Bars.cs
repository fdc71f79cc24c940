// Stand-in for DevExpress.Xpf.Core.v13.2, namespace DevExpress.Xpf.Bars: the bar manager, bar
// items and item links, galleries and popup menus that the ribbon screens and grid menus declare
// in XAML. Compile-only: items hold their properties; nothing is shown.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    /// <summary>An object that can be placed in a bar manager's action collections (bar items).</summary>
    public interface IControllerAction
    {
    }

    public class BarManagerActionCollection : ObservableCollection<IControllerAction>
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : RoutedEventArgs
    {
    }

    public enum GlyphSize
    {
        Default,
        Small,
        Large,
        Custom
    }

    public abstract class BarItem : FrameworkContentElement, IControllerAction
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(BarItem));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(BarItem));

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Declared but never raised in this stub. DevExpress raises ItemClick when a user clicks
        /// one of the item's links, so click handlers attached here never run.
        /// </summary>
        public event ItemClickEventHandler ItemClick;
    }

    public class BarItemCollection : ObservableCollection<BarItem>
    {
    }

    public abstract class BarItemLinkBase : FrameworkContentElement
    {
    }

    public class BarItemLinkCollection : ObservableCollection<BarItemLinkBase>
    {
    }

    /// <summary>
    /// Nothing in this stub resolves BarItemName against the manager's Items, unlike DevExpress,
    /// where the link shows the item of that name.
    /// </summary>
    public class BarItemLink : BarItemLinkBase
    {
        /// <summary>Name of the bar item (in the manager's Items) that the link shows.</summary>
        public string BarItemName { get; set; }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarButtonItemLink : BarItemLink
    {
    }

    public class BarCheckItem : BarButtonItem
    {
    }

    public class BarCheckItemLink : BarButtonItemLink
    {
    }

    public class BarStaticItem : BarItem
    {
    }

    public class BarStaticItemLink : BarItemLink
    {
    }

    public class BarEditItem : BarItem
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(BarEditItem));

        public static readonly DependencyProperty EditSettingsProperty =
            DependencyProperty.Register("EditSettings", typeof(BaseEditSettings), typeof(BarEditItem));

        public static readonly DependencyProperty EditWidthProperty =
            DependencyProperty.Register("EditWidth", typeof(double), typeof(BarEditItem), new PropertyMetadata(double.NaN));

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public BaseEditSettings EditSettings
        {
            get { return (BaseEditSettings)GetValue(EditSettingsProperty); }
            set { SetValue(EditSettingsProperty, value); }
        }

        public double EditWidth
        {
            get { return (double)GetValue(EditWidthProperty); }
            set { SetValue(EditWidthProperty, value); }
        }
    }

    public class BarEditItemLink : BarItemLink
    {
    }

    public class BarSplitButtonEditItem : BarEditItem
    {
    }

    public class BarSplitButtonEditItemLink : BarEditItemLink
    {
    }

    /// <summary>The drop-down shown by a split button.</summary>
    public interface IPopupControl
    {
    }

    public class BarSplitButtonItem : BarButtonItem
    {
        public IPopupControl PopupControl { get; set; }
    }

    public class BarSplitButtonItemLink : BarButtonItemLink
    {
    }

    [ContentProperty("ItemLinks")]
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }
    }

    public class BarSubItemLink : BarItemLink
    {
    }

    public class BarListItem : BarItem
    {
    }

    public class BarListItemLink : BarItemLink
    {
    }

    public class GalleryItem : FrameworkContentElement
    {
        public object Caption { get; set; }
    }

    public class GalleryItemCollection : ObservableCollection<GalleryItem>
    {
    }

    [ContentProperty("Items")]
    public class GalleryItemGroup : FrameworkContentElement
    {
        private readonly GalleryItemCollection items = new GalleryItemCollection();

        public object Caption { get; set; }

        public GalleryItemCollection Items
        {
            get { return items; }
        }
    }

    public class GalleryItemGroupCollection : ObservableCollection<GalleryItemGroup>
    {
    }

    [ContentProperty("Groups")]
    public class Gallery : FrameworkContentElement
    {
        private readonly GalleryItemGroupCollection groups = new GalleryItemGroupCollection();

        public GalleryItemGroupCollection Groups
        {
            get { return groups; }
        }
    }

    public class PopupMenuBase : ContentControl, IPopupControl
    {
    }

    [ContentProperty("Gallery")]
    public class GalleryDropDownPopupMenu : PopupMenuBase
    {
        public Gallery Gallery { get; set; }
    }

    /// <summary>Holds the bar items of its content (the screen below it) and of its ribbon.</summary>
    public class BarManager : ContentControl
    {
        private readonly BarItemCollection items = new BarItemCollection();

        public BarItemCollection Items
        {
            get { return items; }
        }

        public GlyphSize ToolbarGlyphSize { get; set; }
    }
}
