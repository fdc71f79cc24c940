/*
 * Turns an integer voucher status into display text for a WPF binding: 0 Issued, 1 Open, 2 Redeem,
 * 3 Waiting for Approval, 4 Approved, 5 Rejected. Any other integer gives an empty string. When
 * the cast fails, the exception goes to the exception policy named "Promotion", and the empty
 * string is returned unless that policy throws. ConvertBack returns null, so the conversion is
 * one-way.
 */
using System;
using System.Windows.Data;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.UserCtrls.Converter
{
    public class VoucherStatusConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String statusStr = string.Empty;
            try
            {
                // A null value or a boxed non-Int32 value makes this cast throw, which falls to
                // the catch below and leaves statusStr empty.
                switch ((Int32)value)
                {
                    case 0:
                        statusStr = "Issued";
                        break;
                    case 1:
                        statusStr = "Open";
                        break;
                    case 2:
                        statusStr = "Redeem";
                        break;
                    case 3:
                        statusStr = "Waiting for Approval";
                        break;
                    case 4:
                        statusStr = "Approved";
                        break;
                    case 5:
                        statusStr = "Rejected";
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
