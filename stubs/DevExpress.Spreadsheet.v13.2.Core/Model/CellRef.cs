// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: A1 reference parsing and formatting (cells, areas, whole
// rows and columns, sheet-qualified references). The file is compiled into both assemblies.
using System;
using System.Globalization;
using System.Text;

namespace SpreadsheetModel
{
    /// <summary>A rectangle of cells, zero-based and inclusive on both ends.</summary>
    internal struct Area
    {
        public int Top;
        public int Left;
        public int Bottom;
        public int Right;

        public Area(int top, int left, int bottom, int right)
        {
            Top = Math.Min(top, bottom);
            Bottom = Math.Max(top, bottom);
            Left = Math.Min(left, right);
            Right = Math.Max(left, right);
        }

        public int RowCount
        {
            get { return Bottom - Top + 1; }
        }

        public int ColumnCount
        {
            get { return Right - Left + 1; }
        }

        public long CellCount
        {
            get { return (long)RowCount * ColumnCount; }
        }

        public bool IsWholeColumns
        {
            get { return Top == 0 && Bottom == CellRef.MaxRows - 1; }
        }

        public bool IsWholeRows
        {
            get { return Left == 0 && Right == CellRef.MaxColumns - 1; }
        }

        public bool IsSingleCell
        {
            get { return Top == Bottom && Left == Right; }
        }

        public bool Contains(int row, int column)
        {
            return row >= Top && row <= Bottom && column >= Left && column <= Right;
        }

        public bool Contains(Area other)
        {
            return other.Top >= Top && other.Bottom <= Bottom && other.Left >= Left && other.Right <= Right;
        }

        public bool Intersects(Area other)
        {
            return other.Left <= Right && other.Right >= Left && other.Top <= Bottom && other.Bottom >= Top;
        }

        public Area Intersect(Area other)
        {
            return new Area(Math.Max(Top, other.Top), Math.Max(Left, other.Left), Math.Min(Bottom, other.Bottom), Math.Min(Right, other.Right));
        }

        public Area Offset(int rows, int columns)
        {
            return new Area(Top + rows, Left + columns, Bottom + rows, Right + columns);
        }

        public override string ToString()
        {
            return CellRef.AreaToA1(this, false);
        }
    }

    internal static class CellRef
    {
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;

        public static readonly Area WholeSheet = new Area(0, 0, MaxRows - 1, MaxColumns - 1);

        /// <summary>Zero-based column index to letters: 0 gives A, 25 gives Z, 26 gives AA.</summary>
        public static string ColumnName(int column)
        {
            if (column < 0)
            {
                throw new ArgumentOutOfRangeException("column");
            }
            var sb = new StringBuilder();
            int n = column + 1;
            while (n > 0)
            {
                int m = (n - 1) % 26;
                sb.Insert(0, (char)('A' + m));
                n = (n - m - 1) / 26;
            }
            return sb.ToString();
        }

        /// <summary>Letters to a zero-based column index, or -1 when the text is not a column.</summary>
        public static int ColumnIndex(string letters)
        {
            if (string.IsNullOrEmpty(letters) || letters.Length > 3)
            {
                return -1;
            }
            int n = 0;
            foreach (char ch in letters)
            {
                char c = char.ToUpperInvariant(ch);
                if (c < 'A' || c > 'Z')
                {
                    return -1;
                }
                n = n * 26 + (c - 'A' + 1);
            }
            n--;
            return n < MaxColumns ? n : -1;
        }

        public static string CellToA1(int row, int column)
        {
            return ColumnName(column) + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        public static string CellToA1(int row, int column, bool absoluteRow, bool absoluteColumn)
        {
            return (absoluteColumn ? "$" : string.Empty) + ColumnName(column) + (absoluteRow ? "$" : string.Empty) + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>"A1", "A1:C3", "A:C" for whole columns and "1:3" for whole rows.</summary>
        public static string AreaToA1(Area area, bool absolute)
        {
            string d = absolute ? "$" : string.Empty;
            if (area.IsWholeColumns && !area.IsWholeRows)
            {
                return d + ColumnName(area.Left) + ":" + d + ColumnName(area.Right);
            }
            if (area.IsWholeRows && !area.IsWholeColumns)
            {
                return d + (area.Top + 1).ToString(CultureInfo.InvariantCulture) + ":" + d + (area.Bottom + 1).ToString(CultureInfo.InvariantCulture);
            }
            if (area.IsSingleCell)
            {
                return CellToA1(area.Top, area.Left, absolute, absolute);
            }
            return CellToA1(area.Top, area.Left, absolute, absolute) + ":" + CellToA1(area.Bottom, area.Right, absolute, absolute);
        }

        /// <summary>Quotes a sheet name for a reference when it needs quotes.</summary>
        public static string QuoteSheetName(string name)
        {
            bool plain = name.Length > 0 && !char.IsDigit(name[0]);
            foreach (char c in name)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_' || c == '.'))
                {
                    plain = false;
                    break;
                }
            }
            if (plain && ColumnIndex(LeadingLetters(name)) >= 0 && LeadingLetters(name).Length < name.Length && AllDigits(name.Substring(LeadingLetters(name).Length)))
            {
                plain = false;
            }
            return plain ? name : "'" + name.Replace("'", "''") + "'";
        }

        private static string LeadingLetters(string s)
        {
            int i = 0;
            while (i < s.Length && char.IsLetter(s[i]))
            {
                i++;
            }
            return s.Substring(0, i);
        }

        private static bool AllDigits(string s)
        {
            if (s.Length == 0)
            {
                return false;
            }
            foreach (char c in s)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Parses "A1", "$B$2", returning zero-based indexes.</summary>
        public static bool TryParseCell(string text, out int row, out int column)
        {
            bool ar, ac;
            int pos = 0;
            text = text == null ? string.Empty : text.Trim();
            if (TryReadCell(text, ref pos, out row, out column, out ar, out ac) && pos == text.Length)
            {
                return true;
            }
            row = column = -1;
            return false;
        }

        /// <summary>Reads a cell reference ($A$1) at pos; pos moves past it on success.</summary>
        public static bool TryReadCell(string text, ref int pos, out int row, out int column, out bool absoluteRow, out bool absoluteColumn)
        {
            row = column = -1;
            absoluteRow = absoluteColumn = false;
            int i = pos;
            if (i < text.Length && text[i] == '$')
            {
                absoluteColumn = true;
                i++;
            }
            int start = i;
            while (i < text.Length && i - start < 4 && IsAsciiLetter(text[i]))
            {
                i++;
            }
            if (i == start || i - start > 3)
            {
                return false;
            }
            column = ColumnIndex(text.Substring(start, i - start));
            if (column < 0)
            {
                return false;
            }
            if (i < text.Length && text[i] == '$')
            {
                absoluteRow = true;
                i++;
            }
            int ds = i;
            while (i < text.Length && char.IsDigit(text[i]) && text[i] < 128)
            {
                i++;
            }
            if (i == ds)
            {
                return false;
            }
            long r;
            if (!long.TryParse(text.Substring(ds, i - ds), NumberStyles.None, CultureInfo.InvariantCulture, out r) || r < 1 || r > MaxRows)
            {
                return false;
            }
            row = (int)r - 1;
            pos = i;
            return true;
        }

        private static bool IsAsciiLetter(char c)
        {
            return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        /// <summary>
        /// Parses an area reference with an optional sheet: "A1", "A1:C3", "$A$1:$C$3", "A:C",
        /// "3:5", "Sheet1!A1:B2", "'My sheet'!A1". The sheet is null when the text names none.
        /// </summary>
        public static bool TryParseArea(string text, out string sheet, out Area area)
        {
            sheet = null;
            area = new Area();
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            text = text.Trim();
            if (text.StartsWith("=", StringComparison.Ordinal))
            {
                text = text.Substring(1).Trim();
            }
            int bang = LastBang(text);
            if (bang >= 0)
            {
                sheet = text.Substring(0, bang);
                if (sheet.Length >= 2 && sheet[0] == '\'' && sheet[sheet.Length - 1] == '\'')
                {
                    sheet = sheet.Substring(1, sheet.Length - 2).Replace("''", "'");
                }
                text = text.Substring(bang + 1);
            }
            string[] parts = text.Split(':');
            if (parts.Length == 1)
            {
                int r, c;
                if (TryParseCell(parts[0], out r, out c))
                {
                    area = new Area(r, c, r, c);
                    return true;
                }
                return false;
            }
            if (parts.Length != 2)
            {
                return false;
            }
            int r1, c1, r2, c2;
            if (TryParseCell(parts[0], out r1, out c1) && TryParseCell(parts[1], out r2, out c2))
            {
                area = new Area(r1, c1, r2, c2);
                return true;
            }
            int col1 = ColumnIndex(parts[0].Trim().Replace("$", string.Empty));
            int col2 = ColumnIndex(parts[1].Trim().Replace("$", string.Empty));
            if (col1 >= 0 && col2 >= 0)
            {
                area = new Area(0, col1, MaxRows - 1, col2);
                return true;
            }
            int row1, row2;
            if (int.TryParse(parts[0].Trim().Replace("$", string.Empty), NumberStyles.None, CultureInfo.InvariantCulture, out row1)
                && int.TryParse(parts[1].Trim().Replace("$", string.Empty), NumberStyles.None, CultureInfo.InvariantCulture, out row2)
                && row1 >= 1 && row2 >= 1 && row1 <= MaxRows && row2 <= MaxRows)
            {
                area = new Area(row1 - 1, 0, row2 - 1, MaxColumns - 1);
                return true;
            }
            return false;
        }

        private static int LastBang(string text)
        {
            bool quoted = false;
            int found = -1;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\'')
                {
                    quoted = !quoted;
                }
                else if (text[i] == '!' && !quoted)
                {
                    found = i;
                }
            }
            return found;
        }

        /// <summary>Parses a reference or throws the ArgumentException that the APIs throw.</summary>
        public static Area ParseArea(string text, out string sheet)
        {
            Area area;
            if (!TryParseArea(text, out sheet, out area))
            {
                throw new ArgumentException("Invalid cell reference: " + text);
            }
            return area;
        }
    }
}
