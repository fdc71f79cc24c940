/*
 * Sends plain-text email through one SmtpClient and one MailMessage held by each instance and
 * reused for every send. The constructor sets the server, port and SSL, then the sender address
 * and credentials. It creates the message before AddMailFrom runs, because that method does
 * nothing while either object is null. Each Send replaces the To, CC and attachment lists it is
 * given, sets subject and body, and sends synchronously. It returns true only when the send
 * completes. Failures are logged; a failed send also shows an error dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Utilities
{
    public class SendMailutils
    {
        private SmtpClient _smtp;
        private MailMessage _MailMessage;

        /// <summary>
        /// Errors here are only logged, so a half-built instance can leave _smtp or _MailMessage
        /// null. Send then returns false.
        /// </summary>
        public SendMailutils(string str_severMail, int port, string str_mailFrom, string str_pass,bool IsEnable_SSL=false)
        {
            try
            {
                _smtp = new SmtpClient();
                SetupMailServer(str_severMail, port, IsEnable_SSL);
                _MailMessage = new MailMessage();
                AddMailFrom(str_mailFrom, str_pass);
            }
            catch (Exception ex) { Logger.Write("An Exception SendMailutils Constructor " + ex.Message + "\n" + ex.StackTrace); }
        }
        public void SetupMailServer(string str_severMail, int port, bool IsEnable_SSL = false)
        {
            if (_smtp == null)
            {
                _smtp = new SmtpClient();
            }
            _smtp.Host = str_severMail;
            _smtp.Port = port;
            _smtp.EnableSsl = IsEnable_SSL;
        }
        private void AddAttachments(List<string> list_attachment)
        {
            if (_MailMessage == null)
                return;
            // The old attachments are disposed before clearing, which releases the files they
            // opened, so attachments from one send do not carry over to the next.
            foreach (Attachment old in _MailMessage.Attachments)
                old.Dispose();
            _MailMessage.Attachments.Clear();
            foreach (string filepath in list_attachment)
            {
                Attachment att = new Attachment(filepath);
                _MailMessage.Attachments.Add(att);
            }
        }
        private void AddMailTo(List<string> list_mailTo)
        {
            if (_MailMessage == null)
                return;
            // The recipient list is replaced, not added to. When Send gets a null list, this is
            // not called and the previous recipients stay.
            _MailMessage.To.Clear();
            foreach (string str_mailTo in list_mailTo)
            {
                _MailMessage.To.Add(str_mailTo);
            }
        }
        private void AddMailCC(List<string> list_mailCC)
        {
            if (_MailMessage == null)
                return;
            _MailMessage.CC.Clear();
            foreach (string str in list_mailCC)
            {
                _MailMessage.CC.Add(str);
            }
        }
        public void AddMailFrom(string str_mailFrom, string str_pass)
        {
            try
            {
                if (_smtp == null || _MailMessage == null)
                    return;
                _smtp.UseDefaultCredentials = false;
                // The sender address is also the login name for the SMTP credentials.
                _smtp.Credentials = new NetworkCredential(str_mailFrom, str_pass);
                _MailMessage.From = new MailAddress(str_mailFrom);
            }
            catch (Exception ex) { Logger.Write("An Exception SetUpMailFrom " + ex.Message + "\n" + ex.StackTrace); }
        }
        public static Boolean ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // A server certificate is accepted only when it reports no SSL policy errors.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Unsubscribes itself from the client that raised the event, and logs only failed sends,
        /// with category "General" and priority 3.
        /// </summary>
        private static void smtp_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (sender is SmtpClient)
                ((SmtpClient)sender).SendCompleted -= new SendCompletedEventHandler(smtp_SendCompleted);
            LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            if (e.Error != null)
            {
                if (logWriter != null)
                    logWriter.Write(String.Format("Send email result = [{0}], InnerException = [{1}] ", e.ToString(), (e.Error != null ? e.Error.ToString() : "")),
                                  "General", 3);
            }
        }
        public Boolean Send(string title, string content, List<string> list_Mailto, List<string> list_MailCC = null, List<string> list_Attachments = null)
        {
            Boolean bre = false;
            try
            {
                if (_smtp == null)
                    return bre;
                if (_MailMessage == null)
                    return bre;
                if (list_Mailto != null)
                    AddMailTo(list_Mailto);
                if (list_MailCC != null)
                    AddMailCC(list_MailCC);
                if (list_Attachments != null)
                    AddAttachments(list_Attachments);
                // This callback is set on ServicePointManager, so it applies to every connection
                // in the process, not only this mail client.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                _MailMessage.Subject = title;
                _MailMessage.Body = content;
                _MailMessage.IsBodyHtml = false;

                try
                {
                    // The send is synchronous, so the caller blocks until the server accepts or
                    // rejects the message.
                    _smtp.Send(_MailMessage);
                    bre=true;
                }
                catch(Exception ex)
                {
                    bre = false;
                    BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowErrorMessage(MivoLix.Views.Common.LanguageResource.GetLanguage("AddCustomerFeedback/CannotSendEmail"));
                    Logger.Write("#1 An Exception SendmailUtils::Send " + ex.Message + "\n" + ex.StackTrace);
                }
                
            }
            catch (Exception ex)
            {
                bre = false;
                Logger.Write("#0 An Exception SendmailUtils::Send " + ex.Message + "\n" + ex.StackTrace);
            }
            return bre;
        }
    }
}
