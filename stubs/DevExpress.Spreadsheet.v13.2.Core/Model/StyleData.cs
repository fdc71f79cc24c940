// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: the format of a cell (number format, font, fill, borders,
// alignment, protection). Instances are treated as immutable once they are attached to a cell:
// a change makes a changed copy, so cells can share one instance.
using System.Globalization;
using System.Text;

namespace SpreadsheetModel
{
    /// <summary>Border line styles, numbered as in the file format (and NPOI's BorderStyle).</summary>
    internal static class LineKind
    {
        public const int None = 0;
        public const int Thin = 1;
        public const int Medium = 2;
        public const int Dashed = 3;
        public const int Dotted = 4;
        public const int Thick = 5;
        public const int Double = 6;
        public const int Hair = 7;
        public const int MediumDashed = 8;
        public const int DashDot = 9;
        public const int MediumDashDot = 10;
        public const int DashDotDot = 11;
        public const int MediumDashDotDot = 12;
        public const int SlantDashDot = 13;
    }

    /// <summary>Horizontal alignment, numbered as in NPOI's HorizontalAlignment.</summary>
    internal static class HAlign
    {
        public const int General = 0;
        public const int Left = 1;
        public const int Center = 2;
        public const int Right = 3;
        public const int Fill = 4;
        public const int Justify = 5;
        public const int CenterSelection = 6;
        public const int Distributed = 7;
    }

    /// <summary>Vertical alignment, numbered as in NPOI's VerticalAlignment.</summary>
    internal static class VAlign
    {
        public const int Top = 0;
        public const int Center = 1;
        public const int Bottom = 2;
        public const int Justify = 3;
        public const int Distributed = 4;
    }

    internal sealed class StyleData
    {
        public static readonly StyleData Default = new StyleData();

        public string NumberFormat = "General";

        public string FontName = "Calibri";
        public double FontSize = 11;
        public bool Bold;
        public bool Italic;
        /// <summary>0 none, 1 single, 2 double, 33 single accounting, 34 double accounting.</summary>
        public int Underline;
        public bool Strikeout;
        /// <summary>ARGB; null is the automatic colour.</summary>
        public int? FontColor;

        /// <summary>ARGB of the solid fill; null is no fill.</summary>
        public int? FillColor;
        /// <summary>Fill pattern as in the file format (0 none, 1 solid...); solid when FillColor is set.</summary>
        public int Pattern;
        public int? PatternColor;

        public int LeftStyle;
        public int? LeftColor;
        public int RightStyle;
        public int? RightColor;
        public int TopStyle;
        public int? TopColor;
        public int BottomStyle;
        public int? BottomColor;
        public int DiagonalStyle;
        public int? DiagonalColor;
        /// <summary>0 none, 1 up, 2 down, 3 both.</summary>
        public int DiagonalType;

        public int Horizontal = HAlign.General;
        public int Vertical = VAlign.Bottom;
        public bool WrapText;
        public int Indent;
        public int Rotation;
        public bool ShrinkToFit;

        public bool Locked = true;
        public bool FormulaHidden;

        private string m_key;

        /// <summary>
        /// Sets the line style (when line &gt;= 0) and/or colour (when setColor) of the chosen sides.
        /// </summary>
        public void SetBorders(bool left, bool right, bool top, bool bottom, bool diagonal, int line, int? color, bool setColor)
        {
            if (line >= 0)
            {
                if (left) LeftStyle = line;
                if (right) RightStyle = line;
                if (top) TopStyle = line;
                if (bottom) BottomStyle = line;
                if (diagonal) DiagonalStyle = line;
            }
            if (setColor)
            {
                if (left) LeftColor = color;
                if (right) RightColor = color;
                if (top) TopColor = color;
                if (bottom) BottomColor = color;
                if (diagonal) DiagonalColor = color;
            }
        }

        public StyleData Clone()
        {
            var copy = (StyleData)MemberwiseClone();
            copy.m_key = null;
            return copy;
        }

        /// <summary>A text that is equal for equal formats; used to share styles when saving.</summary>
        public string Key
        {
            get
            {
                if (m_key == null)
                {
                    var sb = new StringBuilder();
                    sb.Append(NumberFormat).Append('\u0001').Append(FontName).Append('|').Append(FontSize.ToString(CultureInfo.InvariantCulture))
                        .Append('|').Append(Bold).Append(Italic).Append(Underline).Append(Strikeout).Append('|').Append(FontColor)
                        .Append('|').Append(FillColor).Append(',').Append(Pattern).Append(',').Append(PatternColor)
                        .Append('|').Append(LeftStyle).Append(',').Append(LeftColor).Append(',').Append(RightStyle).Append(',').Append(RightColor)
                        .Append(',').Append(TopStyle).Append(',').Append(TopColor).Append(',').Append(BottomStyle).Append(',').Append(BottomColor)
                        .Append(',').Append(DiagonalStyle).Append(',').Append(DiagonalColor).Append(',').Append(DiagonalType)
                        .Append('|').Append(Horizontal).Append(',').Append(Vertical).Append(',').Append(WrapText).Append(',').Append(Indent)
                        .Append(',').Append(Rotation).Append(',').Append(ShrinkToFit).Append('|').Append(Locked).Append(FormulaHidden);
                    m_key = sb.ToString();
                }
                return m_key;
            }
        }

        /// <summary>The font part of the key, to share fonts when saving.</summary>
        public string FontKey
        {
            get
            {
                return FontName + "|" + FontSize.ToString(CultureInfo.InvariantCulture) + "|" + Bold + Italic + Underline + Strikeout + "|" + FontColor;
            }
        }

        /// <summary>True when the number format shows a date or a time.</summary>
        public bool IsDateFormat
        {
            get { return NumberFormats.IsDateFormat(NumberFormat); }
        }
    }
}
