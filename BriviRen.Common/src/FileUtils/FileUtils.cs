/*
 * Static helpers that move file contents between disk and byte arrays, writing recreated files
 * into a temp folder under the current working directory; each failure is written to the log under
 * the "General" category instead of being thrown.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.IO;

namespace BriviRen.Common.FileUtils
{
    public class FileUtils
    {

        public static byte[] GetByteOfFile(string path)
        {
            try
            {
                // The buffer is sized from the stream length so the whole file is read in one
                // call; on any error the method logs and returns null.
                FileStream fs = File.OpenRead(path);
                byte[] filebytes = new byte[fs.Length];
                fs.Read(filebytes, 0, filebytes.Length);
                fs.Close();
                return filebytes;

            }
            catch (Exception ex)
            {
                //Save Log:position
                Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.StackTrace : string.Empty) + "\n", "General");
            }
            return null;
        }

        public static string GetFileFrombyte(byte[] buffers, string fileName)
        {
            // A null buffer writes nothing and yields an empty string.
            if (buffers == null)
            {
                return string.Empty;
            }

            FileStream oFileStream = null;

            string fileNameInCurrent = GeneratePath(fileName);
            try
            {
                // File.Create replaces any existing file at that path; if creating or writing
                // fails, the exception is logged and the path is still returned.
                oFileStream = File.Create(fileNameInCurrent, buffers.Length);
                oFileStream.Write(buffers, 0, buffers.Length);
            }
            catch (Exception ex)
            {
                //Save Log:position
                Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.StackTrace : string.Empty) + "\n", "General");
            }
            finally
            {
                if (oFileStream != null)
                {
                    oFileStream.Close();
                }
            }
            return fileNameInCurrent;
        }

        public static string GeneratePath(string fileName)
        {
            // Get file current
            string dirstr = Directory.GetCurrentDirectory() + @"/temp";
            // The folder is created on first use; for "a.xls" the result is the current directory
            // followed by "/temp/a.xls".
            DirectoryInfo di = new DirectoryInfo(dirstr);
            if (!di.Exists)
            {
                di.Create();
            }
            return dirstr + @"/" + fileName;
        }
    }
}
