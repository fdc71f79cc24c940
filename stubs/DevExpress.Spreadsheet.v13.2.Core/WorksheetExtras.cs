// Stand-in for DevExpress 13.2, namespace DevExpress.Spreadsheet: conditional formats
// (ConditionalFormattingCollection, FormulaExpressionConditionalFormatting), pictures
// (ShapeCollection.AddPicture) and RangeExtensions (AutoFitColumns, AutoFitRows). They are kept
// in the in-memory model and written to the file by NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SpreadsheetModel;

namespace DevExpress.Spreadsheet
{
    public static class RangeExtensions
    {
        /// <summary>Fits each column of the range to the longest text its cells show.</summary>
        public static void AutoFitColumns(this Range range)
        {
            range.AutoFitColumns();
        }

        /// <summary>Fits each row of the range to its tallest font and wrapped lines.</summary>
        public static void AutoFitRows(this Range range)
        {
            range.AutoFitRows();
        }
    }

    public class ConditionalFormattingCollection : IEnumerable<FormulaExpressionConditionalFormatting>
    {
        private readonly Worksheet m_worksheet;

        internal ConditionalFormattingCollection(Worksheet worksheet)
        {
            m_worksheet = worksheet;
        }

        public int Count
        {
            get { return m_worksheet.Data.ConditionalFormats.Count; }
        }

        /// <summary>
        /// A rule that formats the range's cells when the formula, written for its top-left cell, is
        /// true; the format is set through the rule's Formatting.
        /// </summary>
        public FormulaExpressionConditionalFormatting AddFormulaExpressionConditionalFormatting(Range range, string expression)
        {
            var rule = new ConditionalFormatData { Area = range.Area, Formula = FormulaText.Normalize(expression) };
            m_worksheet.Data.ConditionalFormats.Add(rule);
            m_worksheet.Data.Touch();
            return new FormulaExpressionConditionalFormatting(m_worksheet, rule);
        }

        public void Remove(FormulaExpressionConditionalFormatting formatting)
        {
            if (formatting != null)
            {
                m_worksheet.Data.ConditionalFormats.Remove(formatting.Data);
            }
        }

        public void Clear()
        {
            m_worksheet.Data.ConditionalFormats.Clear();
        }

        public IEnumerator<FormulaExpressionConditionalFormatting> GetEnumerator()
        {
            foreach (var rule in m_worksheet.Data.ConditionalFormats.ToList())
            {
                yield return new FormulaExpressionConditionalFormatting(m_worksheet, rule);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class FormulaExpressionConditionalFormatting
    {
        private readonly Worksheet m_worksheet;
        private readonly ConditionalFormatData m_data;

        internal FormulaExpressionConditionalFormatting(Worksheet worksheet, ConditionalFormatData data)
        {
            m_worksheet = worksheet;
            m_data = data;
        }

        internal ConditionalFormatData Data
        {
            get { return m_data; }
        }

        public string Expression
        {
            get { return m_data.Formula; }
        }

        public Range Range
        {
            get { return m_worksheet.RangeOf(m_data.Area); }
        }

        /// <summary>The format that the rule gives (font colour, bold, italic, fill colour are written to the file).</summary>
        public Formatting Formatting
        {
            get { return new RuleFormatting(m_worksheet.Data, m_data); }
        }

        /// <summary>The rule's format: changes go to the rule, not to the cells.</summary>
        private sealed class RuleFormatting : Formatting
        {
            private readonly ConditionalFormatData m_rule;

            public RuleFormatting(SheetData sheet, ConditionalFormatData rule)
                : base(sheet, rule.Area)
            {
                m_rule = rule;
            }

            internal override StyleData TopLeftStyle
            {
                get { return m_rule.Style; }
            }

            internal override void ApplyFormat(Action<StyleData> change)
            {
                var before = m_rule.Style;
                var style = before.Clone();
                change(style);
                m_rule.SetsFontColor |= style.FontColor != before.FontColor;
                m_rule.SetsFill |= style.FillColor != before.FillColor;
                m_rule.SetsBold |= style.Bold != before.Bold;
                m_rule.SetsItalic |= style.Italic != before.Italic;
                m_rule.Style = style;
            }

            internal override void ApplyFormatByPosition(Func<int, int, Action<StyleData>> changeFor)
            {
                var area = m_rule.Area;
                foreach (var corner in new[] { Tuple.Create(area.Top, area.Left), Tuple.Create(area.Bottom, area.Right) })
                {
                    var change = changeFor(corner.Item1, corner.Item2);
                    if (change != null)
                    {
                        ApplyFormat(change);
                    }
                }
            }
        }
    }

    public class ShapeCollection
    {
        private readonly Worksheet m_worksheet;

        internal ShapeCollection(Worksheet worksheet)
        {
            m_worksheet = worksheet;
        }

        public int Count
        {
            get { return m_worksheet.Data.Pictures.Count; }
        }

        /// <summary>Places an image with its top-left corner at the cell, at its own size.</summary>
        public Picture AddPicture(Image image, Cell topLeftCell)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            using (var stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                var data = new PictureData
                {
                    Data = stream.ToArray(),
                    Format = "png",
                    Row = topLeftCell.RowIndex,
                    Column = topLeftCell.ColumnIndex,
                    WidthPixels = image.Width,
                    HeightPixels = image.Height
                };
                m_worksheet.Data.Pictures.Add(data);
                m_worksheet.Data.Touch();
                return new Picture(data);
            }
        }

        /// <summary>Places an image file (PNG, JPEG, GIF, BMP) with its top-left corner at the cell.</summary>
        public Picture AddPicture(string fileName, Cell topLeftCell)
        {
            var bytes = File.ReadAllBytes(fileName);
            int width, height;
            string format = PictureInfo.Read(bytes, out width, out height);
            var data = new PictureData
            {
                Data = bytes,
                Format = format,
                Row = topLeftCell.RowIndex,
                Column = topLeftCell.ColumnIndex,
                WidthPixels = width,
                HeightPixels = height
            };
            m_worksheet.Data.Pictures.Add(data);
            m_worksheet.Data.Touch();
            return new Picture(data);
        }
    }

    public class Picture
    {
        private readonly PictureData m_data;

        internal Picture(PictureData data)
        {
            m_data = data;
        }

        public int Width
        {
            get { return m_data.WidthPixels; }
        }

        public int Height
        {
            get { return m_data.HeightPixels; }
        }
    }
}
