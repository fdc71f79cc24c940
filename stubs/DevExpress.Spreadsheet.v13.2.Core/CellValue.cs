// Stand-in for DevExpress 13.2, DevExpress.Spreadsheet.CellValue: the value of a cell (empty,
// number, text, boolean, date-time, error) with the implicit conversions that let code write
// range.Value = "text" or range.Value = 12.5.
using System;
using System.Globalization;
using SpreadsheetModel;

namespace DevExpress.Spreadsheet
{
    public class CellValue : IEquatable<CellValue>
    {
        public static readonly CellValue Empty = new CellValue(null, false);

        private readonly object m_value;
        private readonly bool m_isDate;

        internal CellValue(object value, bool isDate)
        {
            if (value is DateTime)
            {
                value = ((DateTime)value).ToOADate();
                isDate = true;
            }
            m_value = value;
            m_isDate = isDate && value is double;
        }

        /// <summary>The model value: null, string, double, bool or ErrorValue.</summary>
        internal object ModelValue
        {
            get { return m_value; }
        }

        internal bool ModelIsDate
        {
            get { return m_isDate; }
        }

        public CellValueType Type
        {
            get
            {
                if (m_value == null)
                {
                    return CellValueType.None;
                }
                if (m_value is string)
                {
                    return CellValueType.Text;
                }
                if (m_value is bool)
                {
                    return CellValueType.Boolean;
                }
                if (m_value is ErrorValue)
                {
                    return CellValueType.Error;
                }
                return m_isDate ? CellValueType.DateTime : CellValueType.Numeric;
            }
        }

        public bool IsEmpty
        {
            get { return m_value == null; }
        }

        public bool IsNumeric
        {
            get { return m_value is double; }
        }

        public bool IsText
        {
            get { return m_value is string; }
        }

        public bool IsBoolean
        {
            get { return m_value is bool; }
        }

        public bool IsError
        {
            get { return m_value is ErrorValue; }
        }

        public bool IsDateTime
        {
            get { return m_isDate; }
        }

        public double NumericValue
        {
            get { return m_value is double ? (double)m_value : 0d; }
        }

        public string TextValue
        {
            get { return m_value as string; }
        }

        public bool BooleanValue
        {
            get { return m_value is bool && (bool)m_value; }
        }

        public DateTime DateTimeValue
        {
            get
            {
                if (m_value is double)
                {
                    double d = (double)m_value;
                    if (d >= -657435.0 && d <= 2958465.99999999)
                    {
                        return DateTime.FromOADate(d);
                    }
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>The error's text (#N/A...) for an error value; null otherwise.</summary>
        public string ErrorValue
        {
            get
            {
                var error = m_value as SpreadsheetModel.ErrorValue;
                return error != null ? error.Text : null;
            }
        }

        public static CellValue FromObject(object value)
        {
            if (value == null || value is DBNull)
            {
                return Empty;
            }
            var cellValue = value as CellValue;
            if (cellValue != null)
            {
                return cellValue;
            }
            if (value is string)
            {
                return new CellValue(value, false);
            }
            if (value is bool)
            {
                return new CellValue(value, false);
            }
            if (value is DateTime)
            {
                return FromDateTime((DateTime)value, false);
            }
            if (value is TimeSpan)
            {
                return new CellValue(((TimeSpan)value).TotalDays, true);
            }
            if (value is char)
            {
                return new CellValue(value.ToString(), false);
            }
            if (value is double || value is float || value is decimal || value is int || value is long || value is short || value is byte
                || value is uint || value is ulong || value is ushort || value is sbyte)
            {
                return new CellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture), false);
            }
            if (value is Enum)
            {
                return new CellValue(value.ToString(), false);
            }
            return new CellValue(Convert.ToString(value, CultureInfo.CurrentCulture), false);
        }

        public static CellValue FromDateTime(DateTime value, bool use1904DateSystem)
        {
            double d = value.ToOADate();
            if (use1904DateSystem)
            {
                d -= 1462;
            }
            return new CellValue(d, true);
        }

        public static CellValue FromNumeric(double value)
        {
            return new CellValue(value, false);
        }

        public static implicit operator CellValue(string value)
        {
            return value == null ? Empty : new CellValue(value, false);
        }

        public static implicit operator CellValue(double value)
        {
            return new CellValue(value, false);
        }

        public static implicit operator CellValue(float value)
        {
            return new CellValue((double)value, false);
        }

        public static implicit operator CellValue(decimal value)
        {
            return new CellValue((double)value, false);
        }

        public static implicit operator CellValue(int value)
        {
            return new CellValue((double)value, false);
        }

        public static implicit operator CellValue(long value)
        {
            return new CellValue((double)value, false);
        }

        public static implicit operator CellValue(bool value)
        {
            return new CellValue(value, false);
        }

        public static implicit operator CellValue(DateTime value)
        {
            return FromDateTime(value, false);
        }

        public static implicit operator CellValue(char value)
        {
            return new CellValue(value.ToString(), false);
        }

        public static implicit operator CellValue(double? value)
        {
            return value.HasValue ? new CellValue(value.Value, false) : Empty;
        }

        public static implicit operator CellValue(decimal? value)
        {
            return value.HasValue ? new CellValue((double)value.Value, false) : Empty;
        }

        public static implicit operator CellValue(int? value)
        {
            return value.HasValue ? new CellValue((double)value.Value, false) : Empty;
        }

        public static implicit operator CellValue(long? value)
        {
            return value.HasValue ? new CellValue((double)value.Value, false) : Empty;
        }

        public static implicit operator CellValue(DateTime? value)
        {
            return value.HasValue ? FromDateTime(value.Value, false) : Empty;
        }

        public static implicit operator CellValue(bool? value)
        {
            return value.HasValue ? new CellValue(value.Value, false) : Empty;
        }

        /// <summary>Text as it is, a number in the current culture, TRUE/FALSE, the error text; empty for no value.</summary>
        public override string ToString()
        {
            return ToString(CultureInfo.CurrentCulture);
        }

        public string ToString(IFormatProvider provider)
        {
            if (m_value == null)
            {
                return string.Empty;
            }
            if (m_value is string)
            {
                return (string)m_value;
            }
            if (m_value is bool)
            {
                return (bool)m_value ? "TRUE" : "FALSE";
            }
            if (m_value is double)
            {
                if (m_isDate)
                {
                    return DateTimeValue.ToString(provider);
                }
                return ((double)m_value).ToString(provider);
            }
            return m_value.ToString();
        }

        public bool Equals(CellValue other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (m_value == null || other.m_value == null)
            {
                return m_value == null && other.m_value == null;
            }
            return m_value.Equals(other.m_value);
        }

        public override bool Equals(object obj)
        {
            var other = obj as CellValue;
            if (other != null)
            {
                return Equals(other);
            }
            if (obj == null)
            {
                return false;
            }
            return Equals(FromObject(obj));
        }

        public override int GetHashCode()
        {
            return m_value == null ? 0 : m_value.GetHashCode();
        }

        public static bool operator ==(CellValue a, CellValue b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(CellValue a, CellValue b)
        {
            return !(a == b);
        }
    }
}
