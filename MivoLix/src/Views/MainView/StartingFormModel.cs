/*
 * Startup screen that, on a counter terminal, runs either a database cleanup or the SQL upgrade
 * scripts on a worker thread, while a one-second timer advances a looping progress value. The
 * static UpgradingDB flag links the two: the constructor raises it, the worker clears it in a
 * finally block, and the timer reschedules itself until it finds the flag down, then closes the
 * screen. upgradeDB runs each pending script from the upgrade_db folder through runSqlFile and
 * moves every script file into backup_db, whether it ran or not. On other client types nothing
 * starts and the screen does not close itself.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Caliburn.Micro;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Timers;
using Timer = System.Timers.Timer;

namespace MivoLix.Views.MainView
{
    internal class StartingFormModel : Screen
    {
        private double _completedPercent;
        /// <summary>
        /// Static, so it is shared by every instance and by the static worker methods that clear
        /// it.
        /// </summary>
        private static bool _upgradingDB;

        public double CompletedPercent
        {
            get { return _completedPercent; }
            set
            {
                _completedPercent = value;
                NotifyOfPropertyChange(() => CompletedPercent);
            }
        }

        public static bool UpgradingDB
        {
            get { return _upgradingDB; }
            set { _upgradingDB = value; }
        }

        /// <summary>
        /// cleanDB chooses the job: true runs cleanupDB and false runs upgradeDB, so a counter
        /// screen starts exactly one worker thread.
        /// </summary>
        public StartingFormModel(bool cleanDB)
        {
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                // The flag is raised before the timer and the thread start, so the first tick, a
                // second later, cannot find it down before the worker has begun.
                UpgradingDB = true;
                StartTimerCloseMe();

                if (cleanDB)
                {
                    var cleanDBThread = new Thread(cleanupDB);
                    cleanDBThread.Start();
                }
                else
                {
                    var upgradeDbThread = new Thread(upgradeDB);
                    upgradeDbThread.Start();
                }
            }
        }

        Timer m_TimerCheckFailedRequestQueue;
        private void StartTimerCloseMe()
        {
            // A one-shot 1000 ms timer: AutoReset is false and CloseMe restarts it, so ticks never
            // overlap and arrive about once a second while the flag stays up.
            m_TimerCheckFailedRequestQueue = new Timer(1000);
            m_TimerCheckFailedRequestQueue.AutoReset = false;
            m_TimerCheckFailedRequestQueue.Elapsed += CloseMe;
            m_TimerCheckFailedRequestQueue.Start();
        }

        object locker_checkFailedQueue = new object();
        private void CloseMe(object sender, ElapsedEventArgs e)
        {
            // A looping indicator rather than real progress: it rises by 1 per tick and wraps, so
            // 99 becomes 100 and is reset to 0, and a full loop takes about 100 seconds.
            CompletedPercent = CompletedPercent + 1;
            if (CompletedPercent >= 100)
            {
                CompletedPercent = 0;
            }
            if (!UpgradingDB)
            {
                // Once the worker has cleared the flag, the timer is not restarted and the screen
                // closes.
                TryClose(true);
            }
            else
            {
                m_TimerCheckFailedRequestQueue.Start();
            }
            
        }

        public static void upgradeDB()
        {
            IMasterLocalService masterService = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>();

            try
            {
                List<string> pendingScriptFileList = new List<string>();
                List<string> unrunScriptFileList = new List<string>();
                string fullFileName;
                string fileNameWithoutExt;
                // Both folders are relative to the process's current directory, and backup_db is
                // created up front.
                string upgradeDbPath = Directory.GetCurrentDirectory() + "/upgrade_db";
                string backupDbPath = Directory.GetCurrentDirectory() + "/backup_db";
                if (!Directory.Exists(backupDbPath))
                {
                    Directory.CreateDirectory(backupDbPath);
                }

                if (Directory.Exists(upgradeDbPath))
                {
                    string[] allFileSqlList = Directory.GetFiles(upgradeDbPath, "*.sql");

                    // A missing or empty db_version is treated as "1".
                    string currentDbVersion = masterService.getConfigByKey("db_version");
                    if (String.IsNullOrEmpty(currentDbVersion))
                    {
                        currentDbVersion = "1";
                    }


                    foreach (string file in allFileSqlList)
                    {
                        fileNameWithoutExt = Path.GetFileNameWithoutExtension(file);
                        // Names are compared as strings with String.Compare: with db_version "5",
                        // the file 6.sql is pending, while 4.sql and 5.sql go to the unrun list.
                        if (String.Compare(fileNameWithoutExt, currentDbVersion) > 0)
                        {
                            pendingScriptFileList.Add(fileNameWithoutExt);
                        }
                        else
                        {
                            unrunScriptFileList.Add(fileNameWithoutExt);
                        }
                    }

                    // Pending scripts run in string-sorted order; statement errors are logged
                    // inside runSqlFile and do not stop later scripts.
                    pendingScriptFileList.Sort();
                    foreach (string scriptFile in pendingScriptFileList)
                    {
                        fullFileName = string.Format("{0}/{1}.sql", upgradeDbPath, scriptFile);
                        runSqlFile(masterService, fullFileName);
                        fileNameWithoutExt = string.Format("{0}/{1}.sql", backupDbPath, scriptFile);
                        // File.Move fails when the target exists, so an older copy with the same
                        // name in backup_db is deleted first.
                        if (File.Exists(fileNameWithoutExt))
                        {
                            File.Delete(fileNameWithoutExt);
                        }
                        File.Move(fullFileName, fileNameWithoutExt);

                    }

                    // Scripts at or below the current version are not run; each is logged as an
                    // error and moved to backup_db the same way, so a completed run leaves no .sql
                    // files in upgrade_db.
                    foreach (string scriptFilte in unrunScriptFileList)
                    {
                        LogUtil.WriteLog(string.Format("Can not run database file {0}", scriptFilte), LogCategory.General, System.Diagnostics.TraceEventType.Error);
                        fullFileName = string.Format("{0}/{1}.sql", upgradeDbPath, scriptFilte);
                        fileNameWithoutExt = string.Format("{0}/{1}.sql", backupDbPath, scriptFilte);
                        if (File.Exists(fileNameWithoutExt))
                        {
                            File.Delete(fileNameWithoutExt);
                        }
                        File.Move(fullFileName, fileNameWithoutExt);
                    }
                }


            }
            catch (Exception exception)
            {
                // The policy's return value is ignored, so nothing is rethrown from the worker
                // thread.
                ExceptionPolicy.HandleException(exception, "POS");
            }
            finally
            {
                // Cleared on every outcome, including a missing upgrade_db folder; the next timer
                // tick then closes the screen.
                UpgradingDB = false;
            }

        }

        /// <summary>
        /// Removes the rows marked deleted (delete_flag set) from the tables that the sync service
        /// keeps in step with the server, the tables that synchronization_tbl lists for download:
        /// the program reads none of those rows, and the server keeps its own copy. Within a module
        /// the highest priority goes first, so rows are removed before the rows they refer to
        /// (streets before wards, stock before its inventory). A table with no delete_flag column
        /// is passed over by the statement itself; a table whose deleted rows are still referred
        /// to is logged and left, as a failing statement of an upgrade script is. The flag is
        /// cleared on success or failure, which closes the screen.
        /// </summary>
        static void cleanupDB()
        {
            try
            {
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    List<string> tables = entities.synchronization_tbl
                        .Where(o => o.download_flag == true)
                        .OrderBy(o => o.module)
                        .ThenByDescending(o => o.priority)
                        .Select(o => o.table_name)
                        .ToList();

                    foreach (string table in tables)
                    {
                        try
                        {
                            // A table name cannot be a SQL parameter, so it is passed as @table
                            // and bracketed with QUOTENAME inside the dynamic DELETE; COL_LENGTH
                            // returns NULL when either the column or the table is missing.
                            entities.Database.ExecuteSqlCommand(
                                "IF COL_LENGTH(@table, 'delete_flag') IS NOT NULL " +
                                "EXEC (N'DELETE FROM ' + QUOTENAME(@table) + N' WHERE delete_flag = 1');",
                                new SqlParameter("@table", table));
                        }
                        catch (Exception err)
                        {
                            Logger.Write(String.Format("Error when cleaning up table {0} {1}  ", table, err.Message), "General");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "POS");
            }
            finally
            {
                // Shared connections are closed before the flag is cleared, so they are already
                // closed by the time the timer lets the screen close.
                SQLConnectionManager.CloseSharedConnections();
                UpgradingDB = false;
            }
        }

        static bool runSqlFile(IMasterLocalService masterService, string fileName)
        {
            // Stays true unless reading the file throws, so a missing file and failing statements
            // both still return true.
            bool result = true;

            if (File.Exists(fileName))
            {
                using (var sr = new StreamReader(fileName))
                {
                    try
                    {
                        var x = sr.ReadToEnd();
                        // Statements are split at every ';' and blank pieces are skipped: "a; ;b;"
                        // yields "a", " ", "b" and "", of which only a and b are executed.
                        var sqlList = x.Split(';');

                        foreach (var insertStatement in sqlList)
                        {
                            if ((insertStatement != null) && (!string.Empty.Equals(insertStatement.Trim())))
                            {
                                try
                                {
                                    masterService.ExecuteSQL(insertStatement);
                                }
                                catch (Exception err)
                                {
                                    Logger.Write(String.Format("Error when running sql {0} {1}  ", insertStatement, err.Message), "General");
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        ExceptionPolicy.HandleException(err, "POS");
                        result = false;
                    }
                    finally
                    {
                        sr.Close();
                    }
                }
            }
            
            return result;
        }

    }
}
