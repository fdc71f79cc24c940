// Stand-in for DevExpress.Xpf.Grid.v13.2(.Core), namespace DevExpress.Xpf.Grid: the event
// arguments and handlers of the grid events that this code base handles. Compile-only.
using System.Windows;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid
{
    public delegate void AutoGeneratingColumnEventHandler(object sender, AutoGeneratingColumnEventArgs e);

    public class AutoGeneratingColumnEventArgs : RoutedEventArgs
    {
        public AutoGeneratingColumnEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);

    public class ShowingEditorEventArgs : RoutedEventArgs
    {
        /// <summary>Set to keep the cell editor from opening.</summary>
        public bool Cancel { get; set; }
    }

    public delegate void EditorEventHandler(object sender, EditorEventArgs e);

    public class EditorEventArgs : RoutedEventArgs
    {
    }

    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);

    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
        public CurrentItemChangedEventArgs(object oldItem)
        {
            OldItem = oldItem;
        }

        /// <summary>The row object that was current before the change.</summary>
        public object OldItem { get; private set; }
    }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>Arguments of row validation: the handler sets IsValid and ErrorContent.</summary>
    public class GridRowValidationEventArgs : ValidationEventArgs
    {
        public GridRowValidationEventArgs(object value)
            : base(value)
        {
        }

        /// <summary>The row object being validated.</summary>
        public object Row
        {
            get { return Value; }
        }
    }

    /// <summary>What the grid does with a row that failed validation.</summary>
    public enum ExceptionMode
    {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore
    }

    public class InvalidRowExceptionEventArgs : RoutedEventArgs
    {
        public ExceptionMode ExceptionMode { get; set; }
    }
}
