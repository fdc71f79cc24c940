/*
 * Checks the FileAndFolderUtils steps used to gather logs. CreateTempFolder gives a new, empty
 * folder. DirectoryCopy copies a folder with or without its subfolders. CreateZipFile packs a
 * folder into a zip protected by a password. Each test builds its source files under its own
 * m_root, which Dispose deletes with everything inside it.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using MivoLix.Utilities;
using Xunit;

namespace BriviRen.Shell.Tests
{
    /// <summary>
    /// The "Force Get Logfile And Database" command collects the logs into a temporary folder and
    /// sends them as a zip file protected by a password.
    /// </summary>
    public class FileAndFolderUtilsTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "shell-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_root))
            {
                Directory.Delete(m_root, true);
            }
        }

        [Fact]
        public void LogsAreCollectedAndZippedWithThePassword()
        {
            string logs = Path.Combine(m_root, "logs");
            Directory.CreateDirectory(Path.Combine(logs, "sync"));
            File.WriteAllText(Path.Combine(logs, "General.log"), "started");
            File.WriteAllText(Path.Combine(logs, "sync", "Synchronizer.log"), "synchronized");

            string temp = FileAndFolderUtils.CreateTempFolder();
            try
            {
                Assert.True(Directory.Exists(temp));
                // The folder must exist and be empty, or anything already in it would be zipped
                // along with the logs.
                Assert.Empty(Directory.GetFileSystemEntries(temp));

                // Passing true copies subfolders too, so sync/Synchronizer.log ends up under
                // temp/sync.
                FileAndFolderUtils.DirectoryCopy(logs, temp, true);
                // The zip goes into a folder that does not exist yet, beside the collected files.
                string zipPath = Path.Combine(temp + "_zip", "S001_T01_DatabaseAndLog.zip");
                FileAndFolderUtils.CreateZipFile(zipPath, "secret", temp);

                using (var zip = new ZipFile(zipPath))
                {
                    // Entry names are relative to the zipped folder and use forward slashes.
                    ZipEntry entry = zip.GetEntry("sync/Synchronizer.log");
                    Assert.NotNull(entry);
                    Assert.True(entry.IsCrypted);
                    // In SharpZipLib, reading an encrypted entry before Password is set throws
                    // ZipException.
                    Assert.Throws<ZipException>(() => new StreamReader(zip.GetInputStream(entry)).ReadToEnd());
                    zip.Password = "secret";
                    Assert.Equal("synchronized", new StreamReader(zip.GetInputStream(entry)).ReadToEnd());
                    Assert.Equal("started", new StreamReader(zip.GetInputStream(zip.GetEntry("General.log"))).ReadToEnd());
                }
                // The zip's folder sits beside temp, not inside it, so deleting temp in finally
                // would not remove it.
                Directory.Delete(temp + "_zip", true);
            }
            finally
            {
                // Dispose only removes m_root, so the temp folder is deleted here, even when an
                // assertion fails.
                Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void WithoutSubfoldersOnlyTheTopFilesAreCopied()
        {
            string source = Path.Combine(m_root, "source");
            Directory.CreateDirectory(Path.Combine(source, "old"));
            File.WriteAllText(Path.Combine(source, "today.log"), "a");
            File.WriteAllText(Path.Combine(source, "old", "yesterday.log"), "b");
            string target = Path.Combine(m_root, "target");

            // Passing false copies only the files directly in source; target is not created
            // beforehand, yet it ends up holding today.log.
            FileAndFolderUtils.DirectoryCopy(source, target, false);

            Assert.True(File.Exists(Path.Combine(target, "today.log")));
            Assert.False(Directory.Exists(Path.Combine(target, "old")));
        }
    }
}
