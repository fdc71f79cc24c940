/*
 * Backs the add-complaint screen. It wires auto-complete to the customer code, name and phone
 * boxes, looks up a customer when Return is pressed in one of them, builds a feedbackVO from
 * ComplaintVO and the selected list items, and submits it. The three search handlers and the
 * advanced-search callback fill ComplaintVO's customer fields while IsClear is false and
 * auto-complete is switched off through the SetAutoCompleteStatus event, so ChangeNameTextbox does
 * not wipe the fields being filled. Submit runs Check, then GetFeebbackInfo, saves the result,
 * raises a staff reminder and closes the screen. The terminal's ClientType picks between the local
 * data path and the server data path.
 */
using Caliburn.Micro;
using dragonz.actb.core;
using BriviRen.Framework;
using BriviRen.Services.SyncUploadServices;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;

using MivoLix.Views.AdvanceSearch;


using MivoLix.Utilities;
using MivoLix.Views.CRM.ValueObject;

using BriviRen.UserCtrls.AutoComplete;

using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Common;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using DevExpress.Xpf.Grid;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.DBEntity;
using BriviRen.Services.LocalService;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;

namespace MivoLix.Views.CRM
{
    public class AddComplaintViewModel : BaseComplaintModel
    {
        #region Declare

        /// <summary>
        /// Backing field for CanShowHint; the constructor sets it to true before any binding reads
        /// it.
        /// </summary>
        private bool _isShowHint;
        /// <summary>
        /// Set once in the constructor: false on a Counter terminal, which loads local data, and
        /// true for every other client type.
        /// </summary>
        public bool IsServer;

        #endregion Declare

        /// <summary>
        /// Each AutoCompleteManager is created only while its slot on the view is still null, so a
        /// repeated Loaded event keeps the existing manager instead of attaching a second one to
        /// the same TextBox. Every manager takes its suggestions from the matching view provider
        /// and runs asynchronously with auto-append on.
        /// </summary>
        public void UserControl_Loaded(AddComplaintView view)
        {
            if (view._acmCustomerCodeSuggestion == null)
            {
                view._acmCustomerCodeSuggestion = new AutoCompleteManager(view.FindName("m_txtCustomerID") as System.Windows.Controls.TextBox);
                view._acmCustomerCodeSuggestion.DataProvider = view.CustomerCodeSuggestion;
                view._acmCustomerCodeSuggestion.Asynchronous = true;
                view._acmCustomerCodeSuggestion.AutoAppend = true;
            }

            if (view._acmCustomerNameSuggestion == null)
            {
                view._acmCustomerNameSuggestion = new AutoCompleteManager(view.FindName("m_txtCustomerName") as System.Windows.Controls.TextBox);
                view._acmCustomerNameSuggestion.DataProvider = view.CustomerNameSuggestion;
                view._acmCustomerNameSuggestion.Asynchronous = true;
                view._acmCustomerNameSuggestion.AutoAppend = true;
            }
            if (view._acmCustomerPhoneSuggestion == null)
            {
                view._acmCustomerPhoneSuggestion = new AutoCompleteManager(view.FindName("m_txtCustomerPhone") as System.Windows.Controls.TextBox);
                view._acmCustomerPhoneSuggestion.DataProvider = view.CustomerPhoneSuggestion;
                view._acmCustomerPhoneSuggestion.Asynchronous = true;
                view._acmCustomerPhoneSuggestion.AutoAppend = true;
            }
        }

        #region User Rights

        /// <summary>
        /// Filled by Authorize from the security service; true only if the user holds the customer
        /// feedback list right.
        /// </summary>
        public bool CanViewList { get; set; }

        #endregion User Rights

        #region Business Logic
        /// <summary>
        /// Reacts only to Return in the name box. It searches by the trimmed name and acts on the
        /// result count: one match fills the code and phone here, several matches open the
        /// advanced-search dialog and let OnCustomer_SelectionChanged fill the fields, and zero
        /// matches change nothing. Any exception, including the one thrown for a non-KeyEventArgs
        /// argument, is only logged.
        /// </summary>
        public void SearchCustomerByName(object obj)
        {
            try
            {
                if (obj is KeyEventArgs)
                {
                    var e = (KeyEventArgs)obj;
                    if (Key.Return == e.Key)
                    {
                        var searchFrom = new CustomerAdvanceSearch_DlgModel(true);
                        searchFrom.FullName = ComplaintVO.CustomerName.Trim();
                        searchFrom.Search(true);
                        if (1 == searchFrom.Result.Count)
                        {
                            // IsClear is lowered and the code and phone auto-complete is switched
                            // off before the fields are written, so the text-changed handler
                            // neither clears the other fields nor pops up suggestions. Both are
                            // restored once the fields are filled.
                            IsClear = false;
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, false);
                            ComplaintVO.CustomerCode = searchFrom.Result[0].customerCode;
                            // The phone is rebuilt from tel2 and tel3. For example, tel2 "0901"
                            // and tel3 "0902" give "0901-0902", and an empty tel2 with tel3 "0902"
                            // gives "-0902". A whitespace-only tel2 is skipped, while tel3 is
                            // appended unless it is null or empty.
                            ComplaintVO.Telephone = String.Empty;
                            if (!String.IsNullOrWhiteSpace(searchFrom.Result[0].tel2))
                            {
                                ComplaintVO.Telephone = searchFrom.Result[0].tel2;
                            }
                            if (!string.IsNullOrEmpty(searchFrom.Result[0].tel3))
                            {
                                ComplaintVO.Telephone += "-" + searchFrom.Result[0].tel3;
                            }
                            // Any line break carried in the stored phone numbers is replaced with
                            // the POS separator, so the value fits on one line.
                            ComplaintVO.Telephone = ComplaintVO.Telephone.Replace("\r\n", PoSHelper.SEPARATOR);
                            IsClear = true;
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, true);
                        }
                        else if (1 < searchFrom.Result.Count)
                        {
                            // The dialog reports the user's choice through CustomerSelected, which
                            // fills the fields in OnCustomer_SelectionChanged.
                            searchFrom.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(OnCustomer_SelectionChanged);
                            MainView.WindowManager.ShowDialog(searchFrom);
                        }
                    }
                }
                else
                {
                    throw new Exception("Parameter must not be null");
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("[POS] Exception while calling SearchCustomerByName, ex = [{0}]", ex.ToString()), "General", 3);
                return;
            }
        }
        /// <summary>
        /// Same flow as SearchCustomerByName, but it searches by the entered code and, on a single
        /// match, fills the name as "lastName firstName" and rebuilds the phone, with the name and
        /// phone auto-complete switched off meanwhile.
        /// </summary>
        public void SearchCustomerByCode(object obj)
        {
            try
            {
                if (obj is KeyEventArgs)
                {
                    var e = (KeyEventArgs)obj;
                    if (Key.Return == e.Key)
                    {
                        var searchFrom = new CustomerAdvanceSearch_DlgModel(true);
                        searchFrom.Code = ComplaintVO.CustomerCode;
                        searchFrom.Search(true);
                        if (1 == searchFrom.Result.Count)
                        {
                            IsClear = false;
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, false);
                            ComplaintVO.CustomerName = searchFrom.Result[0].lastName + " " + searchFrom.Result[0].firstName;
                            ComplaintVO.Telephone = String.Empty;
                            if (!String.IsNullOrWhiteSpace(searchFrom.Result[0].tel2))
                            {
                                ComplaintVO.Telephone = searchFrom.Result[0].tel2;
                            }
                            if (!string.IsNullOrEmpty(searchFrom.Result[0].tel3))
                            {
                                ComplaintVO.Telephone += "-" + searchFrom.Result[0].tel3;
                            }
                            ComplaintVO.Telephone = ComplaintVO.Telephone.Replace("\r\n", PoSHelper.SEPARATOR);
                            IsClear = true;
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, true);
                        }
                        else if (1 < searchFrom.Result.Count)
                        {
                            searchFrom.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(OnCustomer_SelectionChanged);
                            MainView.WindowManager.ShowDialog(searchFrom);
                        }
                    }
                }
                else
                {
                    throw new Exception("Parameter must not be null");
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("[POS] Exception while calling SearchCustomerByName, ex = [{0}]", ex.ToString()), "General", 3);
                return;
            }
        }

        /// <summary>
        /// Delegates to the main view, passing this model so that the chosen customer can be
        /// written back into it.
        /// </summary>
        public void Open_AdvanceSearchCustomer()
        {
            MainView.Open_AdvanceSearchCustomer(this);
        }

        /// <summary>
        /// Callback for the advanced-search dialog. It writes the selected customer's code, full
        /// name and phone into ComplaintVO with IsClear lowered and all three auto-complete boxes
        /// switched off. Unlike the search handlers, it does not replace line breaks in the phone.
        /// After that it closes the dialog that raised the event, and any failure while closing is
        /// logged while the filled fields are kept.
        /// </summary>
        public void OnCustomer_SelectionChanged(object sender, customerVO selectedCustomer)
        {
            this.IsClear = false;
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, false);
            ComplaintVO.CustomerCode = selectedCustomer.customerCode;
            ComplaintVO.CustomerName = selectedCustomer.fullName;
            ComplaintVO.Telephone = String.Empty;
            if (!string.IsNullOrEmpty(selectedCustomer.tel2))
            {
                ComplaintVO.Telephone = selectedCustomer.tel2;
            }
            if (!string.IsNullOrEmpty(selectedCustomer.tel3))
            {
                ComplaintVO.Telephone += "-" + selectedCustomer.tel3;
            }
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, true);
            this.IsClear = true;
            try
            {
                ((Screen)(sender as CustomerAdvanceSearch_DlgModel)).TryClose();
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("An exception in close CustomerAdvanceSearch_DlgModel : {0}\n{1}", ex.Message, ex.StackTrace), "General");
            }
        }
        #endregion Business Logic

        /// <summary>
        /// To check wherther control will show the hint in the beginning or not, default is being shown
        /// </summary>
        public bool CanShowHint
        {
            get
            {
                return _isShowHint;
            }
            set
            {
                _isShowHint = value;
                // The lambda gives Caliburn the property name, so bindings to CanShowHint refresh.
                NotifyOfPropertyChange(() => CanShowHint);
            }
        }

        /// <summary>
        /// IsClear starts true so that typing in a customer box clears the other two fields from
        /// the beginning. Authorize runs before any data load, and a fresh ComplaintVO exists
        /// before the ClientType check picks between local loading and server loading.
        /// </summary>
        public AddComplaintViewModel()
        {
            this._isShowHint = true;
            IsActionDescriptionReadOnly = false;
            this.IsClear = true;

            DisplayName = LanguageResource.AddCustomerComplaint;
            IconLogo = "../../../images/NavigatorIcon/NewIcon/customer_add.png";
            Authorize();
            ComplaintVO = new ComplaintVO(true);
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                LoadData_Local();
                IsServer = false;
            }
            else
            {
                LoadData();
                IsServer = true;
            }
        }

        #region Security
        private void Authorize()
        {
            // The right is read once here; changing rights later does not update CanViewList on an
            // open screen.
            CanViewList = securityService.Authorize(ListOperationName_New.V_Cust_Feedback_L);
        }
        #endregion

        #region Action Description
        /// <summary>
        /// Backing field for IsActionDescriptionReadOnly; the constructor sets it to false, so the
        /// action description starts editable.
        /// </summary>
        private bool _isActionDescriptionReadOnly;
        public bool IsActionDescriptionReadOnly
        {
            get { return _isActionDescriptionReadOnly; }
            set
            {
                _isActionDescriptionReadOnly = value;
                NotifyOfPropertyChange("IsActionDescriptionReadOnly");
            }
        }

        /// <summary>
        /// Backing field for IsBtnResolvedEnable; ActionDescription_OnTextChange keeps it in step
        /// with whether an action description has been entered.
        /// </summary>
        private bool _isBtnResolvedEnable;
        public bool IsBtnResolvedEnable
        {
            get { return _isBtnResolvedEnable; }
            set
            {
                _isBtnResolvedEnable = value;
                NotifyOfPropertyChange("IsBtnResolvedEnable");
            }
        }
        #endregion

        /// <summary>
        /// Gate read by ChangeNameTextbox: while false, edits to the customer boxes leave the other
        /// two fields as they are.
        /// </summary>
        public bool IsClear { get; set; }

        /// <summary>
        /// Maps ComplaintVO and the selected list items onto a new feedbackVO. A Counter terminal
        /// also generates the feedback number and fills the store code from the local counter
        /// record; other clients leave both unset. Each optional value member is paired with its
        /// *Specified flag, because the XML-serialised proxy sends such a value only when that flag
        /// is true.
        /// </summary>
        public BriviRen.WSProxy.WcfCustomerService.feedbackVO GetFeebbackInfo()
        {
            feedbackVO l_FeedbackVO = new BriviRen.WSProxy.WcfCustomerService.feedbackVO();

            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                String id= BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GenerateID("F", BriviRen.Framework.Config.GetInstance.Store.DBCode, 20);
                l_FeedbackVO.feedbackNumber = id;
                db_server_tbl sv= BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                String store_code = sv.store_code;
                l_FeedbackVO.storeCode = store_code;
            }


            DateTime now = DateTime.Now;
            // Drops the sub-second part, so 10:15:30.789 is stored as 10:15:30.
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            l_FeedbackVO.createDate = now;
            l_FeedbackVO.createDateSpecified = true;

            l_FeedbackVO.feedbackId = ComplaintVO.ComplaintID;
            l_FeedbackVO.feedbackIdSpecified = true;

            l_FeedbackVO.customerCode = ComplaintVO.CustomerCode;

            if (SelectedAccountableStaff != null)
            {
                l_FeedbackVO.accountableStaffCode = SelectedAccountableStaff.Code;
            }

            if (this.SelectedAssignedPerson != null)
            {
                l_FeedbackVO.assignedStaffCode = this.SelectedAssignedPerson.Code;
            }

            if (ComplaintVO.NotificationReceipt.HasValue)
            {
                l_FeedbackVO.receivedDate = (DateTime)ComplaintVO.NotificationReceipt;
                l_FeedbackVO.receivedDateSpecified = true;
            }

            if (ComplaintVO.RequestedEnd.HasValue)
            {
                l_FeedbackVO.resolvedDate = (DateTime)ComplaintVO.RequestedEnd;
                l_FeedbackVO.resolvedDateSpecified = true;
            }

            if (SelectedFeedbackType != null)
            {
                // The list codes are numeric strings parsed to int; a non-numeric code throws a
                // FormatException, which ends in Submit's outer catch and error message.
                l_FeedbackVO.feedbackType = Int32.Parse(SelectedFeedbackType.code);
                l_FeedbackVO.feedbackTypeSpecified = true;
            }

            if (SelectedCategoryType != null)
            {
                l_FeedbackVO.feedbackCategory = Int32.Parse(SelectedCategoryType.code);
                l_FeedbackVO.feedbackCategorySpecified = true;
            }

            if (SelectedPriorityType != null)
            {
                l_FeedbackVO.priority = Int32.Parse(SelectedPriorityType.code);
                l_FeedbackVO.prioritySpecified = true;
            }

            // With no status selected, the feedback is saved as open rather than leaving the
            // status unspecified.
            if (SelectedStatusType != null)
            {
                l_FeedbackVO.status = Int32.Parse(SelectedStatusType.code);
                l_FeedbackVO.statusSpecified = true;
            }
            else
            {
                l_FeedbackVO.status = Constants.FEEDBACK_STATUS_OPEN;
                l_FeedbackVO.statusSpecified = true;
            }

            // The same description text fills both note and description.
            l_FeedbackVO.note = ComplaintVO.FeedbackDescription;
            l_FeedbackVO.description = ComplaintVO.FeedbackDescription;

            l_FeedbackVO.actionDescription = ComplaintVO.ActionDescription;
            return l_FeedbackVO;
        }

        /// <summary>
        /// Runs ComplaintVO's revalidation with validte raised and lowers it again afterwards.
        /// Submit reads ComplaintVO.hasError after this call to decide whether to go on.
        /// </summary>
        private void Check()
        {
            ComplaintVO.validte = true;
            ComplaintVO.Revalid();
            ComplaintVO.validte = false;
        }

        private bool SendMail()
        {
            return SendMailWithTemplate.SendMailForNewCustommerFeedBack(
                "NewCustommerFeedBack",
                SelectedAssignedPerson.Code,
                SelectedAssignedPerson.Name,
                ComplaintVO.CustomerName,
                ComplaintVO.Telephone,
                ComplaintVO.FeedbackDescription,
                SelectedAccountableStaff.DisplayText,
                null,
                null);
        }

        /// <summary>
        /// hasError is reset before Check so that an error from an earlier attempt does not block
        /// this one. On an error-free form, the feedback is built, checked for its staff and
        /// customer codes, saved, and the screen is closed. Any failure in saving is logged and
        /// shown as MSG_DAT_003, and the screen stays open.
        /// </summary>
        public void Submit()
        {
            ComplaintVO.hasError = false;
            Check();
            try
            {
                if (!ComplaintVO.hasError)
                {
                    BriviRen.WSProxy.WcfCustomerService.feedbackVO l_FeedbackVO = null;
                    l_FeedbackVO = GetFeebbackInfo();
                    if (l_FeedbackVO != null)
                    {
                        ISyncUploadServices syncServices = CALDAVIOUnityContainer.Current.GetInstance<ISyncUploadServices>();
                        try
                        {
                            // A missing accountable staff, assigned staff or customer code stops
                            // the submit with an error dialog, and the early return leaves the
                            // screen open for correction.
                            if (l_FeedbackVO.accountableStaffCode == null ||
                                l_FeedbackVO.assignedStaffCode == null ||
                                l_FeedbackVO.customerCode == null)
                            {
                                DialogHelper.ShowErrorMessage("Feedback InValid");
                                return;
                            }
                            // A Counter terminal writes the feedback to its local store first.
                            // Every client type then passes it to the sync upload service.
                            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                            {

                                BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>().AddCustomerFeedBack(l_FeedbackVO);
                            }
                            syncServices.AddFeedback(l_FeedbackVO);

                            DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_DAT_002"));
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(String.Format("Exception submit feedbackVO to server {0}\n{1}", ex.Message, ex.StackTrace), "General");
                            // Rethrown so that the outer catch shows the failure message and the
                            // screen is not closed.
                            throw;
                        }

                        // The reminder is raised only for a feedback whose stored status is 0, and
                        // it goes to the assigned staff member. The counter record is read before
                        // the client type is checked.
                        if (l_FeedbackVO.status == 0)
                        {
                            var sv = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getCounterInfo();
                            var storename = sv.store_name;
                            var shopCode = sv.store_code;
                            // Dot-matrix titles carry the counter's store, e.g. store_code "S01"
                            // and store_name "Central" give "S01-Central". Other clients pass the
                            // enum name "Office".
                            String mgsTitle = "";
                            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
                            {
                                 mgsTitle = string.Format(LanguageResource.GetLanguage("MSG_NOT_001"), shopCode + "-" + storename);
                            }
                            else
                            {
                                mgsTitle = string.Format(LanguageResource.GetLanguage("MSG_NOT_001"), ClientType.Office.ToString());
                            } 
                            ReminderUtils.CreateNewReminderForStaff(l_FeedbackVO.assignedStaffCode, mgsTitle, null);
                        }
                    }
                    // Reached when the form was valid, the codes were present and no exception was
                    // thrown; TryClose(true) closes this screen with a positive result.
                    TryClose(true);
                    ComplaintVO.hasError = false;
                }
            }
            catch (Exception ex)
            {
                String strText = LanguageResource.GetLanguage("MSG_DAT_003");
                DialogHelper.ShowErrorMessage(strText);
                this.logWriter.Write(String.Format("AddComplaintViewModel::Submit() threw an exception ex [{0}]", ex.ToString()), "General", 3);
            }
        }

        /// <summary>
        /// Selects the status whose code is the completed constant, then submits. SingleOrDefault
        /// yields null when no item matches, and GetFeebbackInfo then falls back to the open
        /// status; more than one match throws.
        /// </summary>
        public void Resolved()
        {
            SelectedStatusType = StatusList.Where(x => x.code == Constants.FEEDBACK_STATUS_COMPLETED_STR).SingleOrDefault();
            // ActionDescription is assigned to itself while validte is raised, the same way Check
            // wraps Revalid, so ComplaintVO processes that field again before submitting.
            ComplaintVO.validte = true;
            ComplaintVO.ActionDescription = ComplaintVO.ActionDescription;
            ComplaintVO.validte = false;
            Submit();
        }

        /// <summary>
        /// Same flow as the other search handlers, keyed on the entered phone. On a single match it
        /// fills the code and the "lastName firstName" name and leaves the phone text as typed.
        /// </summary>
        public void SearchCustomerByPhone(object obj)
        {
            try
            {
                if (obj is KeyEventArgs)
                {
                    var e = (KeyEventArgs)obj;
                    if (Key.Return == e.Key)
                    {
                        var searchFrom = new CustomerAdvanceSearch_DlgModel(true);
                        searchFrom.Phone = ComplaintVO.Telephone;
                        searchFrom.Search(true);
                        if (1 == searchFrom.Result.Count)
                        {
                            IsClear = false;
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);
                            ComplaintVO.CustomerCode = searchFrom.Result[0].customerCode;
                            ComplaintVO.CustomerName = searchFrom.Result[0].lastName + " " + searchFrom.Result[0].firstName;
                            IsClear = true;
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
                            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);
                        }
                        else if (1 < searchFrom.Result.Count)
                        {
                            searchFrom.CustomerSelected += new CustomerAdvanceSearch_DlgModel.CustomerSelectedHandler(OnCustomer_SelectionChanged);
                            MainView.WindowManager.ShowDialog(searchFrom);
                        }
                    }
                }
                else
                {
                    throw new Exception("Parameter must not be null");
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(String.Format("[POS] Exception while calling SearchCustomerByPhone, ex = [{0}]", ex.ToString()), "General", 3);
                return;
            }
        }

        /// <summary>
        /// Raised through CallSetAutoCompleteStatus to ask the view to switch the suggestions of
        /// one auto-complete box off or on.
        /// </summary>
        public delegate void SetAutoCompleteStatusHandler(AutoCompleteType p_SuggestionData, bool p_bolStatus);
        public event SetAutoCompleteStatusHandler SetAutoCompleteStatus = null;
        /// <summary>
        /// Text-changed handler for the customer boxes. Type 1 is an edit in the code box and
        /// clears the name and phone. Type 2 is the name box and clears the code and phone. Type 3
        /// is the phone box and clears the code and name. Any other type clears nothing but still
        /// raises the three notifications. Nothing happens while IsClear is false.
        /// </summary>
        public void ChangeNameTextbox(System.Windows.Controls.TextChangedEventArgs e, int type)
        {
            if (IsClear)
            {
                if (type == 1)
                {
                    ComplaintVO.CustomerName = "";
                    ComplaintVO.Telephone = "";
                }
                else if (type == 2)
                {
                    ComplaintVO.CustomerCode = "";
                    ComplaintVO.Telephone = "";
                }
                else if (type == 3)
                {
                    ComplaintVO.CustomerCode = "";
                    ComplaintVO.CustomerName = "";
                }
                // Caliburn takes the member name from each lambda, so change notifications for
                // CustomerCode, CustomerName and Telephone are raised on this view model.
                NotifyOfPropertyChange(() => ComplaintVO.CustomerCode);
                NotifyOfPropertyChange(() => ComplaintVO.CustomerName);
                NotifyOfPropertyChange(() => ComplaintVO.Telephone);
            }
        }
        /// <summary>
        /// With no subscriber attached, the call does nothing, so the search handlers also work
        /// before the view subscribes.
        /// </summary>
        private void CallSetAutoCompleteStatus(AutoCompleteType p_SuggestionData, bool p_bolStatus)
        {
            if (null != SetAutoCompleteStatus)
            {
                SetAutoCompleteStatus(p_SuggestionData, p_bolStatus);
            }
        }

        /// <summary>
        /// Empties the clipboard when its text holds any non-numeric character. For example, "0901
        /// 234" is cleared because of the space, while "0901234" is kept. Empty clipboard text
        /// gives an empty array, which passes the check, so it is kept.
        /// </summary>
        public void CheckClipboard(EventArgs e)
        {
            char[] arr = Clipboard.GetText().ToCharArray();
            if (!CheckCharArray(arr))
            {
                Clipboard.Clear();
            }
        }
        /// <summary>
        /// Char.IsNumber accepts every Unicode number category, so characters such as superscript
        /// digits pass as well as 0 to 9.
        /// </summary>
        private bool CheckCharArray(char[] carray)
        {
            foreach (var item in carray)
            {
                if (!(Char.IsNumber(item)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Goes through the main window's DataContext; if that is not a MainWindowModel, nothing
        /// opens.
        /// </summary>
        public void OpenAdvanceSearchCustomer()
        {
            MainWindowModel main = Application.Current.MainWindow.DataContext as MainWindowModel;
            if (main != null)
            {
                main.Open_AdvanceSearchReferred(this);
            }
        }

        /// <summary>
        /// Setting Handled to true blocks the typed input. Text made only of numeric characters,
        /// such as "5", gets through, while "a" or empty text is blocked.
        /// </summary>
        public void ValidatePhoneText(TextCompositionEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Text) && e.Text.All(char.IsNumber))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A non-blank action description enables the Resolved button and stamps RequestedEnd with
        /// the current time. Clearing the text disables the button and nulls RequestedEnd, so
        /// GetFeebbackInfo then sends no resolved date.
        /// </summary>
        public void ActionDescription_OnTextChange()
        {
            if (!string.IsNullOrWhiteSpace(ComplaintVO.ActionDescription))
            {
                IsBtnResolvedEnable = true;
                ComplaintVO.RequestedEnd = DateTime.Now;
            }
            else
            {
                IsBtnResolvedEnable = false;
                ComplaintVO.RequestedEnd = null;
            }
        }
    }
}
