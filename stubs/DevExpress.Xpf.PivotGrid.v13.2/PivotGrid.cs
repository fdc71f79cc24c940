// Stand-in for DevExpress.Xpf.PivotGrid.v13.2, namespace DevExpress.Xpf.PivotGrid: the WPF pivot
// grid, its fields, the Excel-style field list and the drill-down data. Compile-only: the
// control holds its fields and settings; it computes, shows and calls back nothing.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.PivotGrid
{
    public enum FieldArea
    {
        RowArea,
        ColumnArea,
        FilterArea,
        DataArea
    }

    public enum FieldSortOrder
    {
        Ascending,
        Descending
    }

    public enum OlapDataProvider
    {
        Default,
        Adomd,
        OleDb,
        Xmla
    }

    /// <summary>Outcome of an asynchronous pivot grid operation.</summary>
    public class AsyncOperationResult
    {
    }

    public delegate void AsyncCompletedHandler(AsyncOperationResult result);

    public class PivotGridField : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(PivotGridField));

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public string FieldName { get; set; }

        public FieldArea Area { get; set; }

        /// <summary>Template of the data cells that the field shows.</summary>
        public DataTemplate CellTemplate { get; set; }
    }

    public class PivotGridFieldCollection : ObservableCollection<PivotGridField>
    {
    }

    /// <summary>One underlying data row behind a pivot cell.</summary>
    public class PivotDrillDownDataRow
    {
        public int ListSourceRowIndex { get; set; }

        public object this[string fieldName]
        {
            get { return null; }
            set { }
        }

        public object this[PivotGridField field]
        {
            get { return null; }
            set { }
        }
    }

    /// <summary>The underlying data rows behind a pivot cell.</summary>
    public class PivotDrillDownDataSource
    {
        public int RowCount
        {
            get { return 0; }
        }

        public PivotDrillDownDataRow this[int index]
        {
            get { return null; }
        }
    }

    public class PivotCustomSummaryEventArgs : System.EventArgs
    {
        public string FieldName { get; set; }

        public object CustomValue { get; set; }

        public PivotDrillDownDataSource CreateDrillDownDataSource()
        {
            return new PivotDrillDownDataSource();
        }
    }

    public class PivotGridControl : Control
    {
        private readonly PivotGridFieldCollection fields = new PivotGridFieldCollection();

        public PivotGridFieldCollection Fields
        {
            get { return fields; }
        }

        public object DataSource { get; set; }

        public OlapDataProvider OlapDataProvider { get; set; }

        public bool PrintDataHeaders { get; set; }

        public bool PrintColumnHeaders { get; set; }

        public bool PrintFilterHeaders { get; set; }

        public bool PrintRowHeaders { get; set; }

        public PivotDrillDownDataSource CreateDrillDownDataSource()
        {
            return new PivotDrillDownDataSource();
        }

        public PivotDrillDownDataSource CreateDrillDownDataSource(int columnIndex, int rowIndex)
        {
            return new PivotDrillDownDataSource();
        }

        /// <summary>Creates fields for every column of the data source, placed in the given area.</summary>
        public void RetrieveFields(FieldArea area, bool visible)
        {
        }

        public void SetOlapConnectionStringAsync(string connectionString, AsyncCompletedHandler asyncCompleted)
        {
        }

        public void ReloadData()
        {
        }

        public void ReloadDataAsync()
        {
        }

        public void ExpandAllAsync()
        {
        }

        public void ExpandAll()
        {
        }

        public void CollapseAllAsync()
        {
        }

        public void SaveLayoutToXml(string path)
        {
        }

        public void RestoreLayoutFromXmlAsync(string path, AsyncCompletedHandler asyncCompleted)
        {
        }

        public void ExportToXlsx(string filePath)
        {
        }
    }

    /// <summary>The Excel-style field list of a pivot grid (its Owner).</summary>
    public class PivotExcelFieldListControl : Control
    {
        public static readonly DependencyProperty OwnerProperty =
            DependencyProperty.Register("Owner", typeof(PivotGridControl), typeof(PivotExcelFieldListControl));

        public PivotGridControl Owner
        {
            get { return (PivotGridControl)GetValue(OwnerProperty); }
            set { SetValue(OwnerProperty, value); }
        }
    }
}

namespace DevExpress.Xpf.PivotGrid.Internal
{
    /// <summary>Data context of a pivot data cell (what a field's CellTemplate binds to).</summary>
    public class CellsAreaItem
    {
        public object Value { get; set; }

        public int ColumnIndex { get; set; }

        public int RowIndex { get; set; }
    }
}
