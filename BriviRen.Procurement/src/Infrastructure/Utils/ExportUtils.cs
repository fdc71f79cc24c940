/*
 * Shows the outcome of an export to the user. The error handler first passes the exception to the
 * "Data Access Policy" exception policy, then shows a localized error message. Both handlers end
 * by detaching themselves from the sender, so one subscription reports only one export result.
 */
using System;
using System.ServiceModel;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Core;
using BriviRen.Common;
using BriviRen.Framework;
using BriviRen.Language;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using BriviRen.Security;
using BriviRen.UserCtrls.DialogHelper;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Procurement.Services; 

namespace BriviRen.Procurement.Infrastructure.Utils
{
    public class ExportUtils
    {
        public static void ShowIOViolation(object sender, ExportIOViolation Exc)
        {

            // The policy handles the exception before the dialog opens, so it runs even though the
            // dialog blocks until the user closes it.
            ExceptionPolicy.HandleException(Exc.Exception, "Data Access Policy");

            DialogHelper.ShowErrorMessage(Language.LanguageManager.GetResource("MSG_EXP_003"));
            UnRegister(sender, EventArgs.Empty);
        }

        public static void ExportSuccess(object sender, EventArgs e)
        {
            DialogHelper.ShowInformationMessage(LanguageManager.GetResource(LanguageKeys.DataSavedSuccess));
            UnRegister(sender, e);
        }

        private static void UnRegister(object sender, EventArgs e)
        {
            // The sender must be an IExportService; for any other sender nothing is detached and
            // both handlers stay subscribed.
            var service = sender as IExportService;
            if (service != null)
            {
                service.OnError -= ShowIOViolation;
                service.OnSuccess -= ExportSuccess;
            }
        }
    }

    public class ExportIOViolation : EventArgs
    {
        public Exception Exception { get; set; }
    }

}
