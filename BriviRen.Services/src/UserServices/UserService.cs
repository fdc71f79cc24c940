/*
 * Provides staff, role, sales-target, import and approval operations. Each one forwards its
 * request to a remote user web service through a proxy returned by GetWsProxy, except
 * getStaff(string), which reads the local database. Most calls wrap the argument in a request
 * object, or call the client's unwrapped overload, and return the response's @return value. The
 * proxy is kept in the shared ws or wsc fields, so a later call can find a proxy left there by an
 * earlier one; getStaffByCode and getStaff(long) reuse it whenever ws is already set. Endpoint
 * errors and business faults are rethrown. Other exceptions are either rethrown or passed to the
 * "Server Policy" exception policy, which in some methods decides whether null or zero is returned
 * instead.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using roleVO = BriviRen.WSProxy.WcfUserService.roleVO;
using roleVOForClient = BriviRen.WSProxy.WcfUserService.roleVO;
using staffSCO = BriviRen.WSProxy.WcfUserService.staffSCO;
using staffVO = BriviRen.WSProxy.WcfUserService.staffVO;
using System.Diagnostics;
using System.Linq;
using BriviRen.Framework;

namespace BriviRen.Services.UserServices
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Resolved once in the constructor from the Enterprise Library container. Messages go to
        /// the "General" category, and the third argument is the priority: 2 for begin and end
        /// messages, 3 for the error in getStaff(string).
        /// </summary>
        protected LogWriter logWriter;

        /// <summary>
        /// Proxy shared by all methods of this instance. Most methods overwrite it with a fresh
        /// proxy on each call, while getStaffByCode and getStaff(long) reuse whatever is already
        /// stored here.
        /// </summary>
        private UserWS ws = null;
        /// <summary>
        /// Set only by updatePassword and the sales-target methods. Methods that declare their own
        /// local wsc leave this field unchanged.
        /// </summary>
        private UserWSClient wsc = null;


        List<roleVO> roleList = new List<roleVO>();
        public UserService()
        {
            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }
        //STAFF
        public override staffVO addStaff(staffVO staff)
        {
            string beginMethod = "Begin add staff...";
            logWriter.Write(beginMethod, "General", 2);

            // Replaces any proxy that another method left in ws.
            ws = GetWsProxy<UserWS>();

            addStaffResponse result = null;
            try
            {
                result = ws.addStaff(new addStaff(staff));
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Business faults from the service are rethrown as the typed fault. All other
                // exceptions reach the bare throw below, which rethrows the exception that was
                // caught.
                FaultException<BusinessException> fex = ex as FaultException<BusinessException>;
                if (fex != null)
                {

                    throw fex;
                }

                // Never true here, because EndpointNotFoundException is caught by the clause
                // above. Any other exception is rethrown below.
                if (!(ex as EndpointNotFoundException == null))
                {
                    throw ex as EndpointNotFoundException;
                }
                throw;
            }

            // Logged only when the call succeeded, since every failure path above ends in a throw.
            string endMethod = "End add staff";
            logWriter.Write(endMethod, "General", 2);

            return result.@return;
        }
        public override long countStaff(staffSCO searchCriteria)
        {
            string beginMethod = "Begin count staff...";
            logWriter.Write(beginMethod, "General", 2);

            ws = GetWsProxy<UserWS>();
            countStaffResponse result = null;
            try
            {
                result = ws.countStaff(new countStaff(searchCriteria));
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // HandleException applies the configured policy and returns true when the policy
                // asks for a rethrow. When it returns false, the exception is swallowed and result
                // is still null afterwards.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }

            string endMethod = "End count staff";
            logWriter.Write(endMethod, "General", 2);

            return result.@return;
        }
        public override staffVO[] searchStaff(staffSCO searchCriteria)
        {
            string beginMethod = "Begin search staff...";
            logWriter.Write(beginMethod, "General", 2);

            ws = GetWsProxy<UserWS>();

            searchStaffResponse result = null;
            try
            {
                result = ws.searchStaff(new searchStaff(searchCriteria));
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }

            string endMethod = "End search staff";
            logWriter.Write(endMethod, "General", 2);

            // result is null here only when the policy swallowed the exception, so the caller gets
            // null instead of an error.
            if (result == null) return null;

            return result.@return;
        }
        
        public override staffVO[] searchStaffBaseInfo(staffSCO searchCriteria)
        {
            // Logs through LogUtil instead of the logWriter field used by the neighbouring
            // methods.
            LogUtil.WriteLog("Begin search staff...", LogCategory.General, TraceEventType.Information);

            // On a counter terminal the status filter is forced to equal 1, replacing any status
            // criterion the caller set. The value is written into the searchCriteria object that
            // was passed in.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                searchNumberVO statusCode = new searchNumberVO();
                statusCode.eq = 1d;
                // Without eqSpecified set to true, the XML serializer leaves the eq value out of
                // the request.
                statusCode.eqSpecified = true;
                searchCriteria.statusCode = statusCode;
            }

            ws = GetWsProxy<UserWS>();

            searchStaffBaseInfoResponse result = null;
            try
            {
                result = ws.searchStaffBaseInfo(new searchStaffBaseInfo(searchCriteria));
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }

            LogUtil.WriteLog("End search staff", LogCategory.General, TraceEventType.Information);

            // As in searchStaff, null comes back only after the policy swallowed an exception.
            if (result == null) return null;

            return result.@return;
        }

        public override void deleteStaffs(long[] ids)
        {
            string beginMethod = "Begin delete staff...";
            logWriter.Write(beginMethod, "General", 2);

            ws = GetWsProxy<UserWS>();

            try
            {
                ws.deleteStaffs(new deleteStaffs(ids));

            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Business faults propagate. Other failures go to the policy and are then
                // rethrown.
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;

                if (fe != null)
                {
                    throw fe;
                }
                
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                    throw;
               
            }
            
            string endMethod = "End delete staff";
            logWriter.Write(endMethod, "General", 2);
        }

        public override void restoreStaffs(long[] ids)
        {
            string beginMethod = "Begin restore staff...";
            logWriter.Write(beginMethod, "General", 2);

            ws = GetWsProxy<UserWS>();

            try
            {
                ws.restoreStaffs(new restoreStaffs(ids));

            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;
                
                if (fe != null)
                {
                    throw fe;
                }

                // The failure is passed to the policy and then rethrown.
                ExceptionPolicy.HandleException(ex, "Server Policy");
                throw;
            }

            string endMethod = "End restore staff";
            logWriter.Write(endMethod, "General", 2);
        }

        public override staffVO updateStaff(staffVO staff)
        {
            string beginMethod = "Begin update staff...";
            logWriter.Write(beginMethod, "General", 2);

            ws = GetWsProxy<UserWS>();
            updateStaffResponse result = null;

            try
            {
                // There is no separate EndpointNotFoundException clause here. Such an exception is
                // caught by the general clause, and the check below rethrows it.
                result = ws.updateStaff(new updateStaff(staff));

            }
            catch (Exception ex)
            {
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;

                if (fe != null)
                {
                    throw fe;
                }

                if (!(ex as EndpointNotFoundException == null))
                {
                    throw ex as EndpointNotFoundException;
                }
                throw;
            }
            
            string endMethod = "End update staff";
            logWriter.Write(endMethod, "General", 2);
            
            return result.@return;
        }
        
        public override WSProxy.WcfUserService.roleVO getRole(int id)
        {
            // Has no exception handling, so any failure from the service reaches the caller as
            // thrown.
            ws = GetWsProxy<UserWS>();
            // The plain-int getRole overload is reached through the concrete client, so the proxy
            // must be a UserWSClient for this call to run.
            return (ws as UserWSClient).getRole(id);
        }

        public override WSProxy.WcfUserService.userLoginVO login(string channel)
        {           
            ws = GetWsProxy<UserWS>();
            // This local wsc hides the field of the same name, so the field keeps its earlier
            // value.
            UserWSClient wsc = ws as UserWSClient;
            userLoginVO _user_login = null;
            try
            {
                // When the proxy is not a UserWSClient, no call is made and null is returned.
                if (null != wsc)
                {
                    _user_login = wsc.login(channel);
                }

            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _user_login;
        }

        public override staffVO getStaffByCode(string code)
        {
            // Reuses the proxy already stored in ws, which may be one left by any earlier method.
            // GetWsProxy is called only when the field is null.
            if(ws == null)
            {
                ws = GetWsProxy<UserWS>();
            }

            getStaffByCode _request = new getStaffByCode();
            _request.code = code;
            // Not wrapped in try/catch, so service faults reach the caller untouched.
            getStaffByCodeResponse staff_record_respone = ws.getStaffByCode(_request);
            return staff_record_respone.@return;
        }

        public override staffVO getStaff(long id)
        {
            // Uses the same proxy reuse as getStaffByCode.
            if (ws == null)
            {
                ws = GetWsProxy<UserWS>();
            }

            getStaff _request = new getStaff();
            _request.id = id;
            getStaffResponse staff_record_respone = ws.getStaff(_request);
            return staff_record_respone.@return;
        }


        /// <summary>
        /// Looks the staff member up in the local entity database by user_name instead of calling
        /// the web service.
        /// </summary>
        public override staffVO getStaff(string userName)
        {
            staff_tbl currentStaff = null;
            staffVO currentStaffVO = null;
            List<String> counterCodes = new List<String>();

            try
            {
                // The context from CommonServicesProvider is disposed at the end of this using
                // block. All data, including the counter rows, is therefore copied into the
                // staffVO inside it.
                using (RmsEntities oCALDAVIOEntities = CommonServicesProvider.CALDAVIOEntities)
                {

                    IQueryable<staff_tbl> staffs = oCALDAVIOEntities.staff_tbl.Where(_user => _user.user_name == userName);
                    // Only an exact single match produces a result. With zero rows, or two or more
                    // rows for the same name, currentStaffVO stays null and null is returned.
                    // Count() and First() each run their own query.
                    if(staffs.Count() == 1) {
                        currentStaff = staffs.First();
                        currentStaffVO = new staffVO();
                        currentStaffVO.userName = currentStaff.user_name;
                        currentStaffVO.password = currentStaff.password;
                        currentStaffVO.staffCode = currentStaff.staff_code;
                        currentStaffVO.staffId = currentStaff.staff_id;
                        currentStaffVO.accountStatus = currentStaff.account_status;
                        currentStaffVO.title = currentStaff.title;
                        currentStaffVO.firstName = currentStaff.first_name;
                        currentStaffVO.lastName = currentStaff.last_name;
                        currentStaffVO.status = currentStaff.status;


                        // A staff member who is found always gets a counterCodes array; with no
                        // counter rows it is empty, not null. For example, two counter rows with
                        // codes A and B give a two-element array in enumeration order.
                        if (currentStaff.staff_counter_tbl != null && currentStaff.staff_counter_tbl.Count() > 0)
                        {
                            foreach (var staffCounter in currentStaff.staff_counter_tbl)
                            {
                                counterCodes.Add(staffCounter.counter_code);
                            }
                        }

                        currentStaffVO.counterCodes = counterCodes.ToArray();
                    }
                }
            }
                
            catch(Exception ex)
            {
                // The failure is logged at priority 3 when a logWriter exists, then rethrown, so
                // database errors still reach the caller.
                if (logWriter !=null)
                {
                    logWriter.Write(string.Format("An exception was thrown when gettting user information, Exception [{0}]", ex.ToString()), "General", 3);
                }
                throw ex;
            }
            return currentStaffVO; 
        }

        //ROLE
        public override WSProxy.WcfUserService.roleVO[] searchRole(WSProxy.WcfUserService.roleSCO searchCriteria)
        {
            // Has no try/catch; the response's @return is passed back as received.
            ws = GetWsProxy<UserWS>();
            searchRole _request = new searchRole();
            _request.searchCriteria = searchCriteria;
            return ws.searchRole(_request).@return;
        }

        public override int addRole(WSProxy.WcfUserService.roleVO role)
        {
            string beginMethod = "Begin add role...";
            logWriter.Write(beginMethod, "General", 2);

            ws = GetWsProxy<WSProxy.WcfUserService.UserWS>();


            try
            {
                // Returns the int carried in the response. No end message is logged, and
                // non-business exceptions are rethrown as caught.
                return ws.addRole(new addRole(role)).@return;

            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;
                if (fe != null)
                {
                    throw fe;
                }
                throw ex;

            }
        }
        public override void updateRole(WSProxy.WcfUserService.roleVO role)
        {
            try
            {
                // GetWsProxy is inside the try here, so a failure while obtaining the proxy also
                // passes through the catch clauses below.
                ws = GetWsProxy<WSProxy.WcfUserService.UserWS>();
                ws.updateRole(new updateRole(role));

            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;

                if (fe != null)
                {
                    throw fe;
                }
                throw ex;

            }

        }

        public override void deleteRole(int roleId)
        {
            try
            {
                // As in updateRole, obtaining the proxy is covered by the catch clauses.
                ws = GetWsProxy<WSProxy.WcfUserService.UserWS>();
                ws.deleteRole(new deleteRole(roleId));

            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                FaultException<BusinessException> fe = ex as FaultException<BusinessException>;

                if (fe != null)
                {
                    throw fe;
                }
                throw ex;

            }

        }

        public override WSProxy.WcfUserService.operationVO[] GetAllOperations(string channel)
        {
            WSProxy.WcfUserService.operationVO[] result = null;
            try
            {
                // Casts directly to UserWSClient to reach the overload that takes a channel. A
                // proxy of another type raises InvalidCastException, which the general clause
                // rethrows.
                result = ((WSProxy.WcfUserService.UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>()).getAllOperation(channel);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }



        public override void updatePassword(string newPass, string oldPass, string username)
        {
            //Call web service
            try
            {
                // Stores the proxy in the wsc field, which the sales-target methods also
                // overwrite.
                wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
                // Arguments are passed on in the order new password, old password, user name.
                wsc.updatePassword(newPass, oldPass, username);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override errorImportVO[] importSaleTarget(importSaleTarget isTarget)
        {
            try
            {
                ws = GetWsProxy<WSProxy.WcfUserService.UserWS>();
                // The caller builds the request object, and it is sent unchanged.
                return ws.importSaleTarget(isTarget).@return;
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override errorImportVO[] importPharmacySaleTarget(object[] importObject)
        {
            try
            {
                // Expects exactly three items: two file contents as byte arrays, then a value
                // whose ToString parses as a long. For example, { bytesA, bytesB, 42 } sends arg2
                // = 42. An array of any other length skips the call, and the method returns null.
                if (importObject.Count() == 3)
                {
                    importMSaleTarget isTarget = new importMSaleTarget();
                    isTarget.arg0 = new dataFile();
                    // as yields null for an item that is not a byte array, and that null is placed
                    // in the file field.
                    isTarget.arg0.file = importObject[0] as byte[];
                    isTarget.arg1 = new dataFile();
                    isTarget.arg1.file = importObject[1] as byte[];
                    // long.Parse throws on text that is not a whole number. The general clause
                    // below rethrows that exception.
                    isTarget.arg2 = long.Parse(importObject[2].ToString());

                    // ws is replaced only on the path where the call is made.
                    ws = GetWsProxy<WSProxy.WcfUserService.UserWS>();
                    return ws.importMSaleTarget(isTarget).@return;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }

        public override errorImportVO[] importStaff(importStaff iStaff)
        {
            try
            {
                ws = GetWsProxy<WSProxy.WcfUserService.UserWS>();
                return ws.importStaff(iStaff).@return;
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override saleTargetVO[] searchSalesTarget(WSProxy.WcfUserService.saleTargetSCO sco)
        {
            saleTargetVO[] result = null;
            try
            {
                wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
                // Returns whatever array the service sends; every exception is rethrown.
                result = wsc.searchSaleTarget(sco);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public override byte[] getSalesTargetExcelFile(long id)
        {
            byte[] result = null;
            try
            {
                wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
                dataFile df = wsc.getSaleTargetFile(id);
                // A null dataFile yields a null byte array instead of an exception.
                if (df != null)
                {
                    result = df.file;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public override void deleteSalesTarget(long id)
        {
            try
            {
                wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
                wsc.deleteSaleTarget(id);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override long countSalesTarget(WSProxy.WcfUserService.saleTargetSCO sco)
        {
            // Every exception is rethrown, so 0 is returned only when the service itself reports
            // 0.
            long result = 0;
            try
            {
                wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
                result = wsc.countSaleTarget(sco);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public override approvalVO[] searchPendingTask(approvalSCO pendingTaskSearch)
        {
            string beginMethod = "Begin search pending task...";
            logWriter.Write(beginMethod, "General", 2);
            // Obtained before the try, so an error from GetWsProxy or from the cast is not handled
            // below. This local wsc hides the field.
            UserWSClient wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();

            approvalVO[] result = null;
            try
            {
                result = wsc.searchApprovalPendingTask(pendingTaskSearch);
            }

            catch (Exception ex)
            {
                // Endpoint failures are rethrown without consulting the policy. Other exceptions
                // go to the policy; if it does not ask for a rethrow, the end message is logged
                // and null is returned.
                if (!(ex as EndpointNotFoundException == null))
                {
                    throw ex as EndpointNotFoundException;
                }

                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
                       

            string endMethod = "End search pending task";
            logWriter.Write(endMethod, "General", 2);

            return result;
        }

        public override long countPendingTasks(approvalSCO pendingTaskSearch)
        {
            string beginMethod = "Begin count goodsreceipt...";
            logWriter.Write(beginMethod, "General", 2);
            // As in searchPendingTask, the proxy is obtained outside the try and the local wsc
            // hides the field.
            UserWSClient wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();

            long result = 0;
            try
            {
                result = wsc.countApproval(pendingTaskSearch);
            }

            catch (Exception ex)
            {
                if (!(ex as EndpointNotFoundException == null))
                {
                    throw ex as EndpointNotFoundException;
                }

                // Handled as in searchPendingTask, except that a swallowed exception yields 0, the
                // same value as an empty count.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }


            string endMethod = "End count goodsreceipt";
            logWriter.Write(endMethod, "General", 2);

            return result;
        }

        public override void submitApproval(List<approvalVO> approvalVOs)
        {
            string beginMethod = "Begin submit approval flow...";
            logWriter.Write(beginMethod, "General", 2);
            UserWSClient wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
            try
            {
                // The list is copied to an array for the service call.
                wsc.submitApproval(approvalVOs.ToArray());
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            string endMethod = "End submit approval flow";
            logWriter.Write(endMethod, "General", 2);
        }

        public override void approveDocument(approvalVO approvalVO)
        {
            string beginMethod = "Begin approve request...";
            logWriter.Write(beginMethod, "General", 2);
            // The proxy is obtained outside the try, so errors raised while obtaining or casting
            // it are not caught here.
            UserWSClient wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
            try
            {
                wsc.approveDocument(approvalVO);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Logged only when approveDocument on the service returned without throwing.
            string endMethod = "End approve request";
            logWriter.Write(endMethod, "General", 2);
        }

        public override void rejectDocument(approvalVO approvalVO)
        {
            string beginMethod = "Begin reject request...";
            logWriter.Write(beginMethod, "General", 2);
            UserWSClient wsc = (UserWSClient)GetWsProxy<WSProxy.WcfUserService.UserWS>();
            try
            {
                wsc.rejectDocument(approvalVO);
            }
            catch (EndpointNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // As in approveDocument, the end message is written only on success.
            string endMethod = "End reject request";
            logWriter.Write(endMethod, "General", 2);
        }
    }
}
