/*
 * Turns user data from the remote user service, plus role and operation rows from the local
 * database, into CALDAVIOUserInfo objects, and keeps one session row per login in user_log_tbl.
 * ValidateUserOnline and GetUser both start from an IUserService call, and GetUser then chains
 * GetRolesForUser into GetOperationsForUser against the local entities. The static methods work as
 * one sequence. RecordLoginDateTime inserts a row and returns its id, RecordLogoutDateTime and
 * RecordClosingDateTime later use that id to find and stamp the row, and IsUserDoneClosing looks
 * for a stamped closing time. Each user_log_tbl method takes store and terminal codes from
 * Framework.Config, so rows are tied to the machine that wrote them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Transactions;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BFUserService = BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Security;

namespace BriviRen.Services.UserServices
{
    /// <summary>
    /// Builds CALDAVIOUserInfo records from the remote user service and the local database, and writes
    /// per-store, per-terminal login, logout and closing times to user_log_tbl.
    /// </summary>
    public class CALDAVIOUserInfoProvider : ISSMUserInfoProvider
    {
        /// <summary>
        /// Remote user service passed in by the caller; ValidateUserOnline and GetUser read login
        /// and staff data through it.
        /// </summary>
        private IUserService userService;
        /// <summary>
        /// Resolved once from the Enterprise Library container in the constructor and used to log
        /// successful logins to the General category.
        /// </summary>
        private LogWriter logWriter;


        public CALDAVIOUserInfoProvider(IUserService p_userService)
        {
            userService = p_userService;
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// Asks the service to log in for the given channel and maps the result, returning null
        /// when the service returns null. A FaultException carrying a BusinessException is rethrown
        /// to the caller. Any other exception goes to the Server Policy, and if handling returns
        /// normally the method returns whatever user holds at that point, which is null when the
        /// service call itself failed.
        /// </summary>
        public CALDAVIOUserInfo ValidateUserOnline(string p_userName, string p_password, string p_channel)
        {
            CALDAVIOUserInfo user = null;
            try

            {
                BFUserService.userLoginVO user_t = userService.login(p_channel);

                if (user_t != null)
                {
                    // The status argument is fixed at 1 here, whereas GetUser passes the staff
                    // record's own status; the time stamp is the local clock at mapping.
                    user = new CALDAVIOUserInfo(user_t.id, user_t.username, user_t.password, DateTime.Now, 1, user_t.staffCode, user_t.title, user_t.type);
                    user.UserRoles = user_t.roles;
                    // Channel "R" takes the retail authorities, and every other value, including
                    // null, takes the pharmacy authorities.
                    if ("R".Equals(p_channel))
                    {
                        user.Operations = user_t.retailAuthorities;
                    }
                    else
                    {
                        user.Operations = user_t.pharmacyAuthorities;
                    }
                    logWriter.Write(string.Format("CALDAVIOUserInfoProvider.ValidateUserOnline(): user login sucess - userName = {0}, staffCode = {1}, position = {2} Operations = {3}", user_t.username, user_t.staffCode, user_t.title, user.Operations), "General");
                    // Name is last name, a space, then first name: lastname "L" and firstname "F"
                    // give "L F". A null part concatenates as an empty string, so a missing first
                    // name leaves "L " with a trailing space.
                    user.Name = user_t.lastname + " " + user_t.firstname;
                    user.CounterCodes = user_t.counterCodes;
                }
            }
            catch (Exception ex)
            {
                // Business faults are passed up to the caller instead of going through the
                // exception policy.
                FaultException<BFUserService.BusinessException> bex = ex as FaultException<BFUserService.BusinessException>;
                if (bex != null)
                {
                    throw bex;
                }

                ExceptionPolicy.HandleException(ex, "Server Policy");
            }  
            return user;
        }

        /// <summary>
        /// Roles come from the local staff table. Operations are looked up only when the first role
        /// is non-null; otherwise Operations keeps whatever default CALDAVIOUserInfo gives it.
        /// </summary>
        public CALDAVIOUserInfo GetUser(string p_userName)
        {
            // Looks the staff member up by user name on the remote service; a null result makes
            // the method return null without touching the local database.
            BFUserService.staffVO user_t = userService.getStaff(p_userName);
            CALDAVIOUserInfo user = null;
            if (user_t != null)
            {
                // Uses the staff record's own status and an empty type string, where
                // ValidateUserOnline passes 1 and the login type.
                user = new CALDAVIOUserInfo(user_t.staffId, user_t.userName, user_t.password, DateTime.Now, user_t.status, user_t.staffCode, user_t.title, "");
                user.Name = user_t.lastName + " " + user_t.firstName;
                // An unknown or deleted local user name, or a failed query, yields an empty array
                // here, which skips the operation lookup below.
                user.UserRoles = GetRolesForUser(p_userName);
                if (user.UserRoles != null && user.UserRoles.Length > 0 && user.UserRoles[0] != null)
                {
                    user.Operations = GetOperationsForUser(user.UserRoles);
                }

                // Counter codes are taken from the remote staff record, not from the local tables.
                user.CounterCodes = user_t.counterCodes;
            }
            return user;
        }

        public bool AddUser(CALDAVIOUserInfo userInfo)
        {

            staff_tbl user = new staff_tbl();
            user.user_name = userInfo.UserName;
            user.password = userInfo.Comment;

            return false;
        }
        public bool UpdateUser(CALDAVIOUserInfo user)
        {
            return false;
        }

        public bool DeleteUser(string userName)
        {
            return false;
        }

        /// <summary>
        /// Collects distinct role names from every non-deleted staff row with this user name, in
        /// order of first appearance: two matching rows with roles {A, B} and {B, C} give [A, B,
        /// C]. Errors go to the Data Access Policy, and if it returns, the roles gathered so far
        /// are returned, so the result is never null.
        /// </summary>
        private string[] GetRolesForUser(string userName)
        {
            List<string> roles = new List<string>();

            try
            {                
                // The context is disposed at the end of the block, and shared connections are
                // closed only after that and only when no exception was raised.
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var queryRoles = entities.staff_tbl.Where(s => s.delete_flag == false && s.user_name == userName).Select(s => new { s.role_tbl });
                    foreach (var cv in queryRoles)
                    {
                        foreach (var role in cv.role_tbl)
                        {
                            if (!roles.Contains(role.role_name))
                            {
                                roles.Add(role.role_name);
                            }
                        }
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }

            return roles.ToArray();
        }

        /// <summary>
        /// Same pattern as GetRolesForUser one level further: non-deleted roles whose name is in
        /// roleNames contribute their operation names, deduplicated in first-seen order.
        /// roleNames.Contains becomes an IN condition in the generated query, so all roles are read
        /// in one round trip.
        /// </summary>
        private string[] GetOperationsForUser(string[] roleNames)
        {
            List<string> operations = new List<string>();

            try
            {
                using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var queryRoles = entities.role_tbl.Where(r => r.delete_flag == false && roleNames.Contains(r.role_name)).Select(r => new { r.operation_tbl });
                    foreach (var cv in queryRoles)
                    {
                        foreach (var operation in cv.operation_tbl)
                        {
                            if (!operations.Contains(operation.operation_name))
                            {
                                operations.Add(operation.operation_name);
                            }
                        }
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }

            return operations.ToArray();
        }

        /// <summary>
        /// Inserts one user_log_tbl row for this store and terminal with the given login time and
        /// returns the id that SaveChanges fills in. Every exception is swallowed and 0 is
        /// returned, so a result of 0 can mean the insert failed.
        /// </summary>
        public static ulong RecordLoginDateTime(string p_strUserName, DateTime p_LoginDate)
        {
            ulong l_ulUserLogID = 0;
            try
            {
                String l_strStoreCode = Framework.Config.GetInstance.Store.ID;
                String l_strTerminalCode = Framework.Config.GetInstance.Terminal.ID;
            	using(var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {  
                    var userLogTable = entities.user_log_tbl;
                    var newRow = userLogTable.Create();

                    newRow.user_name = p_strUserName;
                    newRow.login_date = p_LoginDate;
                    newRow.store_code = l_strStoreCode;
                    newRow.teminal_code = l_strTerminalCode;

                    userLogTable.Add(newRow);
                    entities.SaveChanges();

                    // The database id is a long; the two unchecked casts, here and in the update
                    // methods, undo each other, so the same row is found again.
                    l_ulUserLogID = (ulong)newRow.user_log_id;
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            catch (Exception)
            {
             
            }

            return l_ulUserLogID;
            
        }

        /// <summary>
        /// Stamps logout_date on the row carrying the id from RecordLoginDateTime, limited to this
        /// machine's store and terminal codes. A row written by another terminal, or an unknown id,
        /// is left alone and nothing is saved. Exceptions are logged to the General category
        /// instead of being thrown.
        /// </summary>
        public static void RecordLogoutDateTime(ulong p_UserLogID, string p_strUserName, DateTime p_LogoutDate)
        {
            
            try
            {
                String l_strStoreCode = Framework.Config.GetInstance.Store.ID;
                String l_strTerminalCode = Framework.Config.GetInstance.Terminal.ID;
                using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var userLogTable = entities.user_log_tbl;
                    user_log_tbl query = null;

                    query = userLogTable.Where(ul => ul.user_log_id == (long)p_UserLogID &&
                        ul.store_code == l_strStoreCode && ul.teminal_code == l_strTerminalCode &&
                        ul.user_name == ul.user_name).FirstOrDefault();

                    if (query != null)
                    {
                        query.logout_date = p_LogoutDate;
                        entities.SaveChanges();
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "General");
            }

        }

        /// <summary>
        /// Same lookup as RecordLogoutDateTime, but it sets closing_time, which IsUserDoneClosing
        /// later reads; exceptions here are swallowed without logging.
        /// </summary>
        public static void RecordClosingDateTime(ulong p_UserLogID, string p_strUserName, DateTime p_ClosingDate)
        {

            try
            {
                String l_strStoreCode = Framework.Config.GetInstance.Store.ID;
                String l_strTerminalCode = Framework.Config.GetInstance.Terminal.ID;
                using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var userLogTable = entities.user_log_tbl;
                    user_log_tbl query = null;

                    query = userLogTable.Where(ul => ul.user_log_id == (long)p_UserLogID &&
                        ul.store_code == l_strStoreCode && ul.teminal_code == l_strTerminalCode &&
                        ul.user_name == ul.user_name).FirstOrDefault();

                    if (query != null)
                    {
                        query.closing_time = p_ClosingDate;
                        entities.SaveChanges();
                    }
                }
                SQLConnectionManager.CloseSharedConnections();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns true when this user has a row for this store and terminal whose login_date falls
        /// on today's local date and whose closing_time is set. Only the login date counts: a
        /// session logged in at 23:50 yesterday and closed after midnight does not count for today.
        /// Any exception is logged, and false is returned.
        /// </summary>
        public static bool IsUserDoneClosing(string p_strUSerName, DateTime p_DateTime)
        {
            Boolean l_bUserClosed = false;

            try
            {
                String l_strStoreCode = Framework.Config.GetInstance.Store.ID;
                String l_strTerminalCode = Framework.Config.GetInstance.Terminal.ID;
                using (var entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    var userLogTable = entities.user_log_tbl;
                    // Comparing Year, Month and Day separately matches the whole calendar day
                    // whatever the time of login.
                    user_log_tbl query = userLogTable.Where(ul => ul.user_name == p_strUSerName &&
                        ul.store_code == l_strStoreCode && ul.teminal_code == l_strTerminalCode &&
                        ul.login_date.Year == DateTime.Now.Year && ul.login_date.Month == DateTime.Now.Month &&
                        ul.login_date.Day == DateTime.Now.Day && ul.closing_time != null).FirstOrDefault();
                    l_bUserClosed = query != null;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("An Exception IsUserDoneClosing {0} \n{1}", ex.Message, ex.StackTrace), "General");
            }

            return l_bUserClosed;
        }

    }
}
