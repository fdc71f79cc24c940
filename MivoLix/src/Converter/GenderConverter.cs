using System;
using System.Globalization;
using System.Windows.Data;

namespace MivoLix.Converter
{
    /// <summary>
    /// Shows a sex code as text: 0 is Male and 1 is Female, the coding the customer screens
    /// search and export with. Any other value shows as empty text.
    /// </summary>
    public class GenderConverter : IValueConverter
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
                    return "Male";
                case "1":
                    return "Female";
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
