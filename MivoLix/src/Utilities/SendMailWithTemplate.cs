/*
 * Builds and sends a templated notification email about a customer feedback record, in one version
 * for newly raised feedback and one for resolved feedback. Each method reads the SMTP settings for
 * the terminal's division and client type. It looks up one staff code through the user service,
 * collects an address from each returned staff record, loads the named template's Subject and
 * Body, and fills the body's bracketed placeholders. It then adds the counter's store code and
 * name and hands everything to SendMailutils. Any exception is logged to the "General" category,
 * and the method then returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.Services.LocalService;
namespace MivoLix.Utilities
{
    /// <summary>
    /// Holds no state of its own; both methods are static and resolve their services from the
    /// container on each call, so they can be called in any order.
    /// </summary>
    public class SendMailWithTemplate
    {
        /// <summary>
        /// Send Mail For the New Custommer FeedBack
        /// </summary>
        /// <param name="MailTemplate">Mail template name</param>
        /// <param name="AssignedPerson_Code">Assigned PersonCode</param>
        /// <param name="AssignedPerson_Name">Assigned PersonName</param>
        /// <param name="CustomerName">Receiver Custommer Name</param>
        /// <param name="Telephone">Receiver Custommer Phone</param>
        /// <param name="FeedbackDescription">FeedBack Description</param>
        /// <param name="AccountableStaff_DisplayText">Accountable Staff Code-Name</param>
        public static bool SendMailForNewCustommerFeedBack(string MailTemplate,
                                                           string AssignedPerson_Code,
                                                           string AssignedPerson_Name,
                                                           string CustomerName,
                                                           string Telephone,
                                                           string FeedbackDescription,
                                                           string AccountableStaff_DisplayText,
                                                           List<string> list_MailCC = null,
                                                           List<string> list_Attachments = null)
        {
            // Stays false unless SendMailutils.Send is reached, so no matching staff, no usable
            // address, a null template, an empty body or an exception all return false without
            // sending.
            bool bool_SendResult = false;
            EMailConfig eMailConfig = null;
            SendMailutils sendMailutils = null;
            List<string> list_MailTo;
            try
            {
                //Get Default SMPT Server Setting
                eMailConfig = ReadDivisionConfigFile.GetMailConfigInfo(Config.GetInstance.Terminal.Division, Config.GetInstance.Terminal.ClientType);
                // If GetMailConfigInfo returns null, reading its properties throws a
                // NullReferenceException, which the outer catch logs before the method returns
                // false.
                sendMailutils = new SendMailutils(eMailConfig.SmtpServer, eMailConfig.SmtpPort, eMailConfig.FromAddress, eMailConfig.Password, eMailConfig.EnableSSL);
                list_MailTo = new List<string>();

                #region Get AssignedPerson Email Address
                // Resolved per call from the container rather than held in a field, so each send
                // sees whatever registration is current.
                BriviRen.Services.UserServices.IUserService userService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>();
                string email;
                BriviRen.WSProxy.WcfUserService.staffSCO staffSCO = new BriviRen.WSProxy.WcfUserService.staffSCO();
                BriviRen.WSProxy.WcfUserService.searchTextVO staffCode = new BriviRen.WSProxy.WcfUserService.searchTextVO();
                // The filter matches on equality with the assigned person's code, so only staff
                // whose code equals it are returned; every returned record adds at most one
                // recipient.
                staffCode.eq = AssignedPerson_Code;
                staffSCO.staffCode = staffCode;
                BriviRen.WSProxy.WcfUserService.staffVO[] arr_staffVo = userService.searchStaff(staffSCO);
                if (arr_staffVo != null)
                {
                    foreach (BriviRen.WSProxy.WcfUserService.staffVO staffVO in arr_staffVo)
                    {
                        // email2 is a fallback: a record with email1 empty and email2 set
                        // contributes email2, and a record with both null or empty contributes
                        // nothing. Repeated addresses across records are not removed.
                        email = staffVO.email1;
                        if (string.IsNullOrEmpty(email))
                        {
                            email = staffVO.email2;
                        }
                        if (!string.IsNullOrEmpty(email))
                        {
                            list_MailTo.Add(email);
                        }
                    }
                    // The template is only read once at least one recipient exists; with zero
                    // addresses the method returns false without touching the template.
                    if (list_MailTo.Count > 0)
                    {
                        Dictionary<string, string> dict_MailTemplate = ReadDivisionConfigFile.GetMailTemplateInfo(MailTemplate);
                        if (dict_MailTemplate != null)
                        {
                            string Mail_Subject = string.Empty;
                            string Mail_Body = string.Empty;

                            // Only the exact, case-sensitive keys "Subject" and "Body" are taken
                            // and any other keys are ignored; a missing Subject leaves the subject
                            // empty but does not stop the send.
                            foreach (var item in dict_MailTemplate)
                            {
                                if (item.Key == "Subject")
                                {
                                    Mail_Subject = item.Value;
                                }
                                if (item.Key == "Body")
                                {
                                    Mail_Body = item.Value;
                                }
                            }

                            // An empty or missing Body ends the method without sending, even when
                            // a Subject was found.
                            if (!string.IsNullOrEmpty(Mail_Body))
                            {
                                //Get Assigned Name Code-Name
                                string assignedPersonName = AssignedPerson_Name;
                                // string.Replace swaps every occurrence and matches
                                // case-sensitively, so a template must use the bracketed text
                                // exactly; a null value removes the placeholder instead of
                                // inserting anything.
                                Mail_Body = Mail_Body.Replace("[Assigned Person Name]", assignedPersonName);//Assigned Name Code-Name
                                //Customer Name
                                string customerName = CustomerName;
                                Mail_Body = Mail_Body.Replace("[Customer Name]", customerName);
                                //Customer Phone
                                string customerPhone = Telephone;
                                Mail_Body = Mail_Body.Replace("[Customer Phone]", customerPhone);
                                //Feedback Description
                                string feedbackDescription = FeedbackDescription;
                                Mail_Body = Mail_Body.Replace("[Feedback Description]", feedbackDescription);
                                //Accoutable Staff Code-Name
                                string accountableStaffText = AccountableStaff_DisplayText;
                                // This placeholder is matched character for character, including
                                // its spelling, so templates must contain exactly "[Accoutable
                                // Staff ID-Name]" for the display text to appear.
                                Mail_Body = Mail_Body.Replace("[Accoutable Staff ID-Name]", accountableStaffText);
                                //Counter ID-Name
                                try
                                {
                                    // Kept in its own try so a failed counter lookup only logs and
                                    // leaves "[Counter Code-Counter Name]" untouched in the body
                                    // while the mail is still sent. For example, store_code "S01"
                                    // and store_name "Main" become "S01-Main".
                                    BriviRen.DBEntity.db_server_tbl db_server_tbl = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                                    string storeCode = db_server_tbl.store_code;
                                    string storeName = db_server_tbl.store_name;
                                    Mail_Body = Mail_Body.Replace("[Counter Code-Counter Name]", storeCode + "-" + storeName);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Write(string.Format("Exception on SendMail() Details: query db_server_tbl from local {0}\n{1}", ex.Message, ex.StackTrace), "General");
                                }

                                // The return value of Send becomes the method's result; the CC
                                // list and attachments are passed through as given, including null
                                // when the caller omitted them.
                                bool_SendResult = sendMailutils.Send(Mail_Subject, Mail_Body, list_MailTo, list_MailCC, list_Attachments);
                            }
                        }

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace of any failure in config loading, staff search,
                // template reading or sending, and leaves bool_SendResult at false.
                Logger.Write(string.Format("Exception on SendMail() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            eMailConfig = null;
            sendMailutils = null;
            list_MailTo = null;
            return bool_SendResult;
        }

        /// <summary>
        /// Send Mail For the Resolved Custommer FeedBack
        /// </summary>
        /// <param name="MailTemplate">Mail template name</param>
        /// <param name="Accountable_Staff_Name">Accountable Staff Name</param>
        /// <param name="Accountable_Staff_Code">Accountable Staff Code</param>
        /// <param name="Request_End_Date" >End Date</param>
        /// <param name="CustomerName">Receiver Custommer Name</param>
        /// <param name="Telephone">Receiver Custommer Phone</param>
        /// <param name="FeedbackDescription">FeedBack Description</param>
        /// <param name="Assigned_Person_ID_Name" > Assigned Person ID-Name</param>
        /// <param name="Action_Description" >Action Description</param>
        public static bool SendMailForResolvedCustommerFeedBack(string MailTemplate,
                                                          string Request_End_Date,
                                                           string Accountable_Staff_Name,
                                                            string Accountable_Staff_Code,
                                                            string CustomerName,
                                                            string Telephone,
                                                            string FeedbackDescription,
                                                            string Assigned_Person_ID_Name,
                                                            string Action_Description,
                                                              List<string> list_MailCC = null,
                                                              List<string> list_Attachments = null)
        {
            // Stays false on every path that stops before Send, exactly as in the new-feedback
            // method.
            bool bool_SendResult = false;
            EMailConfig eMailConfig = null;
            SendMailutils sendMailutils = null;
            List<string> list_MailTo;
            try
            {
                //Get Default SMPT Server Setting
                eMailConfig = ReadDivisionConfigFile.GetMailConfigInfo(Config.GetInstance.Terminal.Division, Config.GetInstance.Terminal.ClientType);
                // The SMTP settings come from the same division and client-type lookup, so both
                // kinds of mail leave from the same server and sender account.
                sendMailutils = new SendMailutils(eMailConfig.SmtpServer, eMailConfig.SmtpPort, eMailConfig.FromAddress, eMailConfig.Password, eMailConfig.EnableSSL);
                list_MailTo = new List<string>();

                #region Get Accountable PersonID Email Address
                BriviRen.Services.UserServices.IUserService userService = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>();
                string email;
                BriviRen.WSProxy.WcfUserService.staffSCO staffSCO = new BriviRen.WSProxy.WcfUserService.staffSCO();
                BriviRen.WSProxy.WcfUserService.searchTextVO staffCode = new BriviRen.WSProxy.WcfUserService.searchTextVO();
                // Recipients here are the accountable staff found by Accountable_Staff_Code;
                // Accountable_Staff_Name is only written into the body and plays no part in
                // choosing addresses.
                staffCode.eq = Accountable_Staff_Code;
                staffSCO.staffCode = staffCode;
                BriviRen.WSProxy.WcfUserService.staffVO[] arr_staffVo = userService.searchStaff(staffSCO);
                if (arr_staffVo != null)
                {
                    foreach (BriviRen.WSProxy.WcfUserService.staffVO staffVO in arr_staffVo)
                    {
                        // Same fallback as the new-feedback method: email2 is used only when
                        // email1 is null or empty, and records with neither are skipped.
                        email = staffVO.email1;
                        if (string.IsNullOrEmpty(email))
                        {
                            email = staffVO.email2;
                        }
                        if (!string.IsNullOrEmpty(email))
                        {
                            list_MailTo.Add(email);
                        }
                    }
                    // With no address collected the template is not read and the method returns
                    // false.
                    if (list_MailTo.Count > 0)
                    {
                        Dictionary<string, string> dict_MailTemplate = ReadDivisionConfigFile.GetMailTemplateInfo(MailTemplate);
                        if (dict_MailTemplate != null)
                        {
                            string Mail_Subject = string.Empty;
                            string Mail_Body = string.Empty;

                            // Only "Subject" and "Body" keys are read; other template entries have
                            // no effect on the mail.
                            foreach (var item in dict_MailTemplate)
                            {
                                if (item.Key == "Subject")
                                {
                                    Mail_Subject = item.Value;
                                }
                                if (item.Key == "Body")
                                {
                                    Mail_Body = item.Value;
                                }
                            }

                            // Nothing is sent when the template has no Body text.
                            if (!string.IsNullOrEmpty(Mail_Body))
                            {
                                //Accountable Staff Name
                                string accountableStaffName = Accountable_Staff_Name;
                                // Uses "[Accountable Staff Name]" where the new-feedback template
                                // uses an assigned-person placeholder, so the two templates need
                                // different placeholder sets to be filled fully.
                                Mail_Body = Mail_Body.Replace("[Accountable Staff Name]", accountableStaffName);//Accountable Name Code-Name
                                //Customer Name
                                string customerName = CustomerName;
                                Mail_Body = Mail_Body.Replace("[Customer Name]", customerName);
                                //Customer Phone
                                string customerPhone = Telephone;
                                Mail_Body = Mail_Body.Replace("[Customer Phone]", customerPhone);
                                //Feedback Description
                                string feedbackDescription = FeedbackDescription;
                                Mail_Body = Mail_Body.Replace("[Feedback Description]", feedbackDescription);
                                //Assigned Person ID-Name
                                string assignedPersonIdName = Assigned_Person_ID_Name;
                                // This body takes the assigned person's ID-Name as a single
                                // caller-built string rather than looking it up.
                                Mail_Body = Mail_Body.Replace("[Assigned Person ID-Name]", assignedPersonIdName);
                                //Action Description
                                string actionDescription = Action_Description;
                                Mail_Body = Mail_Body.Replace("[Action Description]", actionDescription);
                                //Request End Date
                                string requestEndDate = Request_End_Date;
                                // Request_End_Date is inserted verbatim, so any date formatting
                                // must already be applied by the caller.
                                Mail_Body = Mail_Body.Replace("[Request End Date]", requestEndDate);
                                try
                                {
                                    // Same counter lookup as the new-feedback method: a failure is
                                    // logged and the placeholder stays in the body, but the mail
                                    // still goes out.
                                    BriviRen.DBEntity.db_server_tbl db_server_tbl = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                                    string storeCode = db_server_tbl.store_code;
                                    string storeName = db_server_tbl.store_name;
                                    Mail_Body = Mail_Body.Replace("[Counter Code-Counter Name]", storeCode + "-" + storeName);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Write(string.Format("Exception on SendMail() Details: query db_server_tbl from local {0}\n{1}", ex.Message, ex.StackTrace), "General");
                                }

                                // CC and attachment lists are forwarded unchanged, and Send's
                                // result is returned to the caller.
                                bool_SendResult = sendMailutils.Send(Mail_Subject, Mail_Body, list_MailTo, list_MailCC, list_Attachments);
                            }
                        }

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from configuration, staff search, template reading or sending ends
                // here with a log entry and a false return.
                Logger.Write(string.Format("Exception on SendMail() {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
            eMailConfig = null;
            sendMailutils = null;
            list_MailTo = null;
            return bool_SendResult;
        }
    }
}
