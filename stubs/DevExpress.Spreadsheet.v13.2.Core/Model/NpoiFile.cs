// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: reading and writing files through the served NPOI package
// (.xlsx/.xlsm through XSSF, .xls through HSSF), plus plain CSV/text. Values, formulas (as
// text, with their computed values cached), number formats, fonts, fills, borders, alignment,
// merged cells, column widths, row heights, hidden rows and columns, frozen panes, gridlines,
// sheet visibility, comments and defined names go both ways.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace SpreadsheetModel
{
    internal enum FileKind
    {
        Xlsx,
        Xlsm,
        Xls,
        Csv,
        Text
    }

    internal static class NpoiFile
    {
        public static FileKind KindFromExtension(string path, FileKind fallback)
        {
            string ext = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
            switch (ext)
            {
                case ".xls":
                case ".xlt":
                    return FileKind.Xls;
                case ".xlsm":
                    return FileKind.Xlsm;
                case ".xlsx":
                case ".xltx":
                    return FileKind.Xlsx;
                case ".csv":
                    return FileKind.Csv;
                case ".txt":
                    return FileKind.Text;
            }
            return fallback;
        }

        // ================================================================ reading

        public static WorkbookData Load(string path)
        {
            var kind = KindFromExtension(path, FileKind.Xlsx);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var workbook = Load(stream, kind, Path.GetFileNameWithoutExtension(path));
                workbook.FileName = path;
                return workbook;
            }
        }

        /// <summary>Reads a workbook; for the Excel kinds the content decides between .xls and .xlsx.</summary>
        public static WorkbookData Load(Stream stream, FileKind kind, string csvSheetName)
        {
            if (kind == FileKind.Csv || kind == FileKind.Text)
            {
                return LoadDelimited(stream, kind == FileKind.Csv ? ',' : '\t', csvSheetName);
            }
            IWorkbook npoi;
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            buffer.Position = 0;
            npoi = WorkbookFactory.Create(buffer);
            try
            {
                return Read(npoi);
            }
            finally
            {
                npoi.Close();
            }
        }

        private static WorkbookData Read(IWorkbook npoi)
        {
            var workbook = new WorkbookData();
            var styles = new Dictionary<short, StyleData>();
            var defaultNpoiStyle = npoi.NumCellStyles > 0 ? npoi.GetCellStyleAt(0) : null;
            StyleData defaultStyle = defaultNpoiStyle != null ? ReadStyle(npoi, defaultNpoiStyle) : StyleData.Default;
            if (defaultStyle.Key == StyleData.Default.Key)
            {
                defaultStyle = StyleData.Default;
            }
            if (defaultNpoiStyle != null)
            {
                styles[defaultNpoiStyle.Index] = defaultStyle;
            }
            Func<ICellStyle, StyleData> styleOf = s =>
            {
                if (s == null)
                {
                    return defaultStyle;
                }
                StyleData data;
                if (!styles.TryGetValue(s.Index, out data))
                {
                    data = ReadStyle(npoi, s);
                    if (data.Key == defaultStyle.Key)
                    {
                        data = defaultStyle;
                    }
                    styles[s.Index] = data;
                }
                return data;
            };

            for (int i = 0; i < npoi.NumberOfSheets; i++)
            {
                var source = npoi.GetSheetAt(i);
                var sheet = new SheetData(workbook, source.SheetName);
                workbook.Sheets.Add(sheet);
                sheet.DefaultStyle = defaultStyle;
                // A very hidden sheet is read here as simply not visible and is later written back
                // as hidden, unlike the real DevExpress and SpreadsheetGear workbooks, which keep
                // very hidden apart from hidden.
                sheet.Visible = !npoi.IsSheetHidden(i) && !npoi.IsSheetVeryHidden(i);
                sheet.DefaultColumnWidth = source.DefaultColumnWidth > 0 ? source.DefaultColumnWidth : 8.43;
                if (Math.Abs(sheet.DefaultColumnWidth - 8) < 0.001)
                {
                    sheet.DefaultColumnWidth = 8.43;
                }
                sheet.DefaultRowHeight = source.DefaultRowHeightInPoints > 0 ? source.DefaultRowHeightInPoints : 15;
                sheet.ShowGridlines = source.DisplayGridlines;
                var pane = source.PaneInformation;
                if (pane != null && pane.IsFreezePane())
                {
                    sheet.FrozenRows = pane.HorizontalSplitPosition;
                    sheet.FrozenColumns = pane.VerticalSplitPosition;
                }
                try
                {
                    sheet.Landscape = source.PrintSetup != null && source.PrintSetup.Landscape;
                }
                catch (Exception)
                {
                    sheet.Landscape = false;
                }

                int maxColumn = -1;
                var rows = source.GetRowEnumerator();
                while (rows.MoveNext())
                {
                    var row = (IRow)rows.Current;
                    var data = sheet.GetOrCreateRow(row.RowNum);
                    if (row.ZeroHeight)
                    {
                        data.Hidden = true;
                    }
                    else if (HasCustomHeight(row) || Math.Abs(row.HeightInPoints - sheet.DefaultRowHeight) > 0.01)
                    {
                        data.Height = row.HeightInPoints;
                    }
                    if (row.IsFormatted && row.RowStyle != null)
                    {
                        data.Style = styleOf(row.RowStyle);
                    }
                    foreach (var cell in row.Cells)
                    {
                        maxColumn = Math.Max(maxColumn, cell.ColumnIndex);
                        var target = new CellData();
                        target.Style = styleOf(cell.CellStyle);
                        ReadValue(cell, target);
                        try
                        {
                            var comment = cell.CellComment;
                            if (comment != null && comment.String != null)
                            {
                                target.Comment = comment.String.String;
                                target.CommentAuthor = comment.Author;
                            }
                        }
                        catch (Exception)
                        {
                            // A comment that NPOI cannot read is dropped.
                        }
                        data.Cells[cell.ColumnIndex] = target;
                    }
                }

                ReadColumns(source, sheet, maxColumn, styleOf);

                ReadConditionalFormats(source, sheet);

                for (int m = 0; m < source.NumMergedRegions; m++)
                {
                    var region = source.GetMergedRegion(m);
                    var area = new Area(region.FirstRow, region.FirstColumn, region.LastRow, region.LastColumn);
                    if (!area.IsSingleCell)
                    {
                        sheet.Merges.Add(area);
                    }
                }
            }

            for (int i = 0; i < npoi.NumberOfNames; i++)
            {
                IName name;
                try
                {
                    name = npoi.GetNameAt(i);
                }
                catch (Exception)
                {
                    continue;
                }
                // Built-in names with the _xlnm. prefix, such as a print area or print titles, are
                // skipped on load in this stub, while the real libraries keep them with the
                // workbook.
                if (name == null || name.IsDeleted || name.IsFunctionName || string.IsNullOrEmpty(name.NameName) || name.NameName.StartsWith("_xlnm.", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string refersTo;
                try
                {
                    refersTo = name.RefersToFormula;
                }
                catch (Exception)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(refersTo))
                {
                    continue;
                }
                var scope = name.SheetIndex >= 0 && name.SheetIndex < workbook.Sheets.Count ? workbook.Sheets[name.SheetIndex] : null;
                workbook.Names.Add(new NameData { Name = name.NameName, RefersTo = "=" + refersTo, Scope = scope, Comment = name.Comment });
            }

            if (workbook.Sheets.Count == 0)
            {
                workbook.AddSheet("Sheet1", -1);
            }
            workbook.ActiveSheetIndex = Math.Max(0, Math.Min(npoi.ActiveSheetIndex, workbook.Sheets.Count - 1));
            workbook.MarkLoaded();
            return workbook;
        }

        /// <summary>Reads the rules that are formulas ("format cells when this formula is true").</summary>
        private static void ReadConditionalFormats(ISheet source, SheetData sheet)
        {
            try
            {
                var formatting = source.SheetConditionalFormatting;
                for (int i = 0; i < formatting.NumConditionalFormattings; i++)
                {
                    var conditional = formatting.GetConditionalFormattingAt(i);
                    var ranges = conditional.GetFormattingRanges();
                    for (int j = 0; j < conditional.NumberOfRules; j++)
                    {
                        var rule = conditional.GetRule(j);
                        // Only rules of the formula type are read, so cell-value comparisons,
                        // color scales, data bars and the other conditional format kinds vanish on
                        // load, unlike the real libraries, which read those rules too.
                        if (rule.ConditionType != ConditionType.Formula || string.IsNullOrEmpty(rule.Formula1))
                        {
                            continue;
                        }
                        foreach (var range in ranges)
                        {
                            var data = new ConditionalFormatData
                            {
                                Area = new Area(range.FirstRow, range.FirstColumn, range.LastRow, range.LastColumn),
                                Formula = "=" + rule.Formula1
                            };
                            var style = StyleData.Default.Clone();
                            var font = rule.FontFormatting;
                            if (font != null)
                            {
                                style.Bold = font.IsBold;
                                style.Italic = font.IsItalic;
                                data.SetsBold = font.IsBold;
                                data.SetsItalic = font.IsItalic;
                                // A font or fill color in a rule is kept only when NPOI gives an
                                // XSSFColor, so rule colors in an .xls file are dropped here.
                                var color = font.FontColor as XSSFColor;
                                if (color != null)
                                {
                                    style.FontColor = ToArgb(color);
                                    data.SetsFontColor = style.FontColor.HasValue;
                                }
                            }
                            var fill = rule.PatternFormatting;
                            if (fill != null)
                            {
                                var color = fill.FillBackgroundColorColor as XSSFColor;
                                if (color != null)
                                {
                                    style.FillColor = ToArgb(color);
                                    style.Pattern = 1;
                                    data.SetsFill = style.FillColor.HasValue;
                                }
                            }
                            data.Style = style;
                            sheet.ConditionalFormats.Add(data);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Conditional formats NPOI cannot read are dropped.
            }
        }

        private static bool HasCustomHeight(IRow row)
        {
            var xrow = row as XSSFRow;
            if (xrow != null)
            {
                var ct = xrow.GetCTRow();
                return ct.customHeight;
            }
            try
            {
                return row.HasCustomHeight();
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void ReadColumns(ISheet source, SheetData sheet, int maxColumn, Func<ICellStyle, StyleData> styleOf)
        {
            var xssf = source as XSSFSheet;
            if (xssf != null)
            {
                var ct = xssf.GetCTWorksheet();
                if (ct.cols != null)
                {
                    foreach (var cols in ct.cols)
                    {
                        if (cols.col == null)
                        {
                            continue;
                        }
                        foreach (var col in cols.col)
                        {
                            int first = (int)col.min - 1;
                            int last = Math.Min((int)col.max - 1, Math.Max(first, Math.Max(maxColumn, first + 255)));
                            last = Math.Min(last, CellRef.MaxColumns - 1);
                            for (int c = first; c <= last; c++)
                            {
                                var data = sheet.GetOrCreateColumn(c);
                                if (col.widthSpecified && col.width > 0 && (col.customWidth || Math.Abs(col.width - sheet.DefaultColumnWidth) > 0.01))
                                {
                                    data.Width = col.width;
                                }
                                data.Hidden = col.hidden;
                                if (col.style.HasValue && col.style.Value > 0)
                                {
                                    data.Style = styleOf(source.Workbook.GetCellStyleAt((int)col.style.Value));
                                }
                            }
                        }
                    }
                }
                return;
            }
            for (int c = 0; c <= Math.Max(maxColumn, 0); c++)
            {
                double width = source.GetColumnWidth(c) / 256.0;
                bool hidden = source.IsColumnHidden(c);
                var style = source.GetColumnStyle(c);
                if (Math.Abs(width - sheet.DefaultColumnWidth) > 0.3 || hidden || (style != null && style.Index > 0))
                {
                    var data = sheet.GetOrCreateColumn(c);
                    if (Math.Abs(width - sheet.DefaultColumnWidth) > 0.3)
                    {
                        data.Width = width;
                    }
                    data.Hidden = hidden;
                    if (style != null && style.Index > 0)
                    {
                        data.Style = styleOf(style);
                    }
                }
            }
        }

        private static void ReadValue(ICell cell, CellData target)
        {
            switch (cell.CellType)
            {
                case CellType.Numeric:
                    target.Value = cell.NumericCellValue;
                    break;
                case CellType.String:
                    target.Value = cell.StringCellValue;
                    break;
                case CellType.Boolean:
                    target.Value = cell.BooleanCellValue;
                    break;
                case CellType.Error:
                    target.Value = ErrorValue.FromCode(cell.ErrorCellValue);
                    break;
                case CellType.Formula:
                    try
                    {
                        target.Formula = "=" + cell.CellFormula;
                        target.IsArrayFormula = cell.IsPartOfArrayFormulaGroup;
                    }
                    catch (Exception)
                    {
                        target.Formula = null;
                    }
                    try
                    {
                        switch (cell.CachedFormulaResultType)
                        {
                            case CellType.Numeric:
                                target.Value = cell.NumericCellValue;
                                break;
                            case CellType.String:
                                target.Value = cell.StringCellValue;
                                break;
                            case CellType.Boolean:
                                target.Value = cell.BooleanCellValue;
                                break;
                            case CellType.Error:
                                target.Value = ErrorValue.FromCode(cell.ErrorCellValue);
                                break;
                        }
                        target.HasCachedValue = target.Formula != null;
                    }
                    catch (Exception)
                    {
                        target.HasCachedValue = false;
                    }
                    break;
            }
        }

        private static StyleData ReadStyle(IWorkbook npoi, ICellStyle s)
        {
            var style = new StyleData();
            try
            {
                style.NumberFormat = s.GetDataFormatString() ?? "General";
            }
            catch (Exception)
            {
                style.NumberFormat = "General";
            }
            if (string.IsNullOrEmpty(style.NumberFormat) || string.Equals(style.NumberFormat, "General", StringComparison.OrdinalIgnoreCase))
            {
                style.NumberFormat = "General";
            }
            var font = s.GetFont(npoi);
            if (font != null)
            {
                style.FontName = font.FontName;
                style.FontSize = font.FontHeightInPoints;
                style.Bold = font.IsBold;
                style.Italic = font.IsItalic;
                style.Strikeout = font.IsStrikeout;
                style.Underline = (int)font.Underline;
                var xfont = font as XSSFFont;
                if (xfont != null)
                {
                    style.FontColor = ToArgb(xfont.GetXSSFColor());
                }
                else
                {
                    style.FontColor = PaletteColor(npoi, font.Color, true);
                }
            }
            // A fill whose patternType is left out (as some writers give the default fill) has no
            // pattern: NPOI throws on reading it.
            FillPattern pattern;
            try
            {
                pattern = s.FillPattern;
            }
            catch (InvalidOperationException)
            {
                pattern = FillPattern.NoFill;
            }
            style.Pattern = (int)pattern;
            var xs = s as XSSFCellStyle;
            if (xs != null)
            {
                if (pattern == FillPattern.SolidForeground)
                {
                    style.FillColor = ToArgb(xs.FillForegroundXSSFColor);
                }
                else if (pattern != FillPattern.NoFill)
                {
                    style.FillColor = ToArgb(xs.FillBackgroundXSSFColor);
                    style.PatternColor = ToArgb(xs.FillForegroundXSSFColor);
                }
                style.LeftColor = ToArgb(xs.LeftBorderXSSFColor);
                style.RightColor = ToArgb(xs.RightBorderXSSFColor);
                style.TopColor = ToArgb(xs.TopBorderXSSFColor);
                style.BottomColor = ToArgb(xs.BottomBorderXSSFColor);
                style.DiagonalColor = ToArgb(xs.DiagonalBorderXSSFColor);
            }
            else
            {
                if (pattern == FillPattern.SolidForeground)
                {
                    style.FillColor = PaletteColor(npoi, s.FillForegroundColor, false);
                }
                else if (pattern != FillPattern.NoFill)
                {
                    style.FillColor = PaletteColor(npoi, s.FillBackgroundColor, false);
                    style.PatternColor = PaletteColor(npoi, s.FillForegroundColor, false);
                }
                style.LeftColor = PaletteColor(npoi, s.LeftBorderColor, true);
                style.RightColor = PaletteColor(npoi, s.RightBorderColor, true);
                style.TopColor = PaletteColor(npoi, s.TopBorderColor, true);
                style.BottomColor = PaletteColor(npoi, s.BottomBorderColor, true);
                style.DiagonalColor = PaletteColor(npoi, s.BorderDiagonalColor, true);
            }
            if (style.FillColor == null)
            {
                style.Pattern = 0;
            }
            style.LeftStyle = (int)s.BorderLeft;
            style.RightStyle = (int)s.BorderRight;
            style.TopStyle = (int)s.BorderTop;
            style.BottomStyle = (int)s.BorderBottom;
            style.DiagonalStyle = (int)s.BorderDiagonalLineStyle;
            style.DiagonalType = (int)s.BorderDiagonal;
            style.Horizontal = (int)s.Alignment;
            style.Vertical = (int)s.VerticalAlignment;
            style.WrapText = s.WrapText;
            style.Indent = s.Indention;
            style.Rotation = s.Rotation;
            style.ShrinkToFit = s.ShrinkToFit;
            style.Locked = s.IsLocked;
            style.FormulaHidden = s.IsHidden;
            return style;
        }

        private static int? ToArgb(XSSFColor color)
        {
            if (color == null)
            {
                return null;
            }
            try
            {
                byte[] rgb = color.HasTint ? color.RGBWithTint : color.RGB;
                if (rgb == null || rgb.Length < 3)
                {
                    return null;
                }
                int offset = rgb.Length == 4 ? 1 : 0;
                return unchecked((int)0xFF000000) | (rgb[offset] << 16) | (rgb[offset + 1] << 8) | rgb[offset + 2];
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static int? PaletteColor(IWorkbook npoi, short index, bool automaticIsNull)
        {
            var hssf = npoi as HSSFWorkbook;
            if (hssf == null || index == NPOI.HSSF.Util.HSSFColor.Automatic.Index || (automaticIsNull && index == 0x40) || index == 0x41)
            {
                return null;
            }
            var color = hssf.GetCustomPalette().GetColor(index);
            if (color == null)
            {
                return null;
            }
            byte[] rgb = color.RGB;
            return unchecked((int)0xFF000000) | (rgb[0] << 16) | (rgb[1] << 8) | rgb[2];
        }

        private static WorkbookData LoadDelimited(Stream stream, char separator, string sheetName)
        {
            var workbook = new WorkbookData();
            var sheet = workbook.AddSheet(string.IsNullOrEmpty(sheetName) ? "Sheet1" : Truncate(sheetName), -1);
            using (var reader = new StreamReader(stream, Encoding.UTF8, true))
            {
                string text = reader.ReadToEnd();
                int row = 0, column = 0, i = 0;
                var field = new StringBuilder();
                bool quoted = false, wasQuoted = false;
                Action flush = () =>
                {
                    string value = field.ToString();
                    if (value.Length > 0)
                    {
                        double number;
                        if (!wasQuoted && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        {
                            sheet.SetValue(row, column, number);
                        }
                        else
                        {
                            sheet.SetValue(row, column, value);
                        }
                    }
                    field.Clear();
                    wasQuoted = false;
                };
                while (i < text.Length)
                {
                    char c = text[i];
                    if (quoted)
                    {
                        if (c == '"')
                        {
                            if (i + 1 < text.Length && text[i + 1] == '"')
                            {
                                field.Append('"');
                                i += 2;
                                continue;
                            }
                            quoted = false;
                        }
                        else
                        {
                            field.Append(c);
                        }
                        i++;
                        continue;
                    }
                    if (c == '"')
                    {
                        quoted = true;
                        wasQuoted = true;
                    }
                    else if (c == separator)
                    {
                        flush();
                        column++;
                    }
                    else if (c == '\r' || c == '\n')
                    {
                        flush();
                        if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        {
                            i++;
                        }
                        row++;
                        column = 0;
                    }
                    else
                    {
                        field.Append(c);
                    }
                    i++;
                }
                flush();
            }
            workbook.MarkLoaded();
            return workbook;
        }

        private static string Truncate(string name)
        {
            foreach (char c in new[] { ':', '\\', '/', '?', '*', '[', ']' })
            {
                name = name.Replace(c, '_');
            }
            return name.Length > 31 ? name.Substring(0, 31) : name;
        }

        // ================================================================ writing

        public static void Save(WorkbookData workbook, string path, FileKind kind)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                throw new DirectoryNotFoundException("Could not find a part of the path '" + path + "'.");
            }
            var buffer = new MemoryStream();
            Save(workbook, buffer, kind);
            File.WriteAllBytes(path, buffer.ToArray());
            workbook.FileName = path;
            workbook.Modified = false;
        }

        public static void Save(WorkbookData workbook, Stream stream, FileKind kind)
        {
            if (kind == FileKind.Csv || kind == FileKind.Text)
            {
                SaveDelimited(workbook, stream, kind == FileKind.Csv ? ',' : '\t');
                return;
            }
            IWorkbook npoi;
            if (kind == FileKind.Xls)
            {
                npoi = new HSSFWorkbook();
            }
            else
            {
                var xssf = new XSSFWorkbook();
                if (kind == FileKind.Xlsm)
                {
                    // The macro-enabled content type, so Excel opens the .xlsm; no macro project is written.
                    xssf.WorkbookType = XSSFWorkbookType.XLSM;
                }
                npoi = xssf;
            }
            var writer = new Writer(npoi, workbook);
            writer.Write();
            var buffer = new MemoryStream();
            npoi.Write(buffer, true);
            var bytes = buffer.ToArray();
            stream.Write(bytes, 0, bytes.Length);
            npoi.Close();
        }

        private static void SaveDelimited(WorkbookData workbook, Stream stream, char separator)
        {
            var sheet = workbook.Sheets.Count > 0 ? workbook.Sheets[Math.Min(workbook.ActiveSheetIndex, workbook.Sheets.Count - 1)] : null;
            var sb = new StringBuilder();
            if (sheet != null)
            {
                var used = sheet.UsedArea(false);
                if (used != null)
                {
                    for (int r = 0; r <= used.Value.Bottom; r++)
                    {
                        for (int c = 0; c <= used.Value.Right; c++)
                        {
                            if (c > 0)
                            {
                                sb.Append(separator);
                            }
                            var cell = sheet.GetCell(r, c);
                            if (cell == null)
                            {
                                continue;
                            }
                            string text = NumberFormats.Format(sheet.GetValue(r, c), cell.Style.NumberFormat, workbook.Culture);
                            if (text.IndexOf(separator) >= 0 || text.IndexOf('"') >= 0 || text.IndexOf('\n') >= 0 || text.IndexOf('\r') >= 0)
                            {
                                text = "\"" + text.Replace("\"", "\"\"") + "\"";
                            }
                            sb.Append(text);
                        }
                        sb.Append("\r\n");
                    }
                }
            }
            var bytes = new UTF8Encoding(true).GetBytes(sb.ToString());
            var preamble = new UTF8Encoding(true).GetPreamble();
            stream.Write(preamble, 0, preamble.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        private sealed class Writer
        {
            private readonly IWorkbook m_npoi;
            private readonly WorkbookData m_workbook;
            private readonly bool m_xls;
            private readonly Dictionary<string, ICellStyle> m_styles = new Dictionary<string, ICellStyle>();
            private readonly Dictionary<string, IFont> m_fonts = new Dictionary<string, IFont>();
            private readonly IDataFormat m_formats;

            public Writer(IWorkbook npoi, WorkbookData workbook)
            {
                m_npoi = npoi;
                m_workbook = workbook;
                m_xls = npoi is HSSFWorkbook;
                m_formats = npoi.CreateDataFormat();
            }

            public void Write()
            {
                var sheets = new List<ISheet>();
                foreach (var sheet in m_workbook.Sheets)
                {
                    sheets.Add(m_npoi.CreateSheet(sheet.Name));
                }
                foreach (var name in m_workbook.Names)
                {
                    try
                    {
                        var target = m_npoi.CreateName();
                        target.NameName = name.Name;
                        if (name.Scope != null)
                        {
                            target.SheetIndex = m_workbook.Sheets.IndexOf(name.Scope);
                        }
                        target.RefersToFormula = name.RefersTo.TrimStart('=');
                        if (!string.IsNullOrEmpty(name.Comment))
                        {
                            target.Comment = name.Comment;
                        }
                    }
                    catch (Exception)
                    {
                        // A name whose formula NPOI cannot parse is left out of the file.
                    }
                }
                for (int i = 0; i < m_workbook.Sheets.Count; i++)
                {
                    WriteSheet(m_workbook.Sheets[i], sheets[i]);
                    if (!m_workbook.Sheets[i].Visible)
                    {
                        m_npoi.SetSheetHidden(i, SheetState.Hidden);
                    }
                }
                if (m_workbook.Sheets.Count > 0)
                {
                    int active = Math.Max(0, Math.Min(m_workbook.ActiveSheetIndex, m_workbook.Sheets.Count - 1));
                    if (!m_workbook.Sheets[active].Visible)
                    {
                        active = Math.Max(0, m_workbook.Sheets.FindIndex(s => s.Visible));
                    }
                    m_npoi.SetActiveSheet(active);
                    m_npoi.SetSelectedTab(active);
                }
                var xssf = m_npoi as XSSFWorkbook;
                if (xssf != null)
                {
                    xssf.SetForceFormulaRecalculation(true);
                }
            }

            private void WriteSheet(SheetData sheet, ISheet target)
            {
                target.DefaultColumnWidth = Math.Round(sheet.DefaultColumnWidth);
                if (Math.Abs(sheet.DefaultRowHeight - 15) > 0.01)
                {
                    target.DefaultRowHeightInPoints = (float)sheet.DefaultRowHeight;
                }
                target.DisplayGridlines = sheet.ShowGridlines;
                if (sheet.FrozenRows > 0 || sheet.FrozenColumns > 0)
                {
                    target.CreateFreezePane(sheet.FrozenColumns, sheet.FrozenRows);
                }
                if (sheet.Landscape)
                {
                    target.PrintSetup.Landscape = true;
                }
                if (!m_xls)
                {
                    target.ForceFormulaRecalculation = true;
                }

                foreach (var pair in sheet.ColumnEntries)
                {
                    var column = pair.Value;
                    if (column.Width.HasValue)
                    {
                        target.SetColumnWidth(pair.Key, Math.Min(255 * 256, Math.Max(0, column.Width.Value * 256)));
                    }
                    if (column.Hidden)
                    {
                        target.SetColumnHidden(pair.Key, true);
                    }
                    if (column.Style != null && !ReferenceEquals(column.Style, StyleData.Default))
                    {
                        target.SetDefaultColumnStyle(pair.Key, Style(column.Style));
                    }
                }
                if (!ReferenceEquals(sheet.DefaultStyle, StyleData.Default))
                {
                    var used = sheet.UsedArea(true);
                    int last = used == null ? 25 : Math.Max(used.Value.Right, 25);
                    for (int c = 0; c <= last; c++)
                    {
                        var column = sheet.GetColumn(c);
                        if (column == null || column.Style == null)
                        {
                            target.SetDefaultColumnStyle(c, Style(sheet.DefaultStyle));
                        }
                    }
                }

                var drawing = (IDrawing)null;
                for (int r = 0; r < sheet.RowCapacity; r++)
                {
                    var row = sheet.GetRow(r);
                    if (row == null || row.IsEmpty)
                    {
                        continue;
                    }
                    var targetRow = target.CreateRow(r);
                    if (row.Height.HasValue)
                    {
                        targetRow.HeightInPoints = (float)row.Height.Value;
                    }
                    if (row.Hidden)
                    {
                        targetRow.ZeroHeight = true;
                    }
                    if (row.Style != null)
                    {
                        targetRow.RowStyle = Style(row.Style);
                    }
                    foreach (var pair in row.Cells.OrderBy(p => p.Key))
                    {
                        var cell = pair.Value;
                        var targetCell = targetRow.CreateCell(pair.Key);
                        if (!ReferenceEquals(cell.Style, StyleData.Default) || row.Style != null)
                        {
                            targetCell.CellStyle = Style(cell.Style);
                        }
                        WriteValue(sheet, r, pair.Key, cell, targetCell, targetRow);
                        if (!string.IsNullOrEmpty(cell.Comment))
                        {
                            try
                            {
                                if (drawing == null)
                                {
                                    drawing = target.CreateDrawingPatriarch();
                                }
                                var anchor = m_npoi.GetCreationHelper().CreateClientAnchor();
                                anchor.Col1 = pair.Key + 1;
                                anchor.Row1 = r;
                                anchor.Col2 = pair.Key + 4;
                                anchor.Row2 = r + 4;
                                var comment = drawing.CreateCellComment(anchor);
                                comment.String = m_npoi.GetCreationHelper().CreateRichTextString(cell.Comment);
                                comment.Author = cell.CommentAuthor ?? string.Empty;
                                targetCell.CellComment = comment;
                            }
                            catch (Exception)
                            {
                                // The comment is left out when NPOI cannot place it.
                            }
                        }
                    }
                }
                foreach (var merge in sheet.Merges)
                {
                    if (!merge.IsSingleCell)
                    {
                        target.AddMergedRegionUnsafe(new CellRangeAddress(merge.Top, merge.Bottom, merge.Left, merge.Right));
                    }
                }
                WriteConditionalFormats(sheet, target);
                // Pictures are written out, but Read never loads pictures, so opening and saving a
                // file through this stub drops any picture that was in it, unlike the real
                // libraries.
                foreach (var picture in sheet.Pictures)
                {
                    try
                    {
                        if (drawing == null)
                        {
                            drawing = target.CreateDrawingPatriarch();
                        }
                        WritePicture(sheet, drawing, picture);
                    }
                    catch (Exception)
                    {
                        // A picture NPOI cannot place is left out.
                    }
                }
            }

            private void WriteConditionalFormats(SheetData sheet, ISheet target)
            {
                if (sheet.ConditionalFormats.Count == 0)
                {
                    return;
                }
                var formatting = target.SheetConditionalFormatting;
                foreach (var rule in sheet.ConditionalFormats)
                {
                    if (rule.Formula == null)
                    {
                        continue;
                    }
                    try
                    {
                        var npoiRule = formatting.CreateConditionalFormattingRule(rule.Formula.Substring(1));
                        if (rule.SetsFontColor || rule.SetsBold || rule.SetsItalic)
                        {
                            var font = npoiRule.CreateFontFormatting();
                            if (rule.SetsBold || rule.SetsItalic)
                            {
                                font.SetFontStyle(rule.Style.Italic, rule.Style.Bold);
                            }
                            if (rule.SetsFontColor && rule.Style.FontColor.HasValue)
                            {
                                if (m_xls)
                                {
                                    font.FontColorIndex = PaletteIndex(rule.Style.FontColor.Value);
                                }
                                else
                                {
                                    font.FontColor = XColor(rule.Style.FontColor.Value);
                                }
                            }
                        }
                        if (rule.SetsFill && rule.Style.FillColor.HasValue)
                        {
                            var fill = npoiRule.CreatePatternFormatting();
                            if (m_xls)
                            {
                                fill.FillBackgroundColor = PaletteIndex(rule.Style.FillColor.Value);
                            }
                            else
                            {
                                fill.FillBackgroundColorColor = XColor(rule.Style.FillColor.Value);
                            }
                            fill.FillPattern = FillPattern.SolidForeground;
                        }
                        var area = rule.Area;
                        formatting.AddConditionalFormatting(new[] { new CellRangeAddress(area.Top, area.Bottom, area.Left, area.Right) }, npoiRule);
                    }
                    catch (Exception)
                    {
                        // A rule whose formula NPOI cannot parse is left out of the file.
                    }
                }
            }

            private void WritePicture(SheetData sheet, IDrawing drawing, PictureData picture)
            {
                PictureType type;
                switch (picture.Format)
                {
                    case "jpeg":
                        type = PictureType.JPEG;
                        break;
                    case "gif":
                        type = PictureType.GIF;
                        break;
                    case "bmp":
                        type = PictureType.BMP;
                        break;
                    default:
                        type = PictureType.PNG;
                        break;
                }
                int index = m_npoi.AddPicture(picture.Data, type);
                // The picture keeps its own size: find the cell where its bottom-right corner falls.
                int col2 = picture.Column, row2 = picture.Row;
                double remaining = Math.Max(1, picture.WidthPixels);
                while (true)
                {
                    double width = sheet.ColumnWidth(col2) * 7 + 5;
                    if (remaining <= width)
                    {
                        break;
                    }
                    remaining -= width;
                    col2++;
                }
                int dx2 = (int)(remaining * 9525);
                double remainingHeight = Math.Max(1, picture.HeightPixels);
                while (true)
                {
                    double height = sheet.RowHeight(row2) * 96.0 / 72.0;
                    if (remainingHeight <= height)
                    {
                        break;
                    }
                    remainingHeight -= height;
                    row2++;
                }
                int dy2 = (int)(remainingHeight * 9525);
                IClientAnchor anchor;
                if (m_xls)
                {
                    anchor = drawing.CreateAnchor(0, 0, 1023, 255, picture.Column, picture.Row, col2, row2);
                }
                else
                {
                    anchor = drawing.CreateAnchor(0, 0, dx2, dy2, picture.Column, picture.Row, col2, row2);
                }
                anchor.AnchorType = AnchorType.MoveDontResize;
                drawing.CreatePicture(anchor, index);
            }

            private void WriteValue(SheetData sheet, int row, int column, CellData cell, ICell target, IRow targetRow)
            {
                if (cell.Formula != null)
                {
                    string formula = cell.Formula.Substring(1);
                    bool written = false;
                    try
                    {
                        target.SetCellFormula(formula);
                        written = true;
                    }
                    catch (Exception)
                    {
                        written = WriteRawFormula(targetRow, target, formula);
                    }
                    object value;
                    try
                    {
                        value = sheet.GetValue(row, column);
                    }
                    catch (Exception)
                    {
                        value = null;
                    }
                    if (written)
                    {
                        // The computed value is written as the cached result; Excel computes again on opening.
                        try
                        {
                            if (value is double)
                            {
                                target.SetCellValue((double)value);
                            }
                            else if (value is string)
                            {
                                target.SetCellValue((string)value);
                            }
                            else if (value is bool)
                            {
                                target.SetCellValue((bool)value);
                            }
                            else if (value is ErrorValue)
                            {
                                target.SetCellErrorValue((byte)((ErrorValue)value).Code);
                            }
                        }
                        catch (Exception)
                        {
                            // The cell keeps its formula without a cached value.
                        }
                        return;
                    }
                    // A formula that cannot be written at all keeps its value.
                    WritePlain(value, target);
                    return;
                }
                WritePlain(cell.Value, target);
            }

            private static void WritePlain(object value, ICell target)
            {
                if (value == null)
                {
                    return;
                }
                if (value is double)
                {
                    target.SetCellValue((double)value);
                }
                else if (value is bool)
                {
                    target.SetCellValue((bool)value);
                }
                else if (value is ErrorValue)
                {
                    target.SetCellErrorValue((byte)((ErrorValue)value).Code);
                }
                else
                {
                    string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    if (text.Length > 32767)
                    {
                        text = text.Substring(0, 32767);
                    }
                    target.SetCellValue(text);
                }
            }

            /// <summary>Writes a formula that NPOI's parser refuses straight into the sheet XML.</summary>
            private static bool WriteRawFormula(IRow row, ICell cell, string formula)
            {
                var xrow = row as XSSFRow;
                if (xrow == null)
                {
                    return false;
                }
                string reference = CellRef.CellToA1(cell.RowIndex, cell.ColumnIndex);
                var ctRow = xrow.GetCTRow();
                if (ctRow.c == null)
                {
                    return false;
                }
                foreach (var ctCell in ctRow.c)
                {
                    if (ctCell.r == reference)
                    {
                        ctCell.f = new NPOI.OpenXmlFormats.Spreadsheet.CT_CellFormula();
                        ctCell.f.Value = formula;
                        ctCell.v = null;
                        return true;
                    }
                }
                return false;
            }

            private ICellStyle Style(StyleData style)
            {
                ICellStyle result;
                if (m_styles.TryGetValue(style.Key, out result))
                {
                    return result;
                }
                result = m_npoi.CreateCellStyle();
                if (!string.IsNullOrEmpty(style.NumberFormat) && !string.Equals(style.NumberFormat, "General", StringComparison.OrdinalIgnoreCase))
                {
                    result.DataFormat = m_formats.GetFormat(style.NumberFormat);
                }
                result.SetFont(Font(style));
                result.Alignment = (HorizontalAlignment)style.Horizontal;
                result.VerticalAlignment = (VerticalAlignment)style.Vertical;
                result.WrapText = style.WrapText;
                result.Indention = (short)style.Indent;
                result.Rotation = (short)style.Rotation;
                result.ShrinkToFit = style.ShrinkToFit;
                result.IsLocked = style.Locked;
                result.IsHidden = style.FormulaHidden;
                result.BorderLeft = (BorderStyle)style.LeftStyle;
                result.BorderRight = (BorderStyle)style.RightStyle;
                result.BorderTop = (BorderStyle)style.TopStyle;
                result.BorderBottom = (BorderStyle)style.BottomStyle;
                if (style.DiagonalType != 0)
                {
                    result.BorderDiagonal = (BorderDiagonal)style.DiagonalType;
                    result.BorderDiagonalLineStyle = (BorderStyle)style.DiagonalStyle;
                }
                var xs = result as XSSFCellStyle;
                if (xs != null)
                {
                    if (style.LeftColor.HasValue)
                    {
                        xs.SetBorderColor(NPOI.XSSF.UserModel.Extensions.BorderSide.LEFT, XColor(style.LeftColor.Value));
                    }
                    if (style.RightColor.HasValue)
                    {
                        xs.SetBorderColor(NPOI.XSSF.UserModel.Extensions.BorderSide.RIGHT, XColor(style.RightColor.Value));
                    }
                    if (style.TopColor.HasValue)
                    {
                        xs.SetBorderColor(NPOI.XSSF.UserModel.Extensions.BorderSide.TOP, XColor(style.TopColor.Value));
                    }
                    if (style.BottomColor.HasValue)
                    {
                        xs.SetBorderColor(NPOI.XSSF.UserModel.Extensions.BorderSide.BOTTOM, XColor(style.BottomColor.Value));
                    }
                    if (style.DiagonalColor.HasValue && style.DiagonalType != 0)
                    {
                        xs.SetBorderColor(NPOI.XSSF.UserModel.Extensions.BorderSide.DIAGONAL, XColor(style.DiagonalColor.Value));
                    }
                    if (style.FillColor.HasValue)
                    {
                        if (style.Pattern <= 1)
                        {
                            xs.SetFillForegroundColor(XColor(style.FillColor.Value));
                            xs.FillPattern = FillPattern.SolidForeground;
                        }
                        else
                        {
                            xs.SetFillBackgroundColor(XColor(style.FillColor.Value));
                            if (style.PatternColor.HasValue)
                            {
                                xs.SetFillForegroundColor(XColor(style.PatternColor.Value));
                            }
                            xs.FillPattern = (FillPattern)style.Pattern;
                        }
                    }
                }
                else
                {
                    if (style.LeftColor.HasValue)
                    {
                        result.LeftBorderColor = PaletteIndex(style.LeftColor.Value);
                    }
                    if (style.RightColor.HasValue)
                    {
                        result.RightBorderColor = PaletteIndex(style.RightColor.Value);
                    }
                    if (style.TopColor.HasValue)
                    {
                        result.TopBorderColor = PaletteIndex(style.TopColor.Value);
                    }
                    if (style.BottomColor.HasValue)
                    {
                        result.BottomBorderColor = PaletteIndex(style.BottomColor.Value);
                    }
                    if (style.FillColor.HasValue)
                    {
                        if (style.Pattern <= 1)
                        {
                            result.FillForegroundColor = PaletteIndex(style.FillColor.Value);
                            result.FillPattern = FillPattern.SolidForeground;
                        }
                        else
                        {
                            result.FillBackgroundColor = PaletteIndex(style.FillColor.Value);
                            if (style.PatternColor.HasValue)
                            {
                                result.FillForegroundColor = PaletteIndex(style.PatternColor.Value);
                            }
                            result.FillPattern = (FillPattern)style.Pattern;
                        }
                    }
                }
                m_styles[style.Key] = result;
                return result;
            }

            private IFont Font(StyleData style)
            {
                IFont font;
                string key = style.FontKey;
                if (m_fonts.TryGetValue(key, out font))
                {
                    return font;
                }
                font = m_npoi.CreateFont();
                font.FontName = style.FontName;
                font.FontHeightInPoints = style.FontSize;
                font.IsBold = style.Bold;
                font.IsItalic = style.Italic;
                font.IsStrikeout = style.Strikeout;
                font.Underline = (FontUnderlineType)style.Underline;
                if (style.FontColor.HasValue)
                {
                    var xfont = font as XSSFFont;
                    if (xfont != null)
                    {
                        xfont.SetColor(XColor(style.FontColor.Value));
                    }
                    else
                    {
                        font.Color = PaletteIndex(style.FontColor.Value);
                    }
                }
                m_fonts[key] = font;
                return font;
            }

            private static XSSFColor XColor(int argb)
            {
                return new XSSFColor(new[] { (byte)((argb >> 16) & 0xFF), (byte)((argb >> 8) & 0xFF), (byte)(argb & 0xFF) });
            }

            private short PaletteIndex(int argb)
            {
                var palette = ((HSSFWorkbook)m_npoi).GetCustomPalette();
                var color = palette.FindSimilarColor((byte)((argb >> 16) & 0xFF), (byte)((argb >> 8) & 0xFF), (byte)(argb & 0xFF));
                return color != null ? color.Indexed : NPOI.HSSF.Util.HSSFColor.Black.Index;
            }
        }
    }
}
