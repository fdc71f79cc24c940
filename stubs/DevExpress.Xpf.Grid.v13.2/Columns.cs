// Stand-in for DevExpress.Xpf.Grid.v13.2(.Core), namespace DevExpress.Xpf.Grid: grid columns.
// Compile-only.
using System.Windows;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public abstract class ColumnBase : FrameworkContentElement
    {
        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public string FieldName { get; set; }

        public object Header { get; set; }

        public DataTemplate HeaderTemplate { get; set; }

        public DataTemplate CellTemplate { get; set; }

        public BaseEditSettings EditSettings { get; set; }

        public bool ReadOnly { get; set; }

        public DefaultBoolean AllowEditing { get; set; }

        /// <summary>The caption that the column chooser shows (the header, or the field name).</summary>
        public object ActualColumnChooserHeaderCaption
        {
            get { return Header ?? FieldName; }
        }

        public double Width { get; set; }

        /// <summary>Position of the column among the visible ones; -1 hides it.</summary>
        public int VisibleIndex { get; set; }
    }

    public abstract class GridColumnBase : ColumnBase
    {
    }

    public class GridColumn : GridColumnBase
    {
    }

    public class TreeListColumn : ColumnBase
    {
    }
}
