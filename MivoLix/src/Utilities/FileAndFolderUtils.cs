using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Utilities
{
    /// <summary>
    /// Temporary folders, folder copies and password-protected zip files for the files that a
    /// terminal sends to the server.
    /// </summary>
    public static class FileAndFolderUtils
    {
        /// <summary>
        /// Creates a new, empty folder under the user's temporary folder and returns its path, or
        /// null when it cannot be created.
        /// </summary>
        public static string CreateTempFolder()
        {
            try
            {
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(path);
                return path;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Can not create a temporary folder: {0}", ex.Message), "General");
                return null;
            }
        }

        /// <summary>
        /// Copies the files of sourceDirName into destDirName, which is created when missing, and
        /// with copySubDirs the subfolders too. A missing source folder copies nothing.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var source = new DirectoryInfo(sourceDirName);
            if (!source.Exists)
            {
                Logger.Write(string.Format("Folder {0} to copy does not exist", sourceDirName), "General");
                return;
            }
            Directory.CreateDirectory(destDirName);
            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(destDirName, file.Name), true);
            }
            if (copySubDirs)
            {
                foreach (DirectoryInfo subDir in source.GetDirectories())
                {
                    DirectoryCopy(subDir.FullName, Path.Combine(destDirName, subDir.Name), true);
                }
            }
        }

        /// <summary>
        /// Zips every file under sourceFolder, subfolders included, into zipPath, encrypted with
        /// password when one is given. The folder of zipPath is created when missing.
        /// </summary>
        public static void CreateZipFile(string zipPath, string password, string sourceFolder)
        {
            string zipFolder = Path.GetDirectoryName(Path.GetFullPath(zipPath));
            Directory.CreateDirectory(zipFolder);
            var zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
            {
                zip.Password = password;
            }
            zip.CreateZip(zipPath, sourceFolder, true, null);
        }
    }
}
