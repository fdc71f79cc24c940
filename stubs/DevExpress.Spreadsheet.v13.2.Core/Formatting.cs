// Stand-in for DevExpress 13.2, namespace DevExpress.Spreadsheet: the format objects of a range
// (SpreadsheetFont, Fill, Borders and Border, Alignment, Protection, Formatting, Style). Reading
// gives the top-left cell's format; writing changes every cell of the range in the model.
using System;
using System.Drawing;
using SpreadsheetModel;

namespace DevExpress.Spreadsheet
{
    internal static class ColorConvert
    {
        public static int? ToModel(Color color)
        {
            if (color.IsEmpty)
            {
                return null;
            }
            return color.ToArgb() | unchecked((int)0xFF000000);
        }

        public static Color FromModel(int? argb)
        {
            return argb.HasValue ? Color.FromArgb(argb.Value) : Color.Empty;
        }
    }

    public class SpreadsheetFont
    {
        private readonly Formatting m_range;

        internal SpreadsheetFont(Formatting range)
        {
            m_range = range;
        }

        private StyleData Current
        {
            get { return m_range.TopLeftStyle; }
        }

        private void Change(Action<StyleData> change)
        {
            m_range.ApplyFormat(change);
        }

        public bool Bold
        {
            get { return Current.Bold; }
            set { Change(s => s.Bold = value); }
        }

        public bool Italic
        {
            get { return Current.Italic; }
            set { Change(s => s.Italic = value); }
        }

        public bool Strikethrough
        {
            get { return Current.Strikeout; }
            set { Change(s => s.Strikeout = value); }
        }

        public double Size
        {
            get { return Current.FontSize; }
            set { Change(s => s.FontSize = value); }
        }

        public string Name
        {
            get { return Current.FontName; }
            set { Change(s => s.FontName = value); }
        }

        /// <summary>The font colour; Color.Empty is the automatic colour.</summary>
        public Color Color
        {
            get { return ColorConvert.FromModel(Current.FontColor); }
            set { Change(s => s.FontColor = ColorConvert.ToModel(value)); }
        }

        public UnderlineType UnderlineType
        {
            get { return (UnderlineType)Current.Underline; }
            set { Change(s => s.Underline = (int)value); }
        }

        public SpreadsheetFontStyle FontStyle
        {
            get
            {
                var s = Current;
                return (SpreadsheetFontStyle)((s.Bold ? 1 : 0) | (s.Italic ? 2 : 0));
            }
            set
            {
                bool bold = value == SpreadsheetFontStyle.Bold || value == SpreadsheetFontStyle.BoldItalic;
                bool italic = value == SpreadsheetFontStyle.Italic || value == SpreadsheetFontStyle.BoldItalic;
                Change(s =>
                {
                    s.Bold = bold;
                    s.Italic = italic;
                });
            }
        }
    }

    public class Fill
    {
        private readonly Formatting m_range;

        internal Fill(Formatting range)
        {
            m_range = range;
        }

        /// <summary>The colour of a solid fill; Color.Empty removes the fill.</summary>
        public Color BackgroundColor
        {
            get { return ColorConvert.FromModel(m_range.TopLeftStyle.FillColor); }
            set
            {
                var argb = ColorConvert.ToModel(value);
                m_range.ApplyFormat(s =>
                {
                    s.FillColor = argb;
                    if (argb == null)
                    {
                        s.Pattern = 0;
                        s.PatternColor = null;
                    }
                    else if (s.Pattern == 0)
                    {
                        s.Pattern = 1;
                    }
                });
            }
        }

        public Color PatternColor
        {
            get { return ColorConvert.FromModel(m_range.TopLeftStyle.PatternColor); }
            set
            {
                var argb = ColorConvert.ToModel(value);
                m_range.ApplyFormat(s => s.PatternColor = argb);
            }
        }

        public PatternType PatternType
        {
            get { return (PatternType)m_range.TopLeftStyle.Pattern; }
            set { m_range.ApplyFormat(s => s.Pattern = (int)value); }
        }
    }

    internal enum BorderSide
    {
        Left,
        Right,
        Top,
        Bottom,
        InsideHorizontal,
        InsideVertical,
        Diagonal
    }

    public class Border
    {
        private readonly Formatting m_range;
        private readonly BorderSide m_side;

        internal Border(Formatting range, BorderSide side)
        {
            m_range = range;
            m_side = side;
        }

        public BorderLineStyle LineStyle
        {
            get
            {
                var s = m_range.TopLeftStyle;
                switch (m_side)
                {
                    case BorderSide.Left:
                        return (BorderLineStyle)s.LeftStyle;
                    case BorderSide.Right:
                    case BorderSide.InsideVertical:
                        return (BorderLineStyle)s.RightStyle;
                    case BorderSide.Top:
                        return (BorderLineStyle)s.TopStyle;
                    case BorderSide.Diagonal:
                        return (BorderLineStyle)s.DiagonalStyle;
                    default:
                        return (BorderLineStyle)s.BottomStyle;
                }
            }
            set
            {
                Borders.Apply(m_range, m_side, (int)value, null, false);
            }
        }

        public Color Color
        {
            get
            {
                var s = m_range.TopLeftStyle;
                switch (m_side)
                {
                    case BorderSide.Left:
                        return ColorConvert.FromModel(s.LeftColor);
                    case BorderSide.Right:
                    case BorderSide.InsideVertical:
                        return ColorConvert.FromModel(s.RightColor);
                    case BorderSide.Top:
                        return ColorConvert.FromModel(s.TopColor);
                    case BorderSide.Diagonal:
                        return ColorConvert.FromModel(s.DiagonalColor);
                    default:
                        return ColorConvert.FromModel(s.BottomColor);
                }
            }
            set
            {
                Borders.Apply(m_range, m_side, -1, ColorConvert.ToModel(value), true);
            }
        }
    }

    public class Borders
    {
        private readonly Formatting m_range;

        internal Borders(Formatting range)
        {
            m_range = range;
        }

        public Border LeftBorder
        {
            get { return new Border(m_range, BorderSide.Left); }
        }

        public Border RightBorder
        {
            get { return new Border(m_range, BorderSide.Right); }
        }

        public Border TopBorder
        {
            get { return new Border(m_range, BorderSide.Top); }
        }

        public Border BottomBorder
        {
            get { return new Border(m_range, BorderSide.Bottom); }
        }

        public Border InsideHorizontalBorders
        {
            get { return new Border(m_range, BorderSide.InsideHorizontal); }
        }

        public Border InsideVerticalBorders
        {
            get { return new Border(m_range, BorderSide.InsideVertical); }
        }

        public DiagonalBorderType DiagonalBorderType
        {
            get { return (DiagonalBorderType)m_range.TopLeftStyle.DiagonalType; }
            set { m_range.ApplyFormat(s => s.DiagonalType = (int)value); }
        }

        public BorderLineStyle DiagonalBorderLineStyle
        {
            get { return (BorderLineStyle)m_range.TopLeftStyle.DiagonalStyle; }
            set { m_range.ApplyFormat(s => s.DiagonalStyle = (int)value); }
        }

        public Color DiagonalBorderColor
        {
            get { return ColorConvert.FromModel(m_range.TopLeftStyle.DiagonalColor); }
            set
            {
                var argb = ColorConvert.ToModel(value);
                m_range.ApplyFormat(s => s.DiagonalColor = argb);
            }
        }

        /// <summary>Every edge of every cell: outside and inside borders.</summary>
        public void SetAllBorders(Color color, BorderLineStyle style)
        {
            var argb = ColorConvert.ToModel(color);
            int line = (int)style;
            m_range.ApplyFormat(s =>
            {
                s.LeftStyle = s.RightStyle = s.TopStyle = s.BottomStyle = line;
                s.LeftColor = s.RightColor = s.TopColor = s.BottomColor = argb;
            });
        }

        /// <summary>The outline of the range only.</summary>
        public void SetOutsideBorders(Color color, BorderLineStyle style)
        {
            var argb = ColorConvert.ToModel(color);
            Apply(m_range, BorderSide.Left, (int)style, argb, true);
            Apply(m_range, BorderSide.Right, (int)style, argb, true);
            Apply(m_range, BorderSide.Top, (int)style, argb, true);
            Apply(m_range, BorderSide.Bottom, (int)style, argb, true);
        }

        public void RemoveBorders()
        {
            m_range.ApplyFormat(s =>
            {
                s.LeftStyle = s.RightStyle = s.TopStyle = s.BottomStyle = s.DiagonalStyle = 0;
                s.LeftColor = s.RightColor = s.TopColor = s.BottomColor = s.DiagonalColor = null;
                s.DiagonalType = 0;
            });
        }

        /// <summary>Sets a side's line style (when line &gt;= 0) and/or colour (when setColor) on the cells that side touches.</summary>
        internal static void Apply(Formatting range, BorderSide side, int line, int? color, bool setColor)
        {
            var area = range.Area;
            range.ApplyFormatByPosition((r, c) =>
            {
                bool left = false, right = false, top = false, bottom = false, diagonal = false;
                switch (side)
                {
                    case BorderSide.Left:
                        left = c == area.Left;
                        break;
                    case BorderSide.Right:
                        right = c == area.Right;
                        break;
                    case BorderSide.Top:
                        top = r == area.Top;
                        break;
                    case BorderSide.Bottom:
                        bottom = r == area.Bottom;
                        break;
                    case BorderSide.InsideVertical:
                        left = c > area.Left;
                        right = c < area.Right;
                        break;
                    case BorderSide.InsideHorizontal:
                        top = r > area.Top;
                        bottom = r < area.Bottom;
                        break;
                    case BorderSide.Diagonal:
                        diagonal = true;
                        break;
                }
                if (!(left || right || top || bottom || diagonal))
                {
                    return null;
                }
                return s => s.SetBorders(left, right, top, bottom, diagonal, line, color, setColor);
            });
        }
    }

    public class Alignment
    {
        private readonly Formatting m_range;

        internal Alignment(Formatting range)
        {
            m_range = range;
        }

        private void Change(Action<StyleData> change)
        {
            m_range.ApplyFormat(change);
        }

        public SpreadsheetHorizontalAlignment Horizontal
        {
            get { return (SpreadsheetHorizontalAlignment)m_range.TopLeftStyle.Horizontal; }
            set { Change(s => s.Horizontal = (int)value); }
        }

        public SpreadsheetVerticalAlignment Vertical
        {
            get { return (SpreadsheetVerticalAlignment)m_range.TopLeftStyle.Vertical; }
            set { Change(s => s.Vertical = (int)value); }
        }

        public bool WrapText
        {
            get { return m_range.TopLeftStyle.WrapText; }
            set { Change(s => s.WrapText = value); }
        }

        public bool ShrinkToFit
        {
            get { return m_range.TopLeftStyle.ShrinkToFit; }
            set { Change(s => s.ShrinkToFit = value); }
        }

        public int Indent
        {
            get { return m_range.TopLeftStyle.Indent; }
            set { Change(s => s.Indent = value); }
        }

        public int RotationAngle
        {
            get { return m_range.TopLeftStyle.Rotation; }
            set { Change(s => s.Rotation = value); }
        }
    }

    public class Protection
    {
        private readonly Formatting m_range;

        internal Protection(Formatting range)
        {
            m_range = range;
        }

        public bool Locked
        {
            get { return m_range.TopLeftStyle.Locked; }
            set { m_range.ApplyFormat(s => s.Locked = value); }
        }

        public bool Hidden
        {
            get { return m_range.TopLeftStyle.FormulaHidden; }
            set { m_range.ApplyFormat(s => s.FormulaHidden = value); }
        }
    }

    /// <summary>
    /// The format of a range (a Range is a Formatting, and Range.BeginUpdateFormatting gives one):
    /// number format, font, fill, borders, alignment and protection.
    /// </summary>
    public class Formatting
    {
        private readonly SheetData m_sheet;
        private readonly Area m_area;

        internal Formatting(SheetData sheet, Area area)
        {
            m_sheet = sheet;
            m_area = area;
        }

        internal SheetData Sheet
        {
            get { return m_sheet; }
        }

        internal Area Area
        {
            get { return m_area; }
        }

        /// <summary>The format read back: the top-left cell's.</summary>
        internal virtual StyleData TopLeftStyle
        {
            get { return m_sheet.EffectiveStyle(m_area.Top, m_area.Left); }
        }

        /// <summary>Changes the format of every cell.</summary>
        internal virtual void ApplyFormat(Action<StyleData> change)
        {
            m_sheet.ApplyStyle(m_area, change);
        }

        /// <summary>Changes the formats of the cells by position (borders of edges).</summary>
        internal virtual void ApplyFormatByPosition(Func<int, int, Action<StyleData>> changeFor)
        {
            m_sheet.ApplyStyleByPosition(m_area, changeFor);
        }

        public SpreadsheetFont Font
        {
            get { return new SpreadsheetFont(this); }
        }

        public Fill Fill
        {
            get { return new Fill(this); }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        public Alignment Alignment
        {
            get { return new Alignment(this); }
        }

        public Protection Protection
        {
            get { return new Protection(this); }
        }

        public string NumberFormat
        {
            get { return TopLeftStyle.NumberFormat; }
            set
            {
                string format = string.IsNullOrEmpty(value) ? "General" : value;
                ApplyFormat(s => s.NumberFormat = format);
            }
        }

        /// <summary>Starts a batch of changes; changes apply at once in this model, so the batch only groups them.</summary>
        public Formatting BeginUpdate()
        {
            return this;
        }

        public void EndUpdate()
        {
        }

        internal static void CopyStyle(StyleData source, StyleData target)
        {
            target.NumberFormat = source.NumberFormat;
            target.FontName = source.FontName;
            target.FontSize = source.FontSize;
            target.Bold = source.Bold;
            target.Italic = source.Italic;
            target.Underline = source.Underline;
            target.Strikeout = source.Strikeout;
            target.FontColor = source.FontColor;
            target.FillColor = source.FillColor;
            target.Pattern = source.Pattern;
            target.PatternColor = source.PatternColor;
            target.LeftStyle = source.LeftStyle;
            target.LeftColor = source.LeftColor;
            target.RightStyle = source.RightStyle;
            target.RightColor = source.RightColor;
            target.TopStyle = source.TopStyle;
            target.TopColor = source.TopColor;
            target.BottomStyle = source.BottomStyle;
            target.BottomColor = source.BottomColor;
            target.DiagonalStyle = source.DiagonalStyle;
            target.DiagonalColor = source.DiagonalColor;
            target.DiagonalType = source.DiagonalType;
            target.Horizontal = source.Horizontal;
            target.Vertical = source.Vertical;
            target.WrapText = source.WrapText;
            target.Indent = source.Indent;
            target.Rotation = source.Rotation;
            target.ShrinkToFit = source.ShrinkToFit;
            target.Locked = source.Locked;
            target.FormulaHidden = source.FormulaHidden;
        }
    }

    /// <summary>The format of a range used as a style that another range can take (range.Style = other.Style).</summary>
    public class Style : Formatting
    {
        /// <summary>
        /// Here a style is just another view of the source range's cells. Reading it gives that
        /// range's top-left format, and setting its properties reformats those cells. In
        /// DevExpress, a Style is a named entry in the workbook's style collection and is not tied
        /// to any range.
        /// </summary>
        internal Style(Range source)
            : base(source.Sheet, source.Area)
        {
            Source = source;
        }

        internal Range Source { get; private set; }

        /// <summary>
        /// This always returns "Normal", whatever range the style came from. In DevExpress, Name
        /// returns the name of the cell style itself.
        /// </summary>
        public string Name
        {
            get { return "Normal"; }
        }
    }
}
