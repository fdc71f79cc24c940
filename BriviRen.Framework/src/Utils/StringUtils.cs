/*
 * Two string helpers: an emptiness test that also treats the exact text "-1" as empty, and accent
 * removal by Unicode decomposition.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BriviRen.Framework.Utils
{
    public class StringUtils
    {
        public static bool isStringEmpty(String str)
        {
            // The "-1" test uses the untrimmed string, so " -1" is not empty.
            return (str == null || str.Trim().Length ==0 || str.Equals("-1"));
        }

        public static String RemoveDiacritics(String accentName)
        {
            // FormD splits letters such as "é" into a base letter plus combining marks, which the
            // loop drops, giving "e". "đ" has no decomposition and stays, and a null input throws.
            string normalizedString = accentName.Normalize(NormalizationForm.FormD);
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
