/*
 * Two stateless helpers for staff screens: a check that every character in an array is numeric,
 * and a whole-file read into a byte array.
 */
using System;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MivoLix.Views.Staff.Infrastructure
{
    internal class StaffUtils
    {
        /// <summary>
        /// Returns true for an empty array. char.IsNumber also accepts non-ASCII numerals such as
        /// '½', not just '0' to '9'.
        /// </summary>
        public static bool CheckCharArray(char[] carray)
        {
            foreach (char c in carray)
            {
                if (!char.IsNumber(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the file's full length into one buffer. Any exception, including OverflowException
        /// from Convert.ToInt32 on a file larger than int.MaxValue bytes, goes to the "UI Policy"
        /// handler, and the method then returns null, which callers must handle.
        /// </summary>
        public static byte[] ImageToBinary(string pImagePath)
        {
            try
            {
                FileStream fs = new FileStream(pImagePath, FileMode.Open, FileAccess.Read);
                byte[] datas = new byte[fs.Length];
                fs.Read(datas, 0, Convert.ToInt32(fs.Length));
                fs.Close();
                return datas;
            }
            catch (System.Exception ex)
            { ExceptionPolicy.HandleException(ex, "UI Policy"); }
            return null;
        }
    }
}
