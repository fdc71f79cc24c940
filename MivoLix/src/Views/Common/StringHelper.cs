/*
 * Stateless text helpers: quote stripping, case-insensitive containment, comma joining, parsing
 * dates in the vi-VN culture, and removing accent marks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace MivoLix.Views.Common
{
    public static class StringHelper
    {
        /// <summary>
        /// Each double quote becomes a space before trimming, so quotes at the ends vanish and
        /// inner ones turn into spaces: "ab"c" gives ab c. Null or empty input comes back
        /// unchanged.
        /// </summary>
        public static string Trim(string strInput)
        {
            String strInputTrim = strInput;
            if (!String.IsNullOrEmpty(strInput))
            {
                strInputTrim = strInput.Replace('"', ' ').Trim();
            }
            return strInputTrim;

        }

        /// <summary>
        /// Whether the field holds the typed text, ignoring case and the text's outer spaces; an
        /// empty text matches every field, a missing field none. The list filters use it.
        /// </summary>
        public static bool ContainsText(string p_strField, string p_strText)
        {
            if (string.IsNullOrWhiteSpace(p_strText))
            {
                return true;
            }
            return p_strField != null && p_strField.IndexOf(p_strText.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// A comma is appended after every item and the last one is removed. {"a","b"} gives "a,b",
        /// while null or empty input gives "". A null item adds nothing but its comma.
        /// </summary>
        public static String ArrayToString(string[] arrInput)
        {
            StringBuilder stb = new StringBuilder("");
            if (arrInput != null && arrInput.Length > 0)
            {
                foreach (string item in arrInput)
                {
                    stb.Append(item).Append(",");
                }

                stb.Remove(stb.Length - 1, 1);
            }

            return stb.ToString();


        }

        /// <summary>
        /// A third slash-separated part of "____" is read as year 1900, so "01/01/____" becomes
        /// "01/01/1900". Parsing uses the vi-VN culture. DateTime.MinValue is returned for null,
        /// empty or unparsable input, since a failed TryParse leaves the default value.
        /// </summary>
        public static DateTime ParseDateTime(string strDateTime)
        {
            DateTime dateTimeResult = DateTime.MinValue;
            if (!String.IsNullOrEmpty(strDateTime))
            {
                //in case strDateTime is 01/01/____
                string[] parts = strDateTime.Split(new Char[] { '/' });
                if (parts.Length > 2 && parts[2].Equals("____"))
                {
                    strDateTime = strDateTime.Replace("____", "1900");
                }


                DateTime.TryParse(strDateTime, new System.Globalization.CultureInfo("vi-VN"), DateTimeStyles.None, out dateTimeResult);
            }

            return dateTimeResult;
        }

        /// <summary>
        /// Extension method. FormD decomposition splits an accented letter into its base letter and
        /// combining marks, and the marks are then dropped, so "é" becomes "e".
        /// </summary>
        public static string RemoveDiacritics(this string s)
        {
            string normalizedString = s.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }

            return stringBuilder.ToString();
        }
    }
}
