/*
 * Loads one customer complaint by its feedback number so it can be marked resolved, saved and
 * announced to staff. ReloadInformationComplainVO runs the search and replaces the shared
 * ComplaintVO with the first match. Resolved stamps completed status and an end date on
 * ComplaintVO, calls Submit, then creates staff reminders. Submit turns ComplaintVO and the staff,
 * type, category and priority pickers into a feedbackVO through GetFeebbackInfo, sends it, closes
 * the view and raises OnFeedbackEdited. SendMail reads the same state, so it sees whatever
 * Resolved left there.
 */
#region Using

using System;
using System.Linq;
using System.Windows.Forms;

using BriviRen.Common;
using BriviRen.Security;
using BriviRen.DBEntity;
using BriviRen.WSProxy;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Views.Common;
using MivoLix.Views.CRM.ValueObject;
using WCFCustomerService = BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Utilities;

#endregion

namespace MivoLix.Views.CRM
{
    public class EditComplaintViewModel : BaseComplaintModel
    {
        /// <summary>
        /// Search criteria, rebuilt from scratch on every reload.
        /// </summary>
        private feedbackSCO _feedbackSCO;

        public bool IsActionDescriptionReadOnly { get; set; }
        public bool CanViewList { get; set; }

        public EditComplaintViewModel() : base()
        {
            DisplayName = LanguageResource.EditCustomerComplaint;
            IconLogo = "../../../images/NavigatorIcon/NewIcon/customer_edit.png";

            // The permission is read once, here; CanViewList does not follow later permission
            // changes.
            this.Authorize();
        }

        #region Authorize

        private void Authorize()
        {
            this.CanViewList = securityService.Authorize(ListOperationName_New.V_Cust_Feedback_L);
        }

        #endregion

        public void ReloadInformationComplainVO()
        {
            _feedbackSCO = new feedbackSCO();
            // Only the first page is requested, capped at Constants.MAX_RECORD rows.
            _feedbackSCO.maxResult = Constants.MAX_RECORD;

            _feedbackSCO.feedbackNumber = ComplaintVO.feedbackNumber;
            _feedbackSCO.currentPage = 1;

            _feedbackSCO.feedbackCategory = -1;
            // This chained assignment gives feedbackType, priority and status the same -1 as
            // feedbackCategory, so the feedback number is the only criterion that varies.
            _feedbackSCO.feedbackType =
            _feedbackSCO.priority =
            _feedbackSCO.status = -1;

            feedbackVOView[] feedBackVoList = null;

            // Office terminals query the data service; every other client type reads through the
            // local customer service instead.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Office)
            {
                feedBackVoList = dataService.searchFeedback(_feedbackSCO);
            }
            else
            {
                feedBackVoList = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.ICustomerLocalService>().SearchCustomerFeedBack(_feedbackSCO).ToArray();
            }

            // With no match ComplaintVO keeps its current value; with several matches only the
            // first is used.
            if (feedBackVoList != null && feedBackVoList.Count<feedbackVOView>() > 0)
            {
                ComplaintVO = convertFeedbackVoViewToComplaintVO(feedBackVoList[0]);
            }
        }

        /// <summary>
        /// Reads customerVO, accountableStaffVO and assignedStaffVO directly, so the view must
        /// carry all three.
        /// </summary>
        private ComplaintVO convertFeedbackVoViewToComplaintVO(feedbackVOView feedbackVoView)
        {
            ComplaintVO returnVal = new ComplaintVO();

            returnVal.ComplaintID = feedbackVoView.feedbackId;

            returnVal.CustomerCode = feedbackVoView.customerVO.customerCode;
            returnVal.feedbackNumber = feedbackVoView.feedbackNumber;
            returnVal.StoreCode = feedbackVoView.storeCode;
            returnVal.StoreName = feedbackVoView.storeName;
            returnVal.AccountableStaff = feedbackVoView.accountableStaffVO.staffCode;
            returnVal.AssignedPerson = feedbackVoView.assignedStaffVO.staffCode;

            if (!String.IsNullOrEmpty(feedbackVoView.customerVO.FullName))
            {
                returnVal.CustomerName = feedbackVoView.customerVO.FullName;
            }
            else
            {
                // With no FullName the name becomes last name, space, first name: lastName "A" and
                // firstName "B" give "A B".
                returnVal.CustomerName = feedbackVoView.customerVO.lastName + " " + feedbackVoView.customerVO.firstName;
            }

            // Telephone starts unset and is built from tel2 and tel3: "555" and "1234" give
            // "555-1234", while tel3 alone gives "-1234" because appending to a null string yields
            // just the dash.
            if (!String.IsNullOrEmpty(feedbackVoView.customerVO.tel2))
            {
                returnVal.Telephone = feedbackVoView.customerVO.tel2;
            }

            if (!String.IsNullOrEmpty(feedbackVoView.customerVO.tel3))
            {
                returnVal.Telephone = returnVal.Telephone + "-" + feedbackVoView.customerVO.tel3;
            }

            returnVal.NotificationReceipt = feedbackVoView.receivedDate;

            // RequestedEnd is copied only when the service marks resolvedDate as present;
            // otherwise it keeps the new ComplaintVO's default.
            if (feedbackVoView.resolvedDateSpecified)
            {
                returnVal.RequestedEnd = feedbackVoView.resolvedDate;
            }

            returnVal.FeedbackDescription = feedbackVoView.description;
            returnVal.ActionDescription = feedbackVoView.actionDescription;

            return returnVal;
        }

        public void Resolved()
        {
            // The self-assignment passes the current text back through the ActionDescription
            // setter while validte is on, and validte is turned off again before the status
            // changes.
            ComplaintVO.validte = true;
            ComplaintVO.ActionDescription = ComplaintVO.ActionDescription;
            ComplaintVO.validte = false;
            ComplaintVO.StatusType = Constants.FEEDBACK_STATUS_COMPLETED_INT;
            // This timestamp becomes resolvedDate in GetFeebbackInfo and the date text that
            // SendMail sends.
            ComplaintVO.RequestedEnd = DateTime.Now;
            // Submit catches its own exceptions and skips saving when hasError is set, so the
            // reminders below are created in either case.
            Submit();

            var counter_number = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IMasterLocalService>().getCounterInfo().store_name;

            string reminderMsg = ComplaintVO.StoreCode + '-' + ComplaintVO.StoreName;

            // A complaint with no store code is labelled with the Office client type name
            // instead of "code-name".
            if (string.IsNullOrEmpty(ComplaintVO.StoreCode))
            {
                reminderMsg = string.Format(LanguageResource.GetLanguage("MSG_NOT_003"), ClientType.Office.ToString());
            }
            else
            {
                // Store code "S01" and name "Main" give "S01-Main", inserted into the MSG_NOT_003
                // template.
                reminderMsg = string.Format(LanguageResource.GetLanguage("MSG_NOT_003"), ComplaintVO.StoreCode + '-' + ComplaintVO.StoreName);
            }

            // The same message goes to both staff codes; if they are equal, that person gets two
            // reminders.
            Utilities.ReminderUtils.CreateNewReminderForStaff(ComplaintVO.AssignedPerson, reminderMsg, null);
            Utilities.ReminderUtils.CreateNewReminderForStaff(ComplaintVO.AccountableStaff, reminderMsg, null);
        }

        public bool SendMail()
        {
            // Unlike GetFeebbackInfo, this dereferences SelectedAccountableStaff and
            // SelectedAssignedPerson without checks, so both must be set. A null RequestedEnd
            // becomes an empty string through Nullable.ToString.
            bool blReturn = Utilities.SendMailWithTemplate.SendMailForResolvedCustommerFeedBack(
                "CustommerFeedBackResolved",
                ComplaintVO.RequestedEnd.ToString(),
                this.SelectedAccountableStaff.Name,
                this.SelectedAccountableStaff.Code,
                ComplaintVO.CustomerName,
                ComplaintVO.Telephone,
                ComplaintVO.FeedbackDescription,
                this.SelectedAssignedPerson.DisplayText,
                ComplaintVO.ActionDescription,
                null,
                null); ;

            return blReturn;
        }

        private void Submit()
        {
            try
            {
                // When the complaint has errors nothing is sent and the view stays open.
                if (!ComplaintVO.hasError)
                {
                    // create feedbackVO
                    feedbackVO input = GetFeebbackInfo();
                    // update
                    if (input != null)
                    {
                        try
                        {
                            // Only a counter (Standalone) terminal writes the complaint to its own local
                            // store before queuing it for upload.
                            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                            {
                                CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.ICustomerLocalService>().UpdateCustomerFeedback(input);
                            }
                            // The upload service receives the update on every client type, after
                            // the local write on counters.
                            CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.SyncUploadServices.ISyncUploadServices>().UpdateFeedback(input);
                            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_002"));
                        }
                        catch
                        (Exception ex)
                        {
                            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("Exception submit feedbackVO to server {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            // Rethrowing sends control to the outer catch, which shows
                            // MSG_DAT_003, so the exception is logged twice and the view is not
                            // closed.
                            throw;
                        }
                    }

                    // Closing and raising the event happen only after a send without exceptions.
                    this.TryClose(true);
                    if (OnFeedbackEdited != null)
                    {
                        OnFeedbackEdited();
                    }
                }
                // This reset runs only when no exception escaped; on the error path hasError keeps
                // its value.
                ComplaintVO.hasError = false;
            }
            catch (Exception ex)
            {
                string errorMsg = LanguageResource.GetLanguage("MSG_DAT_003");
                string strCaption = LanguageResource.GetLanguage("Message_ErrorCaption");
                DialogHelper.ShowErrorMessage(errorMsg);

                logWriter.Write(String.Format("AddComplaintViewModel::Submit() threw an exception ex [{0}]", ex.ToString()),
                            "General", 3);
            }
        }


        /// <summary>
        /// Each *Specified flag marks a value-type field as carrying a value; fields left false are
        /// treated as absent by the generated proxy.
        /// </summary>
        private feedbackVO GetFeebbackInfo()
        {
            feedbackVO returnVal = new feedbackVO();

            returnVal.storeCode = ComplaintVO.StoreCode;
            
            // This default from ComplaintVO is overwritten below when an assigned person is
            // selected in the picker.
            returnVal.assignedStaffCode = ComplaintVO.AssignedPerson;

            // The create date is set to now on every update, not kept from the original record.
            returnVal.createDate = DateTime.Now;
            returnVal.createDateSpecified = true;

            returnVal.feedbackNumber = ComplaintVO.feedbackNumber;

            returnVal.feedbackId = ComplaintVO.ComplaintID;
            returnVal.feedbackIdSpecified = true;

            returnVal.customerCode = ComplaintVO.CustomerCode;

            // set accountableStaff
            if (SelectedAccountableStaff != null)
                returnVal.accountableStaffCode = SelectedAccountableStaff.Code;

            // set assigned
            if (SelectedAssignedPerson != null)
                returnVal.assignedStaffCode = SelectedAssignedPerson.Code;

            if (ComplaintVO.NotificationReceipt.HasValue)
            {
                returnVal.receivedDate = ComplaintVO.NotificationReceipt.Value;
                returnVal.receivedDateSpecified = true;
            }

            if (ComplaintVO.RequestedEnd.HasValue)
            {
                returnVal.resolvedDate = ComplaintVO.RequestedEnd.Value;
                returnVal.resolvedDateSpecified = true;
            }

            if (SelectedFeedbackType != null)
            {
                // int.Parse throws FormatException on a non-numeric code; Submit's outer catch
                // turns that into the error dialog.
                returnVal.feedbackType = int.Parse(SelectedFeedbackType.code);
                returnVal.feedbackTypeSpecified = true;
            }

            if (SelectedCategoryType != null)
            {
                returnVal.feedbackCategory = int.Parse(SelectedCategoryType.code);
                returnVal.feedbackCategorySpecified = true;
            }

            if (SelectedPriorityType != null)
            {
                returnVal.priority = int.Parse(SelectedPriorityType.code);
                returnVal.prioritySpecified = true;
            }

            returnVal.status = ComplaintVO.StatusType;
            returnVal.statusSpecified = true;
            // Both note and description receive the feedback description text.
            returnVal.note = ComplaintVO.FeedbackDescription;
            returnVal.description = ComplaintVO.FeedbackDescription;
            returnVal.actionDescription = ComplaintVO.ActionDescription;
            // Always false here, so an edit never flags the complaint as deleted.
            returnVal.deleteFlag = false;

            return returnVal;

        }

        public delegate void FeedbackEditedHandler();
        /// <summary>
        /// Raised by Submit after a successful send and close, with no arguments; handlers must
        /// reload whatever they need.
        /// </summary>
        public event FeedbackEditedHandler OnFeedbackEdited;
    }
}
