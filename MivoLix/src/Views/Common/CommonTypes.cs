/*
 * Shared view types: enums with fixed numeric values, Excel number-format strings, a column
 * descriptor pairing a name with such a format, and delegates for row counts, error colours and
 * item lists.
 */
using System.Collections;

namespace MivoLix.Views.Common
{
    public enum EnumCustomerType
    {
        LOCAL = 0,
        ONE_TIME = 1,
    }

    public enum EnumPOStatus
    {
        Open = 0,
        WaitingForApproval = 1,
        Approved = 2,
        Rejected = 3,
        Complete = 4,
        Cancelled = 5,
        Dispatched = 6,
    }

    public enum EnumStaff
    {
        admin = 0,
    }

    public enum EnumTransactionType
    {
        Sales = 0,
        Redeem = 1,
    }

    /// <summary>
    /// The values are Excel format codes: "@" treats the cell as text, "0" always prints a digit,
    /// "#" prints only significant digits, and "," groups thousands. For example, Cost shows 1234.5
    /// as 1,234.50.
    /// </summary>
    public static class ExcelNumberFormat
    {
        public const string Text = "@";
        public const string ddmmyyyy = "ddmmyyyy";
        public const string DateTime = "dd/mm/yyyy h:mm AM/PM";
        public const string Date = "dd/mm/yyyy";
        public const string Percent = "0%";
        public const string ThousandSeparator = "#,##0";
        public const string Currency = "#,##0.#0";
        public const string Integer = "0";
        public const string Decimal = "0.0##";
        public const string Cost = "#,##0.00";
    }

    public delegate void NotifyRowsFilledDelegate(int Count);

    /// <summary>
    /// Its ExcelNumberFormat field holds one of the strings above, although it shares its name with
    /// that class.
    /// </summary>
    public struct Property
    {
        public string Name;
        public string ExcelNumberFormat;
    }

    /// <summary>
    /// Receives the item in error and returns its colour as a string.
    /// </summary>
    public delegate string getItemErrorColorDelegate(object errorItem);

    public delegate IList getItemsListDelegate();
}
