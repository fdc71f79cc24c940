/*
 * View model for editing a return request, holding a Status text and two permission flags. On
 * every assignment, Status raises a change notice. The constructor resolves the security service
 * from the shared container and asks it to authorize the return request list operation. It keeps
 * the answer in CanViewList and then announces both flags.
 */
using Caliburn.Micro;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Common;
using BriviRen.UserCtrls.ImageButton;
using BriviRen.Framework;
using System.Windows;
using DevExpress.Xpf.RichEdit;
using BriviRen.WSProxy;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DevExpress.Xpf.Core;
using BriviRen.Language;

namespace MivoLix.Views.StockInventory.TransferRequest
{
    public class ReturnRequestEditViewModel : MDITabViewBase
    {
        public string _status;
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                // Uses the property name as a literal string, so renaming Status also means
                // changing this text.
                NotifyOfPropertyChange("Status");


            }
        }

        private bool CanApprove { get; set; }

        private bool CanViewList { get; set; }

        public ReturnRequestEditViewModel()
        {
            var securitySvc = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            CanViewList = securitySvc.Authorize(ListOperationName_New.V_Return_Req_L);
            NotifyOfPropertyChange(() => CanViewList);
            NotifyOfPropertyChange(() => CanApprove);
        }
    }
}
