/*
 * Reads and updates reminder rows and their destination rows through an entity context obtained
 * from a provider. A destination belongs to a caller when its group is staff, staff title or
 * terminal and its group value equals the matching code in the search object. HasNewReminder,
 * GetReminderCount and GetReminder query these joined rows, and the last two share the deferred
 * query built by CreateCriticalReminder. The update methods set a destination's status, and
 * DeleteReminder marks a reminder deleted by setting a flag. Every public method logs exceptions
 * instead of rethrowing them and closes shared connections in its finally block.
 */
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.Services.LocalService.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;

using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.Services.LocalService.Impl
{
    public class ReminderLocalService : IReminderLocalService
    {
        /// <summary>
        /// Check has new Reminders for contain status is New
        /// </summary>
        public Boolean HasNewReminder(ReminderSCO pSearchSCO, ref List<ReminderVO> listCommandTerminal)
        {
            // Stays false when nothing matches and also when the query throws, so callers cannot
            // tell an error from an empty result.
            bool isHasNewReminder = false;
            try
            {
                #region Prepare data
                using (RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var inReminderEntity = caldavioEntityDB.reminder_tbl;
                    var inReminderDestinationEntity = caldavioEntityDB.reminder_destination_tbl;
                    // The inner join keeps only destinations whose reminder exists and is not
                    // flagged deleted, and only destinations still in the New status. A row
                    // matches if any one of the three group and value pairs matches.
                    var qry = (from o in inReminderEntity
                               join rdt in inReminderDestinationEntity
                               on o.reminder_id equals rdt.reminder_id
                               where o.delete_flag == false
                               && rdt.status == (int)ReminderStatus.New

                               &&
                                   (
                                      (rdt.reminder_group.Equals(ConstantReminder.ReminderGroupStaff) && (rdt.reminder_group_value.Equals(pSearchSCO.StaffCode)))
                                       ||
                                       (rdt.reminder_group.Equals(ConstantReminder.ReminderGroupStaffTitle) && (rdt.reminder_group_value.Equals(pSearchSCO.StaffCodeTitle)))
                                       ||
                                       (rdt.reminder_group.Equals(ConstantReminder.ReminderGroupTerminal) && (rdt.reminder_group_value.Equals(pSearchSCO.TerminalCode)))
                                  )

                               select new ReminderVO
                               {
                                   ReminderDestinationID = rdt.reminder_destination_id,
                                   FilePath = o.file_path,
                                   StartDate = o.start_date == null ? o.update_date : o.start_date.Value,
                                   MessageDescription = o.description,
                                   ReminderGroup = rdt.reminder_group,
                                   ReminderGroupValue = rdt.reminder_group_value,
                                   ReminderNumber = o.reminder_number,
                               });
                    
                    // Count() sends the query to the database, and the terminal filter below runs
                    // a second query.
                    if ((qry!= null) &&(qry.Count() > 0))
                    {
                        // The flag is set before the terminal rows are loaded, so an exception
                        // while loading them still returns true.
                        isHasNewReminder = true;
                        // Only terminal-group rows are handed back through the list; staff and
                        // staff-title matches only affect the returned flag.
                        var convertCommandTerminal = qry.Where(r => r.ReminderGroup.Equals(ConstantReminder.ReminderGroupTerminal));
                        if ((convertCommandTerminal != null) && (convertCommandTerminal.Count() > 0))
                        {
                            // The list is created only when the caller passed null; otherwise rows
                            // are appended without clearing, so repeated calls with the same list
                            // add the same rows again.
                            if(listCommandTerminal ==null)
                            {
                                listCommandTerminal = new List<ReminderVO>();
                            }
                            listCommandTerminal.AddRange(convertCommandTerminal.ToList());
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the "General" log category and swallowed.
                Logger.Write(string.Format("An Exception in HasNewReminder() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }

            return isHasNewReminder;
        }

        /// <summary>
        /// Create Critical Reminders
        /// </summary>
        private IQueryable<ReminderVO> CreateCriticalReminder(ReminderSCO pSearchSCO)
        {
           
            // The query built here is deferred; it runs against this context only when the caller
            // counts, pages or enumerates it.
            RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities;

            var inReminderEntity = caldavioEntityDB.reminder_tbl;
            var inReminderDestinationEntity = caldavioEntityDB.reminder_destination_tbl;
            // Unlike HasNewReminder, there is no status filter, so destinations in every status
            // are returned, with IsNewReminder marking status 0.
            var qry = (from o in inReminderEntity
                       join rdt in inReminderDestinationEntity
                       on o.reminder_id equals rdt.reminder_id
                       where o.delete_flag == false
                       && 
                           (
                              (rdt.reminder_group.Equals(ConstantReminder.ReminderGroupStaff) && (rdt.reminder_group_value.Equals(pSearchSCO.StaffCode)))
                               || 
                               (rdt.reminder_group.Equals(ConstantReminder.ReminderGroupStaffTitle) && (rdt.reminder_group_value.Equals(pSearchSCO.StaffCodeTitle)))
                               ||
                               (rdt.reminder_group.Equals(ConstantReminder.ReminderGroupTerminal) && (rdt.reminder_group_value.Equals(pSearchSCO.TerminalCode)))
                          )
                       select new ReminderVO
                       {
                           ReminderDestinationID = rdt.reminder_destination_id,
                           ReminderNumber=o.reminder_number,
                           FilePath = o.file_path,
                           StartDate = o.start_date == null ? o.update_date : o.start_date.Value,
                           MessageDescription = o.description,
                           ReminderGroup = rdt.reminder_group,
                           ReminderGroupValue = rdt.reminder_group_value,                           
                           Status =rdt.status.Value,
                           HasAttachFile = (o.file_path.Length > 0) ? true : false,
                           IsNewReminder = rdt.status.Value == 0 ? true : false
                       });

           

            #region "Filter Search Date"

            // A year of 1900 or earlier, such as the default DateTime, means no lower bound. The
            // bound is midnight of StartDate, so with StartDate 1 Mar 10:00 a row at 1 Mar 08:00
            // is kept.
            if (pSearchSCO.StartDate.Year > 1900)
            {
                qry = qry.Where(x => DateTime.Compare(x.StartDate, pSearchSCO.StartDate.Date) >= 0 ? true : false);
            }

            if (pSearchSCO.EndDate.Year > 1900)
            {
                // The bound is midnight after EndDate, so every reminder dated on the end date is
                // included; with EndDate 2 Mar 15:00 a row at 2 Mar 23:00 is kept.
                var endBound = pSearchSCO.EndDate.Date.AddDays(1);
                qry = qry.Where(x => DateTime.Compare(x.StartDate, endBound) < 0 ? true : false);
            }

            #endregion

            // The query is returned unsorted and unpaged; callers add their own ordering and
            // paging.
            return qry;
        }

        /// <summary>
        /// Get total critical Reminder by Staff or by Terminal
        /// </summary>
        public long GetReminderCount(ReminderSCO pSearchSCO)
        {
            // Returns 0 when no row matches and also when counting throws.
            long totalRecord = 0;
            try
            {
                #region Prepare data
                using (RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var inReminderEntity = caldavioEntityDB.reminder_tbl;
                    var inReminderDestinationEntity = caldavioEntityDB.reminder_destination_tbl;
                    
                    var tmpData = CreateCriticalReminder(pSearchSCO);
                    if ((tmpData != null) )
                    {
                        // The count is computed by the database rather than by loading rows.
                        totalRecord = tmpData.Count();
                    }                    
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in GetReminderCount {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }

            return totalRecord;
        }

        /// <summary>
        /// Get critical Reminder by staff code that selected from search
        /// </summary>
        public List<ReminderVO> GetReminder(ReminderSCO pSearchSCO)
        {
            // Returns null only when an exception occurs before the list is created; otherwise a
            // list, possibly empty.
            List<ReminderVO> listReminderVO = null;
            var start_date = pSearchSCO.StartDate;
            try
            {
                #region Prepare data
                using (RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var qry = CreateCriticalReminder(pSearchSCO);
                    if (qry != null)
                    {
                        listReminderVO = new List<ReminderVO>();
                        // A page number of 0 or less returns an empty list rather than all rows.
                        if (pSearchSCO.PageSelected > 0)
                        {
                            // Pages are numbered from 1: PageSelected 3 with MAX_RECORD 20 skips
                            // 40 rows and takes 20, giving rows 41 to 60.
                            var skip = (pSearchSCO.PageSelected - 1) * pSearchSCO.MAX_RECORD;
                            var take = pSearchSCO.MAX_RECORD;
                            // Rows are sorted by destination ID, highest first, before Skip, so
                            // pages follow a stable order.
                            listReminderVO.AddRange(qry.OrderByDescending(r => r.ReminderDestinationID).Skip(skip).Take(take).ToList());
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in GetReminder {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }

            return listReminderVO;
        }

        /// <summary>
        /// UpdateStatusForForceUpdateNewVersion
        /// </summary>
        public Boolean UpdateStatusForForceUpdateNewVersion(string TerminalID,int currentStatus, int newStatus)
        {
            #region Update FieldForceUpdateDataDictionary

            Boolean isComplete = false;
            try
            {
                using (RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // The terminal ID is matched against terminal-group rows, so only destinations
                    // stored under the terminal group are updated.
                    var tmpData = caldavioEntityDB.reminder_destination_tbl.Where(rdt => rdt.reminder_group.Equals(ConstantReminder.ReminderGroupTerminal)
                        && rdt.reminder_group_value.Equals(TerminalID) && rdt.status == currentStatus);

                    // Even when several destinations for the terminal are in the current status,
                    // only the first one returned is changed.
                    if (tmpData != null && tmpData.Count() > 0)
                    {
                        reminder_destination_tbl fr = tmpData.FirstOrDefault();
                        if (fr != null)
                        {
                            fr.status = newStatus;
                            caldavioEntityDB.SaveChanges();
                        }
                    }
                }

                // Returns true whether or not a row was updated; false means an exception was
                // logged.
                isComplete = true;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in UpdateStatusForForceUpdateNewVersion() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }

            #endregion

            return isComplete;
        }

        /// <summary>
        /// Update reminder has alert to read
        /// </summary>
        public void UpdateStatusForListReminder(List<ReminderVO> listReminder)
        {
            try
            {
                // Each item is updated in its own context and its own errors are logged inside
                // UpdateStatusForReminder, so one failing item does not stop the rest. A null list
                // throws here and is logged by the catch below.
                foreach (var item in listReminder)
                {
                    UpdateStatusForReminder(item);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in UpdateStatusForReminder {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Update reminder has alert to read
        /// </summary>
        public void UpdateStatusForReminder(ReminderVO Reminder)
        {
            try
            {
                // A null item is skipped with no change and no log entry.
                if ((Reminder != null))
                {
                    using (RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {
                        var inReminderDestinationEntity = caldavioEntityDB.reminder_destination_tbl;
                        var inReminderEntity = caldavioEntityDB.reminder_tbl;

                        // The destination is joined to its reminder so both rows can be changed;
                        // deleted reminders are not excluded here.
                        var qry = (from rdt in inReminderDestinationEntity
                                   join rm in inReminderEntity
                                   on rdt.reminder_id equals rm.reminder_id                                   
                                   where rdt.reminder_destination_id == Reminder.ReminderDestinationID
                                   select new { rdt, rm });                                   
                            
                           // An unknown destination ID changes nothing and reports no error.
                           if ((qry != null) && (qry.Count() > 0))
                            {
                                reminder_destination_tbl fr = qry.FirstOrDefault().rdt;
                                if (fr != null)
                                {
                                    reminder_tbl rl = qry.FirstOrDefault().rm;
                                    if (rl != null)
                                    {
                                        // The reminder's update date is saved first, in its own
                                        // SaveChanges, so it can be stored even if the status save
                                        // below fails.
                                        rl.update_date = DateTime.Now;
                                        caldavioEntityDB.SaveChanges();
                                    }

                                    // The status is copied from the given item, so the caller must
                                    // set the wanted status before calling.
                                    fr.status = Reminder.Status;
                                    caldavioEntityDB.SaveChanges();
                                }
                            }
                    }
                }

                
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception in UpdateStatusForReminder {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }

        /// <summary>
        /// Delete reminder
        /// </summary>
        /// <param name="pReminderNumber"></param>
        public void DeleteReminder(string pReminderNumber)
        {
            try
            {
                using (RmsEntities caldavioEntityDB = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // Only reminders not yet flagged are matched, so deleting the same number
                    // twice changes nothing the second time.
                    var tmpData = caldavioEntityDB.reminder_tbl.Where(r => ((r.delete_flag == false) && r.reminder_number.Equals(pReminderNumber)));
                    if ((tmpData != null) && (tmpData.Count() > 0))
                    {
                        // If several undeleted reminders share the number, only the first returned
                        // is flagged.
                        var tmpObj = tmpData.FirstOrDefault();
                        if ((tmpObj) != null)
                        {
                            // The row is kept and only flagged; the other queries in this class
                            // drop it because they filter on delete_flag, which also hides its
                            // destination rows.
                            tmpObj.delete_flag = true;
                            tmpObj.update_date = DateTime.Now;
                            caldavioEntityDB.SaveChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An exception in DeleteReminder {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            finally
            {
                SQLConnectionManager.CloseSharedConnections();
            }
        }
    }
}
