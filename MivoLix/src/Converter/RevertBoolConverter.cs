using System;
using System.Globalization;
using System.Windows.Data;

namespace MivoLix.Converter
{
    /// <summary>
    /// Inverts a boolean both ways, e.g. to enable a control while a flag is off. A value that is
    /// not a boolean is passed through.
    /// </summary>
    public class RevertBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
