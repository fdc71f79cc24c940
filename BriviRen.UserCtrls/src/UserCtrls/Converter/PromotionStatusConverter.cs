/*
 * Turns an integer promotion status into display text for a WPF binding: 0 Open, 1 Publish, 2
 * Close, 3 Waiting for Approval, 4 Approved, 5 Rejected. Any other integer gives an empty string.
 * When the cast fails, the exception goes to the "Promotion" exception policy, and the empty
 * string is returned unless that policy throws. ConvertBack returns null, so the conversion is
 * one-way.
 */
using System;
using System.Windows.Data;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.UserCtrls.Converter
{
    public class PromotionStatusConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String statusStr = string.Empty;
            try
            {
                // The unboxing cast needs a boxed Int32. A boxed long or a string throws
                // InvalidCastException here, and null throws NullReferenceException, so both end
                // in the catch block.
                switch ((Int32)value)
                {
                    case 0:
                        statusStr = "Open";
                        break;
                    case 1:
                        statusStr = "Publish";
                        break;
                    case 2:
                        statusStr = "Close";
                        break;
                    case 4:
                        statusStr = "Approved";
                        break;
                    case 5:
                        statusStr = "Rejected";
                        break;
                    case 3:
                        statusStr = "Waiting for Approval";
                        break;
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "Promotion");
            }
            return statusStr;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
