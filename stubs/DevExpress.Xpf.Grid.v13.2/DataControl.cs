// Stand-in for DevExpress.Xpf.Grid.v13.2(.Core), namespace DevExpress.Xpf.Grid: the data
// controls (DataControlBase, GridControl, TreeListControl) with the properties, methods and
// events this code base uses. Compile-only: they hold their values; no rows are shown.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode
    {
        None,
        AddNew,
        KeepOld,
        RemoveOld
    }

    public abstract class DataControlBase : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase));

        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(DataViewBase), typeof(DataControlBase));

        /// <summary>Lets a grid be measured with infinite height (inside a ScrollViewer or StackPanel).</summary>
        public static bool AllowInfiniteGridSize { get; set; }

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }

        public object SelectedItem { get; set; }

        public IList SelectedItems { get; set; }

        /// <summary>Value of the focused cell.</summary>
        public object CurrentCellValue { get; set; }

        public bool IsValidRowHandle(int rowHandle)
        {
            return false;
        }

        /// <summary>Removes the sorting applied to every column.</summary>
        public void ClearSorting()
        {
        }

        public void RefreshData()
        {
        }

        public void SelectAll()
        {
        }

        public void UnselectAll()
        {
        }

        public event GridSelectionChangedEventHandler SelectionChanged;

        public event AutoGeneratingColumnEventHandler AutoGeneratingColumn;

        public event CurrentItemChangedEventHandler CurrentItemChanged;
    }

    public abstract class GridDataControlBase : DataControlBase
    {
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        /// <summary>The column bound to the given field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }

                return null;
            }
        }
    }

    public class GridControl : GridDataControlBase
    {
        private readonly GridColumnCollection columns = new GridColumnCollection();

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public GridColumn CurrentColumn { get; set; }

        /// <summary>Recomputes the total summaries shown in the footer.</summary>
        public void UpdateTotalSummary()
        {
        }
    }

    public class TreeListColumnCollection : ObservableCollection<TreeListColumn>
    {
        /// <summary>The column bound to the given field, or null.</summary>
        public TreeListColumn this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }

                return null;
            }
        }
    }

    /// <summary>Data control that shows its rows as a tree through a TreeListView.</summary>
    public class TreeListControl : DataControlBase
    {
        private readonly TreeListColumnCollection columns = new TreeListColumnCollection();

        public TreeListColumnCollection Columns
        {
            get { return columns; }
        }
    }
}
