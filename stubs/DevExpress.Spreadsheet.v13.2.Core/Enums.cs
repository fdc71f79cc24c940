// Stand-in for DevExpress 13.2, namespace DevExpress.Spreadsheet: the enumerations of the
// workbook API (alignment, border line styles, paste and insert/delete modes, file formats,
// value types, search options) that this code base uses.
using System;

namespace DevExpress.Spreadsheet
{
    public enum SpreadsheetHorizontalAlignment
    {
        General = 0,
        Left = 1,
        Center = 2,
        Right = 3,
        Fill = 4,
        Justify = 5,
        CenterContinuous = 6,
        Distributed = 7
    }

    public enum SpreadsheetVerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
        Justify = 3,
        Distributed = 4
    }

    /// <summary>Border line styles, numbered as in the file format.</summary>
    public enum BorderLineStyle
    {
        None = 0,
        Thin = 1,
        Medium = 2,
        Dashed = 3,
        Dotted = 4,
        Thick = 5,
        Double = 6,
        Hair = 7,
        MediumDashed = 8,
        DashDot = 9,
        MediumDashDot = 10,
        DashDotDot = 11,
        MediumDashDotDot = 12,
        SlantDashDot = 13
    }

    public enum DiagonalBorderType
    {
        None = 0,
        Up = 1,
        Down = 2,
        UpAndDown = 3
    }

    [Flags]
    public enum PasteSpecial
    {
        Values = 1,
        Formulas = 2,
        NumberFormats = 4,
        Formats = 8,
        Borders = 16,
        ColumnWidths = 32,
        Comments = 64,
        /// <summary>Values, formulas, formats, borders and comments; column widths are not pasted.</summary>
        All = Values | Formulas | NumberFormats | Formats | Borders | Comments
    }

    public enum DocumentFormat
    {
        Undefined = 0,
        OpenXml = 1,
        Xlsx = 1,
        Xls = 2,
        Xlsm = 3,
        Xlt = 4,
        Xltx = 5,
        Xltm = 6,
        Csv = 7,
        Text = 8
    }

    public enum CellValueType
    {
        None = 0,
        Boolean = 1,
        Numeric = 2,
        DateTime = 3,
        Text = 4,
        Error = 5,
        Unknown = 6
    }

    public enum InsertCellsMode
    {
        ShiftCellsDown,
        ShiftCellsRight,
        EntireRow,
        EntireColumn
    }

    public enum DeleteMode
    {
        ShiftCellsUp,
        ShiftCellsLeft,
        EntireRow,
        EntireColumn
    }

    public enum SpreadsheetFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public enum UnderlineType
    {
        None = 0,
        Single = 1,
        Double = 2,
        SingleAccounting = 33,
        DoubleAccounting = 34
    }

    public enum PatternType
    {
        None = 0,
        Solid = 1,
        MediumGray = 2,
        DarkGray = 3,
        LightGray = 4,
        DarkHorizontal = 5,
        DarkVertical = 6,
        DarkDown = 7,
        DarkUp = 8,
        DarkGrid = 9,
        DarkTrellis = 10,
        LightHorizontal = 11,
        LightVertical = 12,
        LightDown = 13,
        LightUp = 14,
        LightGrid = 15,
        LightTrellis = 16,
        Gray125 = 17,
        Gray0625 = 18
    }

    public enum SearchBy
    {
        Rows,
        Columns
    }

    public enum SearchIn
    {
        Values,
        Formulas
    }

    public enum WorksheetVisibilityType
    {
        Visible,
        Hidden,
        VeryHidden
    }

    public enum PageOrientation
    {
        Default,
        Portrait,
        Landscape
    }

    [Flags]
    public enum ReferenceElement
    {
        RowAbsolute = 1,
        ColumnAbsolute = 2,
        IncludeSheetName = 4
    }
}
