/*
 * Loads the user module of a downloaded sync package into the local database. The package is
 * deserialized into UserUpdateTables, which holds lists of operations, roles, staff, member cards
 * and reminders. DoUpdateToDatabase passes each nonempty list to the inherited UpdateTable inside
 * one transaction. Per-table hooks go with those calls: OnUpdateRoleRecord, OnUpdateStaffRecord
 * and OnUpdateReminderRecord rebuild the child rows of a parent row, and OnAddNewStaffRecord does
 * nothing. StaffTbl maps one package staff entry onto staff_tbl, finds the local row by staff
 * code, and carries the uniform, document and history lists that the staff hook writes.
 */
using System;
using BriviRen.Synchronizer.Serialization;
using System.Xml.Serialization;
using BriviRen.Framework;
using System.Transactions;
using BriviRen.DBEntity;
using BriviRen.Synchronizer.SyncTables.Tables;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;

using BriviRen.Framework.Utils;
using System.Data.Entity;
using System.IO; using BriviRen.WSProxy.WcfSyncService;
using System.Data.Entity.Core;

namespace BriviRen.Synchronizer.Serialization.Tables
{
    /// <summary>
    /// Same root element as the survey package; only the table collections differ.
    /// </summary>
    [XmlRoot("Sync",Namespace = "", IsNullable = false)]
    public class UserUpdate : TableUpdate<UserUpdateTables>, ITableUpdate
    {
        #region Trigger method When Updating a record

        /// <summary>
        /// Links a role to its operations by name. The delete targets role_detail_tbl, while new
        /// links go through the role's operation_tbl navigation collection. For example,
        /// OperationNames of "view" and "edit" where only "view" exists locally gives one link and
        /// one log line for "edit".
        /// </summary>
        public void OnUpdateRoleRecord(role_tbl dbObj, RoleTbl roleTbl
             , LogSyncInfo logSyncReport,bool bUpdateExiting,RmsEntities p_Entity)
        {
            // With no operation names the existing role details are kept, not cleared; only a
            // nonempty list replaces them.
            if (roleTbl.OperationNames.Count > 0)
            {
               
                try
                {
                    string sql;
                    // A new role row has nothing to clear, so the operations are only added.
                    if (bUpdateExiting)
                    {
                        sql = "DELETE FROM role_detail_tbl WHERE role_id = {0}";

                        p_Entity.Database.ExecuteSqlCommand(sql, dbObj.role_id);
                        p_Entity.SaveChanges();
                    }
                    foreach (string operationName in roleTbl.OperationNames)
                    {
                        // Operations are matched by name; an unknown name is logged and skipped,
                        // so the role keeps only the operations that exist locally.
                        var matchingOperations = from operation in p_Entity.operation_tbl
                                where operation.operation_name == operationName
                                select operation;
                        // Count and First each query the database, so a match costs two round
                        // trips. If several operations share a name, only the first is linked.
                        if (matchingOperations.Count() > 0)
                        {
                            operation_tbl matchedOperation = matchingOperations.First();
                            dbObj.operation_tbl.Add(matchedOperation);
                            // Saving after each link writes earlier links before later names are
                            // looked up, so an error on a later name leaves those links pending in
                            // the transaction.
                            p_Entity.SaveChanges();
                        }
                        else
                        {
                            LogUtil.WriteLog(string.Format("Operation '{0}' does not exist in database.", operationName), LogCategory.General, TraceEventType.Information);
                        }
                    }

                    
                }
                catch (UpdateException exc)
                {
                    // The error is logged with the inner message when there is one and is not
                    // rethrown, so the caller sees the role hook as finished. Reload then
                    // refreshes the role row's values from the database.
                    LogUtil.WriteLog(string.Format("An error when commiting data to database [{0}]", exc.InnerException != null ? exc.InnerException.Message : exc.Message), LogCategory.General, TraceEventType.Error);            
                    p_Entity.Entry(dbObj).Reload();
                }

            }

            
        }

        /// <summary>
        /// Nothing extra is needed for a new staff row; all child rows are written by the update
        /// hook.
        /// </summary>
        public void OnAddNewStaffRecord(StaffTbl staffTbl, LogSyncInfo logSyncReport, RmsEntities p_Entity)
        {
        }
        
        /// <summary>
        /// Rebuilds every child set of a staff row from the package entry as a fixed sequence of
        /// delete-then-add steps. Each child row takes dbObj.staff_id as it stands when the hook
        /// runs, so the parent row must already carry its key.
        /// </summary>
        public void OnUpdateStaffRecord( staff_tbl dbObj, StaffTbl staffTbl
            , LogSyncInfo logSyncReport,bool bUpdateExiting,RmsEntities p_Entity)
        {
            ArrayList arrRoleTbl = new ArrayList();
            try
            {
                staff_uniform_tbl tblStaffUniform;
                staff_doc_tbl tblStaffDoc;
                staff_history_tbl tblStaffHistory;
                
                string sql;
                
                // Each child set (roles, counters, brands, titles, uniforms, docs, history) is
                // deleted and rebuilt from the package when updating an existing staff row.
                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_role_tbl WHERE staff_id = {0}";

                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    p_Entity.SaveChanges();
                }

                // Every role the staff member lists that exists locally is attached. If none
                // match, the logged message formats the list object, not the names.
                var matchingRoles = from role in p_Entity.role_tbl
                        where staffTbl.roles.Contains(role.role_name)
                        select role;
                // Contains on the package's name list becomes a membership test in the query. With
                // roles "A" and "B" and only "A" present locally, one role is attached and nothing
                // is logged.
                if (matchingRoles.Count() > 0)
                {
                    // ToList reads all matches first, so the loop adds from a fixed list instead
                    // of enumerating the query while the role collection changes.
                    foreach (role_tbl matchedRole in matchingRoles.ToList())
                    {
                        dbObj.role_tbl.Add(matchedRole);
                    }
                    // One save writes all of the attached role links together.
                    p_Entity.SaveChanges();
                }
                else
                {
                    //obj role not exsit
                    LogUtil.WriteLog(string.Format("Role '{0}' does not exist in database.", staffTbl.roles), LogCategory.General, TraceEventType.Information);

                   
                }

                


                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_counter_tbl WHERE staff_id = {0}";

                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    p_Entity.SaveChanges();
                }


                List<string> lisString = staffTbl.counterCodes;
                ArrayList arrCounter = new ArrayList();

                staff_counter_tbl tblcounter;
                // Counters, brands and titles are only added to the navigation collections here;
                // they reach the database on a later SaveChanges.
                foreach (string ls in lisString)
                {
                    // With counterCodes "C1" and "C2" on an existing staff row, the old counter
                    // rows are deleted and two new rows are queued with this staff_id. Duplicate
                    // codes give duplicate rows.
                    tblcounter = new staff_counter_tbl();
                    tblcounter.staff_id = dbObj.staff_id;

                    tblcounter.counter_code = ls;

                    // Queued rows are written by the next SaveChanges on this context. For an
                    // existing staff row, that is the save right after the brand delete. For a new
                    // row, it is the save after the first accepted uniform, document or history
                    // entry, or a later save outside this method.
                    dbObj.staff_counter_tbl.Add(tblcounter);
                }

                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_brand_tbl WHERE staff_id = {0}";

                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    // Besides finishing the delete, this save writes the counter rows queued
                    // above. The raw delete does not affect them because they are not yet in the
                    // database.
                    p_Entity.SaveChanges();
                }


                List<string> lisStringBrand = staffTbl.brandCodes;
                ArrayList arrBrand = new ArrayList();

                staff_brand_tbl tblBrand;
                foreach (string ls in lisStringBrand)
                {
                    tblBrand = new staff_brand_tbl();
                    tblBrand.staff_id = dbObj.staff_id;

                    tblBrand.brand_code = ls;

                    // Like the counters, brand rows are only queued. When updating, they are
                    // written by the save after the title delete.
                    dbObj.staff_brand_tbl.Add(tblBrand);
                }

                #region fill title

                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_title_tbl WHERE staff_id = {0}";

                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    p_Entity.SaveChanges();
                }


                List<string> lisStringTitle = staffTbl.titles;
                ArrayList arrTitle = new ArrayList();

                staff_title_tbl tblStaffTitle;
                // Title rows are queued the same way. When updating, they are written by the save
                // after the uniform delete.
                foreach (string ls in lisStringTitle)
                {
                    tblStaffTitle = new staff_title_tbl();
                    tblStaffTitle.staff_id = dbObj.staff_id;

                    tblStaffTitle.title_code = ls;

                    dbObj.staff_title_tbl.Add(tblStaffTitle);
                }
                #endregion

                #region fill staffUniform

                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_uniform_tbl WHERE staff_id = {0}";

                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    p_Entity.SaveChanges();
                }


                // Uniform, document and history rows are saved one at a time, and only those whose
                // CopyTo returns true.
                foreach (StaffUniformTbl staffUniformVO in staffTbl.staffUniformTbls)
                {
                    tblStaffUniform = new staff_uniform_tbl();
                    // CopyTo runs before the parent key is set, so any staff_id it assigns is
                    // replaced by the parent's.
                    if (staffUniformVO.CopyTo(tblStaffUniform, p_Entity))
                    {
                        tblStaffUniform.staff_id = dbObj.staff_id;
                        p_Entity.staff_uniform_tbl.Add(tblStaffUniform);
                        // For a new staff row, the first of these saves also writes the role,
                        // counter, brand and title rows still queued.
                        p_Entity.SaveChanges();
                    }
                }
                #endregion
                #region fill staffDoc
                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_doc_tbl WHERE staff_id = {0}";
                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    p_Entity.SaveChanges();
                }
                foreach (StaffDocTbl staffDocVO in staffTbl.staffDocTbls)
                {
                    tblStaffDoc = new staff_doc_tbl();
                    // A document entry whose CopyTo returns false is dropped without a log line.
                    if (staffDocVO.CopyTo(tblStaffDoc, p_Entity))
                    {
                        tblStaffDoc.staff_id = dbObj.staff_id;

                        p_Entity.staff_doc_tbl.Add(tblStaffDoc);
                        p_Entity.SaveChanges();
                    }
                }
                #endregion
                #region Fill Staff History
                if (bUpdateExiting)
                {
                    sql = "DELETE FROM staff_history_tbl WHERE staff_id = {0}";

                    p_Entity.Database.ExecuteSqlCommand(sql, dbObj.staff_id);
                    p_Entity.SaveChanges();
                }

                // On update, the old history rows are gone even when the package lists none, which
                // leaves the staff row with no history.
                foreach (StaffHistoryTbl staffHistoryVO in staffTbl.staffHistoryTbls)
                {
                    tblStaffHistory = new staff_history_tbl();
                    if (staffHistoryVO.CopyTo(tblStaffHistory, p_Entity))
                    {
                        tblStaffHistory.staff_id = dbObj.staff_id;

                        p_Entity.staff_history_tbl.Add(tblStaffHistory);
                        p_Entity.SaveChanges();
                    }
                }
                #endregion
            }
            catch (UpdateException exc)
            {
                // A database update error is logged and absorbed. The child sets after the failing
                // step are skipped, the staff row is reloaded, and the method returns normally.
                LogUtil.WriteLog(string.Format("An error when commiting data to database [{0}]", exc.InnerException != null ? exc.InnerException.Message : exc.Message), LogCategory.General, TraceEventType.Error);
                p_Entity.Entry(dbObj).Reload();
            }
            catch (Exception exc)
            {
                // Any other exception passes through the "Sync" exception-handling policy and is
                // then thrown again to the code that called this hook.
                ExceptionPolicy.HandleException(exc, "Sync");
                throw exc;
            }
        }

        /// <summary>
        /// Rebuilds a reminder's destination rows from mapObj.items, each keyed by
        /// dbObj.reminder_id and saved as soon as CopyTo accepts it.
        /// </summary>
        public void OnUpdateReminderRecord(reminder_tbl dbObj,ReminderTbl mapObj, LogSyncInfo logSyncReport,bool bUpdateExiting,RmsEntities p_Entity)
        {
            string sql;
            reminder_destination_tbl tblResponse = new reminder_destination_tbl();
            
            // Reminder destinations are replaced as a set on update.
            if (bUpdateExiting)
            {
                sql = "DELETE FROM reminder_destination_tbl WHERE reminder_id = {0};";

                p_Entity.Database.ExecuteSqlCommand(sql, dbObj.reminder_id);
                p_Entity.SaveChanges();
            }
            
            
            foreach (ReminderDestinationTbl obj in mapObj.items)
            {
                tblResponse = new reminder_destination_tbl();
                // Entries that CopyTo rejects are skipped without a log line.
                if (obj.CopyTo(tblResponse, p_Entity))
                {
                    tblResponse.reminder_id = dbObj.reminder_id;
                    p_Entity.reminder_destination_tbl.Add(tblResponse);
                    p_Entity.SaveChanges();
                }
            }
        }
        #endregion

        #region ITableUpdate Members

        /// <summary>
        /// Applies the user module in one transaction. Returns the first nonzero UpdateTable
        /// result, or 0 when every table succeeds or the package holds no rows at all.
        /// </summary>
        public int DoUpdateToDatabase(ref lastDownload infLastUpdate, LogSyncInfo logSyncReport)
        {
            
            LogUtil.WriteLog("BEGIN - Enter committing data of 'USER' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            int iResult = 0;
            // The context comes from the inherited DBEntities and is disposed when this block
            // ends, so the hooks receive it only for the length of this call.
            using (RmsEntities p_Entity = DBEntities)
            {
                // Operations are loaded before roles, and roles before staff, because roles look
                // up operations by name and staff look up roles by name.
                using (var transactionscope = new TransactionScope(TransactionScopeOption.RequiresNew, TimeSpan.FromMinutes(20)))
                {
                    if (iResult == 0)
                    {
                        if (tables.OperationTbls.Count > 0)
                        {
                            // Operations and member cards get no hooks, so UpdateTable alone
                            // writes their rows.
                            iResult = UpdateTable<operation_tbl, OperationTbl>(tables.OperationTbls, p_Entity.operation_tbl, ("operation_tbl"), null, null, ref infLastUpdate, logSyncReport, p_Entity);
                        }
                    }

                    if (iResult == 0)
                    {
                        if (tables.RoleTbls.Count > 0)
                        {
                            iResult = UpdateTable<role_tbl, RoleTbl>(tables.RoleTbls, p_Entity.role_tbl, "role_tbl", null, OnUpdateRoleRecord, ref infLastUpdate, logSyncReport, p_Entity);

                        }
                    }
                    if (iResult == 0)
                    {
                        if (tables.StaffTbls.Count > 0)
                        {
                            // Staff is the only table given both an add hook and an update hook.
                            iResult = UpdateTable<staff_tbl, StaffTbl>(tables.StaffTbls, p_Entity.staff_tbl, "staff_tbl", OnAddNewStaffRecord, OnUpdateStaffRecord, ref infLastUpdate, logSyncReport, p_Entity);

                        }
                    }
                    if (iResult == 0)
                    {
                        if (tables.MemberCardTbls.Count > 0)
                        {
                            iResult = UpdateTable<member_card_tbl, MemberCardTbl>(tables.MemberCardTbls, p_Entity.member_card_tbl, "member_card_tbl", null, null, ref infLastUpdate, logSyncReport, p_Entity);
                        }
                    }
                    if (iResult == 0)
                    {
                        if (tables.ReminderTbls.Count > 0)
                        {
                            // Reminders run last. A nonzero result from any earlier table means no
                            // reminder rows are applied.
                            iResult = UpdateTable<reminder_tbl, ReminderTbl>(tables.ReminderTbls, p_Entity.reminder_tbl, "reminder_tbl", null, OnUpdateReminderRecord, ref infLastUpdate, logSyncReport, p_Entity);
                            
                        }
                    }
                    // Tables written before a nonzero result still commit with the rest.
                    transactionscope.Complete();
                }
            }
            
            LogUtil.WriteLog("END - Leave committing data of 'USER' module to database", LogCategory.General, System.Diagnostics.TraceEventType.Information);
            
                return iResult;
            
        }

        public void FinalizePackage(lastDownload infLastUpdate)
        {
        }

        #endregion
    }

    #region ... Table Mapping Classes

    /// <summary>
    /// Holds the table lists read from the package. Each list starts empty, so a package without
    /// one of these elements still gives a Count of 0, and DoUpdateToDatabase skips that table.
    /// </summary>
    [Serializable]
    public class UserUpdateTables
    {


        /// <summary>
        /// These array names and item names must match the element names in the package XML.
        /// </summary>
        [XmlArray("StaffTbls"), XmlArrayItemAttribute("StaffTbl", typeof(StaffTbl))]
        public ArrayList StaffTbls = new ArrayList();

        [XmlArray("RoleTbls"), XmlArrayItemAttribute("RoleTbl", typeof(RoleTbl))]
        public ArrayList RoleTbls = new ArrayList();

        [XmlArray("OperationTbls"), XmlArrayItemAttribute("OperationTbl", typeof(OperationTbl))]
        public ArrayList OperationTbls = new ArrayList();


        [XmlArray("MemberCardTbls"), XmlArrayItemAttribute("MemberCardTbl", typeof(MemberCardTbl))]
        public ArrayList MemberCardTbls = new ArrayList();

        [XmlArray("ReminderTbls"), XmlArrayItemAttribute("ReminderTbl", typeof(ReminderTbl))]
        public ArrayList ReminderTbls = new ArrayList();

        

    }

    /// <summary>
    /// Maps one staff entry of the package onto staff_tbl. Public fields are serialized under their
    /// own names, and dates arrive as strings that CopyTo converts.
    /// </summary>
    [Serializable]
    public class StaffTbl : EntityTableMapBase<staff_tbl>
    {


        /// <summary>
        /// staffId supplies KeyID only. CopyTo never writes it into staff_tbl, and GetQuery matches
        /// on staffCode instead.
        /// </summary>
        public Int64 staffId;
        public String staffCode;
        public String firstName;
        public String lastName;
        public String nickname;
        public String birthday;
        public int gender;
        public String nationality;
        public String pid;
        public String pidIssuedBy;
        public String pidIssuedDate;
        public int maritalStatus;
        public String address1;
        public String address2;
        public String tel1;
        public String tel2;
        public String tel3;
        public String email1;
        public String email2;
        public String title;
        public String managerCode;
        public String joinDate;
        public String imagePath;
        public int status;
        public String userName;
        public String password;
        public int accountStatus;
        public String staffPassword;
        
        /// <summary>
        /// Null lists are not guarded; each of these must be present, though possibly empty, when
        /// the update hook runs.
        /// </summary>
        public List<String> counterCodes;
        
        public List<String> brandCodes;
        /// <summary>
        /// Role names are matched against role_tbl.role_name by the staff update hook.
        /// </summary>
        public List<String> roles;
        public List<String> titles;
        /// <summary>
        /// XmlIgnore keeps this computed key out of the serialized package.
        /// </summary>
        [XmlIgnore]
        public override string KeyID
        {
            get
            {
                return staffId.ToString();
            }
        }
        

        /// <summary>
        /// Dates are assigned only when they parse and validate; otherwise the existing value is
        /// kept on update and left unset on insert.
        /// </summary>
        public override bool CopyTo(staff_tbl obj, RmsEntities pEntity, bool isNew = true)
        {
            // GetQuery finds the row by this same code, so on update the assignment writes back
            // the value already stored.
            obj.staff_code = staffCode;

            obj.first_name = this.firstName;
            obj.last_name = this.lastName;
            obj.nickname = this.nickname;

            DateTime? tempDate = convertDate(this.birthday);
            if (isValidDate(tempDate))
            {
                obj.birthday = tempDate;
            }

            obj.gender = this.gender;
            obj.nationality = this.nationality;
            obj.pid = this.pid;
            obj.pid_issued_by = this.pidIssuedBy;

            tempDate = convertDate(this.pidIssuedDate);
            if (isValidDate(tempDate))
            {
                obj.pid_issued_date = tempDate;
            }

            obj.marital_status = this.maritalStatus;
            obj.address_1 = this.address1;
            obj.address_2 = this.address2;
            obj.tel_1 = this.tel1;
            obj.tel_2 = this.tel2;
            obj.tel_3 = this.tel3;
            obj.email_1 = this.email1;
            obj.email_2 = this.email2;
            obj.title = this.title;

            obj.manager_code = managerCode;

            tempDate = convertDate(this.joinDate);
            if (isValidDate(tempDate))
            {
                obj.join_date = tempDate;
            }

            obj.image_path = this.imagePath;
            obj.status = this.status;
            obj.user_name = this.userName;
            // Both password fields are copied exactly as received, with no change in this method.
            obj.password = this.password;
            
            
            // The package's staffPassword field lands in approved_password, separate from
            // password.
            obj.approved_password = this.staffPassword;
            obj.account_status = this.accountStatus;

            obj.update_date = LastUpdateDate;
            // The delete flag is copied as data. This method removes no rows.
            obj.delete_flag = deleteFlag;

            // Always returns true, so CopyTo never rejects a staff entry.
            return true;
        }

        /// <summary>
        /// Staff rows are matched on staff code, while KeyID uses staffId, so the two keys serve
        /// different purposes.
        /// </summary>
        public override IQueryable<staff_tbl> GetQuery(DbSet<staff_tbl> tables, RmsEntities pEntity)
        {
            // If several local rows share a staff code, the query returns all of them, and the
            // caller decides which one to use.
            return from tbl in tables where tbl.staff_code == staffCode select tbl;
        }

        
        







        /// <summary>
        /// XML element names here differ from the field names; the package uses staffUniformVOs,
        /// docVOs and historyVOs.
        /// </summary>
        [XmlArray("staffUniformVOs"), XmlArrayItemAttribute("StaffUniformTbl", typeof(StaffUniformTbl))]
        public ArrayList staffUniformTbls = new ArrayList();

        [XmlArray("docVOs"), XmlArrayItemAttribute("StaffDocTbl", typeof(StaffDocTbl))]
        public ArrayList staffDocTbls = new ArrayList();


        /// <summary>
        /// These lists also start empty, so an entry without the elements adds no uniform, document
        /// or history rows, while an update still deletes the old ones.
        /// </summary>
        [XmlArray("historyVOs"), XmlArrayItemAttribute("StaffHistoryTbl", typeof(StaffHistoryTbl))]
        public ArrayList staffHistoryTbls = new ArrayList();
        
    }

    #endregion
}
