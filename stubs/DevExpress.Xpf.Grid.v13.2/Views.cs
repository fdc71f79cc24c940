// Stand-in for DevExpress.Xpf.Grid.v13.2(.Core), namespace DevExpress.Xpf.Grid: the grid views
// (TableView...) that a GridControl shows its rows through. Compile-only.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Grid
{
    public abstract class DataViewBase : Control
    {
        private readonly BarManagerActionCollection rowCellMenuCustomizations = new BarManagerActionCollection();

        public bool AllowEditing { get; set; }

        public int FocusedRowHandle { get; set; }

        /// <summary>Bar items added to the context menu of the data cells.</summary>
        public BarManagerActionCollection RowCellMenuCustomizations
        {
            get { return rowCellMenuCustomizations; }
        }

        public event ShowingEditorEventHandler ShowingEditor;

        public event EditorEventHandler HiddenEditor;
    }

    public abstract class GridViewBase : DataViewBase
    {
        public bool ShowGroupPanel { get; set; }
    }

    /// <summary>Whether a table view selects one row, several rows or several cells.</summary>
    public enum MultiSelectMode
    {
        None,
        Row,
        Cell
    }

    public class TableView : GridViewBase
    {
        public bool AutoWidth { get; set; }

        public MultiSelectMode MultiSelectMode { get; set; }
    }

    /// <summary>
    /// Tree view of a TreeListControl: rows are nested by KeyFieldName and ParentFieldName.
    /// </summary>
    public class TreeListView : DataViewBase
    {
        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public void ExpandAllNodes()
        {
        }
    }
}
