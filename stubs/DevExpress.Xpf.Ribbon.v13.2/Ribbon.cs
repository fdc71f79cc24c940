// Stand-in for DevExpress.Xpf.Ribbon.v13.2, namespace DevExpress.Xpf.Ribbon: the ribbon control,
// its page categories, pages and page groups, button groups and gallery items, as the spreadsheet
// and rich-text screens declare them in XAML. Compile-only: the items hold their children and
// links; nothing is shown.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Ribbon
{
    /// <summary>A bar item that shows its item links as one group of buttons.</summary>
    [ContentProperty("ItemLinks")]
    public class BarButtonGroup : BarItem
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }
    }

    public class BarButtonGroupLink : BarItemLink
    {
    }

    public class RibbonGalleryBarItem : BarItem
    {
    }

    public class RibbonGalleryBarItemLink : BarItemLink
    {
    }

    [ContentProperty("ItemLinks")]
    public class RibbonPageGroup : FrameworkContentElement
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public string Caption { get; set; }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }
    }

    public class RibbonPageGroupCollection : ObservableCollection<RibbonPageGroup>
    {
    }

    [ContentProperty("Groups")]
    public class RibbonPage : FrameworkContentElement
    {
        private readonly RibbonPageGroupCollection groups = new RibbonPageGroupCollection();

        public string Caption { get; set; }

        public RibbonPageGroupCollection Groups
        {
            get { return groups; }
        }
    }

    public class RibbonPageCollection : ObservableCollection<RibbonPage>
    {
    }

    [ContentProperty("Pages")]
    public abstract class RibbonPageCategoryBase : FrameworkContentElement
    {
        private readonly RibbonPageCollection pages = new RibbonPageCollection();

        public RibbonPageCollection Pages
        {
            get { return pages; }
        }

        public bool IsVisible { get; set; }
    }

    /// <summary>The category of the ribbon's always-shown pages.</summary>
    public class RibbonDefaultPageCategory : RibbonPageCategoryBase
    {
    }

    /// <summary>A contextual category (such as Chart Tools) shown only when IsVisible.</summary>
    public class RibbonPageCategory : RibbonPageCategoryBase
    {
        public string Caption { get; set; }
    }

    public class RibbonPageCategoryCollection : ObservableCollection<RibbonPageCategoryBase>
    {
    }

    [ContentProperty("Categories")]
    public class RibbonControl : Control
    {
        private readonly RibbonPageCategoryCollection categories = new RibbonPageCategoryCollection();

        private readonly BarItemLinkCollection toolbarItemLinks = new BarItemLinkCollection();

        public RibbonPageCategoryCollection Categories
        {
            get { return categories; }
        }

        /// <summary>Links shown in the quick access toolbar.</summary>
        public BarItemLinkCollection ToolbarItemLinks
        {
            get { return toolbarItemLinks; }
        }
    }
}
