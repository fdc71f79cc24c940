// Stand-in for SpreadsheetGear 2012, namespace SpreadsheetGear: the enumerations this code base
// uses (file formats, find options, value types, paste options, alignment, borders).
namespace SpreadsheetGear
{
    /// <summary>
    /// Enumerations that pick file formats, search and paste modes, alignment, borders and sheet
    /// visibility in calls to the spreadsheet stub.
    /// </summary>
    public enum FileFormat
    {
        Excel8,
        OpenXMLWorkbook,
        OpenXMLWorkbookMacroEnabled,
        CSV,
        UnicodeText
    }

    public enum LookAt
    {
        Part,
        Whole
    }

    public enum FindLookIn
    {
        Formulas,
        Values
    }

    public enum SearchOrder
    {
        ByRows,
        ByColumns
    }

    public enum SearchDirection
    {
        Next,
        Previous
    }

    public enum ValueType
    {
        Empty,
        Number,
        Text,
        Logical,
        Error
    }

    public enum PasteType
    {
        All,
        Formulas,
        Values,
        Formats,
        ColumnWidths,
        Comments
    }

    public enum PasteOperation
    {
        None,
        Add,
        Subtract,
        Multiply,
        Divide
    }

    /// <summary>Horizontal alignment, numbered as in the file format.</summary>
    public enum HAlign
    {
        General = 0,
        Left = 1,
        Center = 2,
        Right = 3,
        Fill = 4,
        Justify = 5,
        CenterAcrossSelection = 6,
        Distributed = 7
    }

    /// <summary>Vertical alignment, numbered as in the file format.</summary>
    public enum VAlign
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
        Justify = 3,
        Distributed = 4
    }

    public enum BordersIndex
    {
        EdgeLeft,
        EdgeTop,
        EdgeBottom,
        EdgeRight,
        InsideVertical,
        InsideHorizontal,
        DiagonalDown,
        DiagonalUp
    }

    public enum LineStyle
    {
        None,
        Continuous,
        Dash,
        DashDot,
        DashDotDot,
        Dot,
        Double,
        SlantDashDot
    }

    public enum BorderWeight
    {
        Hairline,
        Thin,
        Medium,
        Thick
    }

    public enum UnderlineStyle
    {
        None,
        Single,
        Double,
        SingleAccounting,
        DoubleAccounting
    }

    public enum DeleteShiftDirection
    {
        Left,
        Up
    }

    public enum InsertShiftDirection
    {
        Down,
        Right
    }

    public enum SheetVisibility
    {
        Visible,
        Hidden,
        VeryHidden
    }
}
