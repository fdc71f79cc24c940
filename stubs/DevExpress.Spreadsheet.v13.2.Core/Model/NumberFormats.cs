// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: number formats. The display text of a value under an Excel
// number format is made by NPOI's DataFormatter, as the served package formats it.
using System;
using System.Collections.Generic;
using System.Globalization;
using NPOI.SS.UserModel;

namespace SpreadsheetModel
{
    internal static class NumberFormats
    {
        private static readonly Dictionary<string, bool> s_dateFormats = new Dictionary<string, bool>();
        private static readonly object s_lock = new object();

        /// <summary>True when the format shows a date or a time (d, m with d or y, y, h, s, AM/PM).</summary>
        public static bool IsDateFormat(string format)
        {
            if (string.IsNullOrEmpty(format) || string.Equals(format, "General", StringComparison.OrdinalIgnoreCase) || format == "@")
            {
                return false;
            }
            lock (s_lock)
            {
                bool result;
                if (!s_dateFormats.TryGetValue(format, out result))
                {
                    try
                    {
                        result = DateUtil.IsADateFormat(-1, format);
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                    s_dateFormats[format] = result;
                }
                return result;
            }
        }

        /// <summary>The text a cell shows for a value under a number format, in the culture given.</summary>
        public static string Format(object value, string format, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var text = value as string;
            if (text != null)
            {
                return FormatText(text, format);
            }
            if (value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            var error = value as ErrorValue;
            if (error != null)
            {
                return error.Text;
            }
            if (value is DateTime)
            {
                value = ((DateTime)value).ToOADate();
            }
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(format) || string.Equals(format, "General", StringComparison.OrdinalIgnoreCase))
            {
                return FormatGeneral(number, culture);
            }
            if (format == "@")
            {
                return FormatGeneral(number, culture);
            }
            try
            {
                return Formatter(culture ?? CultureInfo.CurrentCulture).FormatRawCellContents(number, -1, format);
            }
            catch (Exception)
            {
                return FormatGeneral(number, culture);
            }
        }

        [ThreadStatic]
        private static Dictionary<CultureInfo, DataFormatter> s_formatters;

        private static DataFormatter Formatter(CultureInfo culture)
        {
            if (s_formatters == null)
            {
                s_formatters = new Dictionary<CultureInfo, DataFormatter>();
            }
            DataFormatter formatter;
            if (!s_formatters.TryGetValue(culture, out formatter))
            {
                formatter = new DataFormatter(culture);
                s_formatters[culture] = formatter;
            }
            return formatter;
        }

        private static string FormatText(string text, string format)
        {
            if (string.IsNullOrEmpty(format) || format.IndexOf('@') < 0)
            {
                return text;
            }
            string[] sections = format.Split(';');
            string section = sections.Length >= 4 ? sections[3] : sections[sections.Length - 1];
            if (section.IndexOf('@') < 0)
            {
                return text;
            }
            return section.Replace("\"", string.Empty).Replace("@", text);
        }

        /// <summary>
        /// The General format: whole numbers in full up to 15 digits (codes such as EAN/UPC stay
        /// readable), others with up to 10 significant digits, very large or small ones in E notation.
        /// </summary>
        public static string FormatGeneral(double number, CultureInfo culture)
        {
            culture = culture ?? CultureInfo.CurrentCulture;
            double abs = Math.Abs(number);
            if (number == Math.Floor(number) && abs < 1e15)
            {
                return number.ToString("0", culture);
            }
            if (abs >= 1e15 || (abs < 1e-9 && abs > 0))
            {
                return number.ToString("0.#####E+00", culture);
            }
            return number.ToString("G10", culture);
        }

        /// <summary>The default format that a date value takes in a cell whose format is General.</summary>
        public static string DefaultDateFormat(DateTime value)
        {
            return value.TimeOfDay == TimeSpan.Zero ? "m/d/yyyy" : "m/d/yyyy h:mm";
        }
    }

    /// <summary>A cell error value such as #N/A or #REF!.</summary>
    internal sealed class ErrorValue
    {
        public static readonly ErrorValue Null = new ErrorValue("#NULL!", 0x00);
        public static readonly ErrorValue DivisionByZero = new ErrorValue("#DIV/0!", 0x07);
        public static readonly ErrorValue Value = new ErrorValue("#VALUE!", 0x0F);
        public static readonly ErrorValue Reference = new ErrorValue("#REF!", 0x17);
        public static readonly ErrorValue Name = new ErrorValue("#NAME?", 0x1D);
        public static readonly ErrorValue Number = new ErrorValue("#NUM!", 0x24);
        public static readonly ErrorValue NotAvailable = new ErrorValue("#N/A", 0x2A);

        private ErrorValue(string text, int code)
        {
            Text = text;
            Code = code;
        }

        public string Text { get; private set; }

        /// <summary>The error code of the file format.</summary>
        public int Code { get; private set; }

        public static ErrorValue FromCode(int code)
        {
            foreach (var e in new[] { Null, DivisionByZero, Value, Reference, Name, Number, NotAvailable })
            {
                if (e.Code == code)
                {
                    return e;
                }
            }
            return NotAvailable;
        }

        public static ErrorValue FromText(string text)
        {
            foreach (var e in new[] { Null, DivisionByZero, Value, Reference, Name, Number, NotAvailable })
            {
                if (string.Equals(e.Text, text, StringComparison.OrdinalIgnoreCase))
                {
                    return e;
                }
            }
            return null;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
