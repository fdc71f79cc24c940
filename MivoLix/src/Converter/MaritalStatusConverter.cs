using System;
using System.Globalization;
using System.Windows.Data;

namespace MivoLix.Converter
{
    /// <summary>
    /// Shows a marital status code as text: 0 is Single and 1 is Married. Any other value shows
    /// as empty text.
    /// </summary>
    public class MaritalStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            switch (System.Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "0":
                    return "Single";
                case "1":
                    return "Married";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// One-way converter: values are never converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
