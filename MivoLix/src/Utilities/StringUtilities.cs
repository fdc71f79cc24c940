/*
 * Cuts numeric text at its first ".0", for example turning "1500.00" into "1500".
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;

namespace MivoLix.Utilities
{
    public class StringUtilities
    {
        public static string RemoveDecimal(string str)
        {
            string kResultRemove = str;
            try
            {
                int indexNeedRemove = -1;
                // Only an index above 0 truncates, so ".05" stays as it is. A null argument
                // throws, is logged, and null is returned.
                indexNeedRemove = str.IndexOf(".0");
                if (indexNeedRemove > 0)
                {
                    kResultRemove = str.Substring(0, indexNeedRemove);
                }
            }
            catch (Exception ex)
            {
                Logger.Write("An Exception StringUtilities:RemoveDecimal " + ex.Message + "\n" + ex.StackTrace);
            }
            return kResultRemove;
        }
    }
}
