using System;
using System.Globalization;
using System.Windows.Data;

namespace MivoLix.Converter
{
    /// <summary>
    /// Shows a record's active flag as text: true or 1 is Active, false or 0 is Inactive. Any
    /// other value shows as empty text.
    /// </summary>
    public class StatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            switch (System.Convert.ToString(value, CultureInfo.InvariantCulture))
            {
                case "1":
                case "True":
                    return "Active";
                case "0":
                case "False":
                    return "Inactive";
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
