/*
 * Converts settings between the file's string form and typed values, storing booleans as "1" and
 * "0"; parse failures fall back to zero or false instead of throwing.
 */
using System;

namespace BriviRen.Framework
{
    public static class ConfigUtils
    {
        public const string CONFIG_VALUE_TRUE = "1";
        public const string CONFIG_VALUE_FALSE = "0";

        /// <summary>
        /// Only the exact string "1" is true; "true", " 1", null and empty all give false.
        /// </summary>
        public static bool ConvertToBoolean(string value)
        {
            bool bRet = false;
            if ((!string.IsNullOrEmpty(value)) && (value.Equals(CONFIG_VALUE_TRUE)))
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// A null argument is neither bool nor decimal, so it reaches value.ToString() and throws.
        /// </summary>
        public static string ConvertToString(object value)
        {
            if (value is bool)
            {
                if (!Convert.ToBoolean(value))
                {
                    return CONFIG_VALUE_FALSE;
                }
                else
                {
                    return CONFIG_VALUE_TRUE;
                }
            }
            else if (value is decimal)
            {
                return value.ToString();
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// TryParse uses the current culture and leaves 0 on failure, so "abc" and an empty string
        /// both return 0.
        /// </summary>
        public static decimal ConvertToDecimal(string value)
        {
            decimal dRet = 0;
            decimal.TryParse(value, out dRet);

            return dRet;
        }

        /// <summary>
        /// Negative numbers, values above uint.MaxValue and non-numbers all return 0.
        /// </summary>
        public static uint ConvertToUnit(string value)
        {
            uint uRet = 0;
            uint.TryParse(value, out uRet);
            return uRet;
        }
    }
}
