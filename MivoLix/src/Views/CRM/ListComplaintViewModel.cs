/*
 * Shows customer feedback (complaints) as a paged list and lets the user search, edit, delete and
 * export it. A single feedbackSCO criteria object is shared by all of these operations. The
 * constructor and SearchComplaint fill that object. The paging methods change only PageSelected
 * and then call LoadPage, which copies the page number into the criteria and fetches one page.
 * Office clients fetch from the remote data service; other clients fetch from the local customer
 * service. GetPages queues a count job that rebuilds MAX_PAGE, the page-number list and the four
 * navigation guards. Export runs on its own thread and reuses the same criteria with a larger page
 * size, which it restores when it ends.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.CustomException;
using MivoLix.Models.Sales;
using MivoLix.ViewModels;
using MivoLix.Views.CRM.ValueObject;
using MivoLix.Views.Common;
using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using customerVO = BriviRen.WSProxy.WcfCustomerService.customerVO;



#endregion

namespace MivoLix.Views.CRM
{
    public class ListComplaintViewModel : BaseComplaintModel
    {
        #region private constant

        /// <summary>
        /// Job queue that receives the constructor's InitialData call, so lookup lists are loaded
        /// as a queued job rather than inline in the constructor.
        /// </summary>
        private readonly BriviRen.Framework.CALDAVIODispatcher dispatcher;
        /// <summary>
        /// Separate job queue used only by GetPages for the record count and the rebuild of the
        /// page list.
        /// </summary>
        private readonly BriviRen.Framework.CALDAVIODispatcher searchDispatcher;
        /// <summary>
        /// Language resource read from the application resources when the view model is built; the
        /// delete, search and export dialogs look up their localized messages in it by tag name.
        /// </summary>
        private readonly XmlDataProvider l_xmlProvider = (XmlDataProvider) Application.Current.Resources["Language"];
        /// <summary>
        /// Criteria shared by LoadPage, GetPages, SearchComplaint and the export. SearchComplaint
        /// replaces it with a new object, paging changes only currentPage, and the export changes
        /// currentPage and maxResult on this same instance.
        /// </summary>
        private feedbackSCO _feedbackSCO;
        private BindableCollection<feedbackVOView> _complaintList;
        private feedbackVOView _selectedComplaint; 
        /// <summary>
        /// Page count computed by GetPages from MAX_RECORDS. It is zero until a count completes,
        /// and while it is zero CanGoNext and CanGoLast are false.
        /// </summary>
        private int MAX_PAGE;
        /// <summary>
        /// Last record count. GetPages writes it, and so does the export's own count.
        /// </summary>
        private long MAX_RECORDS;
        /// <summary>
        /// Rows requested per call while exporting. It is independent of the grid's page size, so
        /// the export makes fewer round trips.
        /// </summary>
        private int MAX_RESULT_EX=1000;
        private string ADVANCE_SEARCH_TEXT = "";
        private bool havePage;
        /// <summary>
        /// Page numbers 1..MAX_PAGE offered to the view. GetPages replaces it with a new collection
        /// on each count.
        /// </summary>
        private BindableCollection<int> pageComplaintList;
        /// <summary>
        /// Starts at 1 so the constructor's first LoadPage asks for page 1.
        /// </summary>
        private int pageSelected = 1;
        private ICommand _searchFeedbackCmd;
        private ICommand _pagingCmd;
        private List<long> _idsList;
        private bool _editFlag;
        private bool _deleteFlag;
        /// <summary>
        /// Current grid selection, handed over by OnSelectedItems; DeleteCustomerComplaint reads
        /// the ids from it.
        /// </summary>
        private IList selectedComplaintList;
        private string percentExport;
        /// <summary>
        /// Holds the most recent export thread; each export overwrites it.
        /// </summary>
        private Thread newExportThread;
        /// <summary>
        /// Rows of the current page. LoadPage and SearchComplaint clear it and refill it in place,
        /// and DeleteCustomerComplaint compares its count with the number of deleted ids.
        /// </summary>
        public BindableCollection<feedbackVOView> ComplaintList
        {
            get { return _complaintList; }
            set 
            { 
                _complaintList = value;
                NotifyOfPropertyChange("ComplaintList"); 
            }
        }

        /// <summary>
        /// Row that OnSelectedComplaint turns into the edit form's data.
        /// </summary>
        public feedbackVOView SelectedComplaint
        {
            get { return _selectedComplaint; }
            set
            {
                _selectedComplaint = value;
                NotifyOfPropertyChange("SelectedComplaint");
            }
        }

        /// <summary>
        /// The four Can* guards are derived from this value, so the setter raises a change for each
        /// of them as well.
        /// </summary>
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {
                pageSelected = value;
                NotifyOfPropertyChange("PageSelected");
                NotifyOfPropertyChange(() => CanGoFirst);
                NotifyOfPropertyChange(() => CanGoPrevious);
                NotifyOfPropertyChange(() => CanGoNext);
                NotifyOfPropertyChange(() => CanGoLast);
            }
        }

        /// <summary>
        /// Cleared when a count finds no records, when a search returns null, or when the last rows
        /// on page 1 are deleted.
        /// </summary>
        public bool HavePage
        {
            get { return havePage; }
            set
            {
                havePage = value;
                NotifyOfPropertyChange("HavePage");
            }
        }

        /// <summary>
        /// By Caliburn.Micro's naming convention, this property acts as the guard for GoFirst. For
        /// example, it enables the action on page 2 and disables it on page 1 or on page 0 (no
        /// records).
        /// </summary>
        public bool CanGoFirst
        {
            //true - enable, false - disable
            get
            {
                return PageSelected > 1;
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return PageSelected > 1;
                    // True - enable, False - disable
            }
        }

        /// <summary>
        /// Depends on MAX_PAGE, so it reflects the last completed count. For example, 45 records
        /// with a page size of 20 give MAX_PAGE 3, and Next is disabled on page 3.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return PageSelected < MAX_PAGE;
                    // True - enable, False - disable
            }
        }

        public bool CanGoLast
        {
            get
            {
                return PageSelected < MAX_PAGE;
                    // True - enable, False - disable
            }
        }

        /// <summary>
        /// Raises its change notification through a lambda, so renaming the property keeps the
        /// notification in step.
        /// </summary>
        public BindableCollection<int> PageComplaintList
        {
            get { return pageComplaintList; }
            set
            {
                pageComplaintList = value;
                NotifyOfPropertyChange(() => PageComplaintList);
            }
        }

        //select command
        public ICommand SearchFeedbackCmd
        {
            get
            {
                return _searchFeedbackCmd;
            }
            set
            {
                _searchFeedbackCmd = value;
                NotifyOfPropertyChange(() => SearchFeedbackCmd);
            }
        }

        /// <summary>
        /// Bound to the page picker. Its setter raises no notification, which works because it is
        /// assigned once in the constructor.
        /// </summary>
        public ICommand PagingCmd
        {
            get { return _pagingCmd; }
            set { _pagingCmd = value; }
        }

        /// <summary>
        /// Rebuilt from the selection on each delete and then walked to call the delete service
        /// once per id.
        /// </summary>
        public List<long> IdsList
        {
            get { return _idsList; }
            set
            {
                _idsList = value;
            }
        }

        /// <summary>
        /// Plain filter inputs that SearchComplaint reads. They raise no change notification
        /// themselves, so Clear raises it for them after resetting.
        /// </summary>
        public string FeedbackId { get; set; }
        public string CustomerCode { get; set; }
        public string CusName { get; set; }
        public string CusTel { get; set; }
        public DateTime? NotificationReceipt { get; set; }
        public DateTime? RequestedEnd { get; set; }

        /// <summary>
        /// The stored value changes only when the user has edit rights, but the notification is
        /// raised either way. Without rights the flag therefore stays false and the bound button
        /// stays inactive.
        /// </summary>
        public bool EditFlag
        {
            set
            {
                if (CanEdit)
                {
                    _editFlag = value;
                }
                //notify property changed to inactive button
                NotifyOfPropertyChange(() => EditFlag);
            }
            get
            {
                return _editFlag;
            }
        }

        /// <summary>
        /// Same gate as EditFlag, using CanDelete.
        /// </summary>
        public bool DeleteFlag
        {
            set
            {
                if (CanDelete)
                {
                    _deleteFlag = value;
                }
                //notify property changed to inactive button
                NotifyOfPropertyChange(() => DeleteFlag);
            }
            get
            {
                return _deleteFlag;
            }
        }

        /// <summary>
        /// Permission flags set once by Authorize in the constructor and not refreshed afterwards.
        /// </summary>
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanExport { get; set; }

        #endregion private constant

        /// <summary>
        /// Supplies the export's column captions, the status text and the template path suffix.
        /// </summary>
        CrmConstant constant = new CrmConstant();
        
        /// <summary>
        /// The order matters: permissions are read first so the flags exist before any binding.
        /// Lookup data is queued next, then the default criteria are built, and then the first page
        /// is fetched before the page count is queued.
        /// </summary>
        public ListComplaintViewModel()
        {
            //Authorize
            Authorize();
            dispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);
            searchDispatcher = new BriviRen.Framework.CALDAVIODispatcher(true);

            logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            ComplaintList = new BindableCollection<feedbackVOView>();
            
            SearchFeedbackCmd = new DelegateCommand(SearchComplaint);
            //load feedback ListComplaint
            dispatcher.AddJob(InitialData);
            
            //update data list into datagrid
            //Load the first 
            _feedbackSCO = new feedbackSCO();
            // These four -1 values are also what SearchComplaint leaves when a filter is not
            // chosen or its code is not numeric. The matching Specified flags stay false.
            _feedbackSCO.maxResult = BriviRen.Framework.Constants.MAX_RECORD;
            _feedbackSCO.currentPage = 1;
            _feedbackSCO.feedbackCategory = -1;
            _feedbackSCO.feedbackType = -1;
            _feedbackSCO.priority = -1;
            _feedbackSCO.status = -1;
            // Runs at once on the constructing thread. GetPages only queues its count, so the
            // first page can show before MAX_PAGE is known.
            LoadPage();
            //get pages
            GetPages();
            // The page picker reloads whatever PageSelected holds. For example, picking 4 from
            // PageComplaintList sets PageSelected to 4, and this command then fetches page 4 with
            // the current criteria.
            PagingCmd = new DelegateCommand(LoadPage);
            
        }
        //Check User Authozire
        private void Authorize()
        {
            //Assign Flag Status To User Operation
            CanAdd = securityService.Authorize(ListOperationName_New.A_Cust_Feedback);
            // Each flag comes from a separate securityService check for its own operation name.
            CanEdit = securityService.Authorize(ListOperationName_New.E_Cust_Feedback);
            CanDelete = securityService.Authorize(ListOperationName_New.D_Cust_Feedback);
            CanExport = securityService.Authorize(ListOperationName_New.EXP_Cust_Feedback);
        }
        /// <summary>
        /// Counter terminals load the lookup data through LoadData_Local; every other client type
        /// uses LoadData.
        /// </summary>
        private void InitialData()
        {
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Counter)
            {
                LoadData_Local();
            }
            else
            {
                LoadData();
            }
        }

        /// <summary>
        /// The call is bound at run time through dynamic. If MainView has no such method, it fails
        /// when invoked rather than at compile time.
        /// </summary>
        public void Open_AddCustomerComplaint()
        {
           
            (MainView as dynamic).Open_AddCustomerComplaint();
        }       

        /// <summary>
        /// Bound from the view; it goes through the same permission check and form set-up as a
        /// selection.
        /// </summary>
        public void Open_editComplaintComplaint()
        {
            OnSelectedComplaint();
        }

        #region Load Data

        /// <summary>
        /// Fetches the page in PageSelected with the current criteria, but does not recount.
        /// Callers that change the result set also call GetPages. Failures are logged and the busy
        /// indicator is hidden; nothing is rethrown.
        /// </summary>
        public void LoadPage()
        {
            logWriter.Write("Begin load page...");
            IsBusy = Visibility.Visible;
            try
            {

                // The page number travels only through the criteria, so it must be copied in
                // before every fetch.
                _feedbackSCO.currentPage = PageSelected;
                ComplaintList.Clear();
                GetSmallPage();
            }
            catch (Exception e)
            {
                logWriter.Write("Exception {0}", e.Message);
                IsBusy = Visibility.Collapsed;
            }
        }
        
        /// <summary>
        /// Only office (WAN) clients query the service. Every other client type searches local data limited
        /// to this store's code, and that code stays set on the criteria for later counts and
        /// pages. The busy indicator is cleared here on success, and in LoadPage's catch on
        /// failure.
        /// </summary>
        private void GetSmallPage()
        {
            feedbackVOView[] feedbackList = null;
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office)
            {
                //Update Data
                feedbackList = dataService.searchFeedback(_feedbackSCO);
            }
            else
            {
                _feedbackSCO.storeCode = new[] { BriviRen.Framework.Config.GetInstance.Store.ID };
                feedbackList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>().SearchCustomerFeedBack(_feedbackSCO).ToArray();
            }
            if (feedbackList != null)
            {
                ComplaintList.AddRange(feedbackList);
            }
            IsBusy = Visibility.Collapsed;
        }

        /// <summary>
        /// Queues the count job and returns at once; the page list, MAX_PAGE and the guards update
        /// when the job runs.
        /// </summary>
        public void GetPages()
        {
            logWriter.Write("Begin get pages", "General", 2);
            searchDispatcher.AddJob(() =>
            {
                //Get number of pages using count posm
                {
                    try
                    {
                        // Counts from the same source GetSmallPage reads pages from, so the page
                        // count matches what paging can actually reach.
                        if(BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office)
                            MAX_RECORDS = dataService.countFeedback(_feedbackSCO);
                        else
                        {
                            var customerService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>();
                            MAX_RECORDS = customerService.CountCustomerFeedbacks(_feedbackSCO);
                        }
                        // Integer division, then rounded up on a remainder. For example, with a
                        // page size of 20, 45 records give 45/20 = 2 with remainder 5, so MAX_PAGE
                        // becomes 3; 40 records give exactly 2.
                        MAX_PAGE = (int) MAX_RECORDS/Constants.MAX_RECORD;
                        if (MAX_RECORDS%Constants.MAX_RECORD != 0) MAX_PAGE++;
                        PageComplaintList = new BindableCollection<int>();
                        // A count above zero keeps the page already shown while it still exists,
                        // otherwise it sends the view back to page 1. With no records,
                        // PageSelected becomes 0, so all four navigation guards report false.
                        if (MAX_RECORDS > 0)
                        {
                            if (PageSelected < 1 || PageSelected > MAX_PAGE) PageSelected = 1;
                            // Fills PageComplaintList with 1..MAX_PAGE, so a count of 45 at page
                            // size 20 offers 1, 2 and 3.
                            for (int i = 1; i <= MAX_PAGE; i++)
                            {
                                if (!PageComplaintList.Contains(i)) PageComplaintList.Add(i);
                            }
                            HavePage = true;
                        }
                        else
                        {
                            PageSelected = 0;
                            HavePage = false;
                            string message = LanguageResource.DataNotFound;
                            string header = LanguageResource.Warning;
                            DialogHelper.ShowWarningMessage(message);
                        }

                        // Needed even when PageSelected did not change, because MAX_PAGE did and
                        // the PageSelected setter is the only other place these guards are
                        // re-raised.
                        NotifyOfPropertyChange(() => CanGoFirst);
                        NotifyOfPropertyChange(() => CanGoLast);
                        NotifyOfPropertyChange(() => CanGoNext);
                        NotifyOfPropertyChange(() => CanGoPrevious);
                    }
                    catch (EndpointNotFoundException)
                    {
                        // A lost connection shows a warning and is not logged or passed to the
                        // policy.
                        string message = LanguageResource.ServerDisconnect;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(message);
                    }
                    catch (Exception ex)
                    {
                        // The Enterprise Library "UI Policy" decides whether the exception is
                        // rethrown. When it is, the throw happens inside the queued job.
                        logWriter.Write("End get pages", "General", 2);
                        if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                        {
                            throw;
                        }
                    }
                }
            });
        }

        #endregion

        #region Working with Data
        /// <summary>
        /// Opens the edit form for SelectedComplaint. A missing edit permission is thrown as a
        /// SecurityException and handled by this method's own catch through the "UI Policy". With
        /// no selection, nothing happens.
        /// </summary>
        public void OnSelectedComplaint()
        {
            try
            {
                if (!securityService.Authorize(ListOperationName_New.E_Cust_Feedback))
                    throw new MivoLix.CustomException.SecurityException(ListOperationName_New.E_Cust_Feedback, securityService.CurrentUser.StaffCode, "");

                if (SelectedComplaint != null)
                {
                    //Showing Addition Form only for the first time
                    EditComplaintViewModel editComplaint = MainView.GetMDIView<EditComplaintViewModel>() ?? new EditComplaintViewModel();
                    editComplaint.ComplaintVO = convertFeedbackVoViewToComplaintVO(SelectedComplaint);
                    // SingleOrDefault yields null when no code matches and throws if two entries
                    // share the code; a throw lands in the catch below.
                    editComplaint.SelectedCategoryType = FeedbackTypeList.Where(x => x.code == SelectedComplaint.feedbackCategory.code).SingleOrDefault();
                    editComplaint.SelectedFeedbackType = FeedbackTypeList.Where(x => x.code == SelectedComplaint.feedbackType.code).SingleOrDefault();
                    editComplaint.SelectedPriorityType = FeedbackPriorityList.Where(x => x.code == SelectedComplaint.priority.code).SingleOrDefault();
                    //convert status
                    editComplaint.SelectedStatusType = StatusList.Where(x => x.code == SelectedComplaint.status.code).SingleOrDefault();

                    // Needs a status match; if none is found, this dereference throws into the
                    // catch. A completed feedback opens with its action description locked.
                    if (editComplaint.SelectedStatusType.code.Equals(Constants.FEEDBACK_STATUS_COMPLETED_STR))
                    {
                        editComplaint.IsActionDescriptionReadOnly = true;
                    }

                    // Staff are matched by staff code against the base lists. If either person is
                    // missing from them, an error is shown and the form is not activated.
                    editComplaint.SelectedAccountableStaff = this.AccountableStaffList.FirstOrDefault(i => i.Code == SelectedComplaint.accountableStaffVO.staffCode);
                    editComplaint.SelectedAssignedPerson = this.AssignedStaffList.FirstOrDefault(i => i.Code == SelectedComplaint.assignedStaffVO.staffCode);

                    if (editComplaint.SelectedAccountableStaff == null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("AccountableNotExits"));
                        return;
                    }

                    if (editComplaint.SelectedAssignedPerson == null)
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("AssignedNotExits"));
                        return;
                    }

                    editComplaint.ReloadInformationComplainVO();
                    // The current page reloads whenever the edit view raises OnFeedbackEdited.
                    editComplaint.OnFeedbackEdited += LoadPage;
                    MainView.ActivateItem(editComplaint);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when doubleclick on customer feedback list,exception{0}",ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        //Convert WCF Customer Service typeVO to WCF Master Data Service typeVO
        private BriviRen.WSProxy.WcfMasterDataService.typeVO convertWSCustomerServiceTypeVoToWSMasterDataServiceTypeVO(BriviRen.WSProxy.WcfCustomerService.typeVO customerServiceTypeVo)
        {
            // Copies code, id, name and note between the two service proxies' typeVO classes,
            // which share these fields but are distinct types.
            return new BriviRen.WSProxy.WcfMasterDataService.typeVO
            {
                code = customerServiceTypeVo.code,
                id = customerServiceTypeVo.id,
                name = customerServiceTypeVo.name,
                note = customerServiceTypeVo.note
            };
        }
        //Convert feedbackVOView to ComplaintVO

        private ComplaintVO convertFeedbackVoViewToComplaintVO(BriviRen.WSProxy.WcfCustomerService.feedbackVOView feedbackVoView)
        {
            // FullName is preferred, and lastName then firstName is used when it is empty. The
            // telephone joins tel2 and tel3 with a dash: tel2 "123" and tel3 "45" give "123-45",
            // while an empty tel2 with tel3 "45" gives "-45".
            ComplaintVO complaintVo = new ComplaintVO();
            complaintVo.ComplaintID = feedbackVoView.feedbackId;
            complaintVo.CustomerCode = feedbackVoView.customerVO.customerCode;
            complaintVo.feedbackNumber = feedbackVoView.feedbackNumber;
            complaintVo.AssignedPerson = feedbackVoView.assignedStaffVO.staffCode;
            complaintVo.AccountableStaff = feedbackVoView.accountableStaffVO.staffCode;
            complaintVo.StoreCode = feedbackVoView.storeCode;
            if ((!string.IsNullOrEmpty(feedbackVoView.customerVO.FullName)))
                complaintVo.CustomerName = feedbackVoView.customerVO.FullName;
            else
                complaintVo.CustomerName = feedbackVoView.customerVO.lastName + " " + feedbackVoView.customerVO.firstName;

            if (!string.IsNullOrEmpty(feedbackVoView.customerVO.tel2))
            {
                complaintVo.Telephone = feedbackVoView.customerVO.tel2;
            }
            if (!string.IsNullOrEmpty(feedbackVoView.customerVO.tel3))
            {
                complaintVo.Telephone = complaintVo.Telephone + "-" + feedbackVoView.customerVO.tel3;
            }
            complaintVo.NotificationReceipt = feedbackVoView.receivedDate;
            // RequestedEnd is copied only when the service marks the date as specified; otherwise
            // ComplaintVO keeps its own default.
            if (feedbackVoView.resolvedDateSpecified)
                complaintVo.RequestedEnd = feedbackVoView.resolvedDate;
            complaintVo.FeedbackDescription = feedbackVoView.description;
            complaintVo.ActionDescription = feedbackVoView.actionDescription;
            return complaintVo;
        }

        /// <summary>
        /// Deletes the selected rows through the remote data service for every client type, after a
        /// confirmation. It then reloads, steps back a page, or empties the list, depending on
        /// whether the whole page was removed.
        /// </summary>
        public void DeleteCustomerComplaint()
        {
            try
            {
                CheckPermission(ListOperationName_New.D_Cust_Feedback);
                logWriter.Write("Begin delete customer feedback", "General", 2);
                IdsList = new List<long>();
                // Items that are not feedbackVOView are skipped, so they never reach the delete
                // call.
                foreach (Object o in selectedComplaintList)
                {
                    var feedBackSp = o as feedbackVOView;
                    if (feedBackSp != null)
                        IdsList.Add(feedBackSp.feedbackId);
                }

                // An empty selection shows the MSG_DAT_006 error instead of the confirmation.
                if (IdsList.Count > 0)
                {
                    if (DialogHelper.ShowMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ConfirmDelete"), "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        foreach (long id in IdsList)
                        {
                            dataService.deleteFeedback(id);
                        }
                        // Everything on the page was deleted. For example, selecting all 5 rows on
                        // page 3 moves to page 2, recounts and reloads it. On page 1 the list and
                        // page numbers are simply emptied, without a new fetch.
                        if (IdsList.Count == ComplaintList.Count)
                        {
                            if (PageSelected > 1)
                            {
                                PageSelected--;
                                GetPages();
                                LoadPage();
                            }
                            else
                            {
                                PageComplaintList.Clear();
                                PageSelected = 1;
                                HavePage = false;
                                ComplaintList.Clear();
                            }
                        }
                        else
                        {
                            // Some rows remain, so the same page is refetched; rows from the next
                            // page can move up into it. The page count is not recomputed here.
                            LoadPage();
                        }
                    }
                }
                else
                {
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("MSG_DAT_006"));
                }
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {

                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write("End delete Customer's feedback", "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Called by the view with the grid's selected items; any non-empty selection enables edit
        /// and delete, subject to the permission gates in the flag setters.
        /// </summary>
        public void OnSelectedItems(IList list)
        {
            selectedComplaintList = list;
            if (list.Count > 0)
            {
                EditFlag = true;
                DeleteFlag = true;
            }
            else
            {
                EditFlag = false;
                DeleteFlag = false;
            }
        }

        /// <summary>
        /// Discards the previous criteria and builds new ones from the filter inputs. It fetches
        /// page 1 directly, using the same Office/local split as GetSmallPage, and then recounts
        /// through GetPages.
        /// </summary>
        public void SearchComplaint()
        {
            try
            {
                HavePage = true;
                ComplaintList.Clear();
                _feedbackSCO = new feedbackSCO();
                _feedbackSCO.advancedSearchText = ADVANCE_SEARCH_TEXT;
                _feedbackSCO.maxResult = Constants.MAX_RECORD;
                _feedbackSCO.currentPage = 1;
                // Reset before the fetch so the later count and any paging start from page 1.
                PageSelected = 1;
                _feedbackSCO.feedbackCategory = -1;
                _feedbackSCO.feedbackType = -1;
                _feedbackSCO.priority = -1;
                _feedbackSCO.status = -1;

                // A non-numeric id aborts the search with an error, leaving the list already
                // cleared and the new criteria in place.
                if (!string.IsNullOrEmpty(FeedbackId))
                {
                    long feedbackId;
                    if (long.TryParse(FeedbackId, out feedbackId))
                    {
                        _feedbackSCO.feedbackId = feedbackId;
                        _feedbackSCO.feedbackIdSpecified = true;
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FeedBackIDInvalid"));
                        return;
                    }
                }

                // Only the customer name is trimmed; phone and code are passed exactly as typed.
                if (!string.IsNullOrEmpty(CusName))
                {
                    _feedbackSCO.customerName = CusName.Trim();
                }
                if (!string.IsNullOrEmpty(CusTel))
                {
                    _feedbackSCO.customerPhone = CusTel;
                }
                if (!string.IsNullOrEmpty(CustomerCode))
                {
                    _feedbackSCO.customerCode = CustomerCode;
                }
                if (SelectedAccountableStaff != null)
                {
                    _feedbackSCO.accountableStaffCode = SelectedAccountableStaff.Code;
                }

                if (NotificationReceipt != null)
                {
                    _feedbackSCO.receivedDate = (DateTime) NotificationReceipt;
                    _feedbackSCO.receivedDateSpecified = true;
                }

                if (RequestedEnd != null)
                {
                    _feedbackSCO.resolvedDate = (DateTime) RequestedEnd;
                    _feedbackSCO.resolvedDateSpecified = true;
                }

                // Each lookup code is parsed as an int. A non-numeric code leaves that filter at
                // -1 with its Specified flag false, which is the same as not choosing it.
                if (SelectedCategoryType != null)
                {
                    int categoryType;
                    if (int.TryParse(SelectedCategoryType.code, out categoryType))
                    {
                        _feedbackSCO.feedbackCategory = categoryType;
                        _feedbackSCO.feedbackCategorySpecified = true;
                    }
                }
                if (SelectedPriorityType != null)
                {
                    int priorityType;
                    if (int.TryParse(SelectedPriorityType.code, out priorityType))
                    {
                        _feedbackSCO.priority = priorityType;
                        _feedbackSCO.prioritySpecified = true;
                    }
                }
                if (SelectedAssignedPerson != null)
                {
                    _feedbackSCO.assignedStaffCode = SelectedAssignedPerson.Code;
                }
                if (SelectedFeedbackType != null)
                {
                    int feedbackType;
                    if (int.TryParse(SelectedFeedbackType.code, out feedbackType))
                    {
                        _feedbackSCO.feedbackType = feedbackType;
                        _feedbackSCO.feedbackTypeSpecified = true;
                    }
                }
                if (SelectedStatusType != null)
                {
                    int status;
                    if (int.TryParse(SelectedStatusType.code, out status))
                    {
                        _feedbackSCO.status = status;
                        _feedbackSCO.statusSpecified = true;
                    }
                }

                feedbackVOView[] feedbackList = null;
                if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == BriviRen.Framework.ClientType.Office)
                {
                    //Update Data
                    feedbackList = dataService.searchFeedback(_feedbackSCO);
                }
                else
                {
                    _feedbackSCO.storeCode = new[] { BriviRen.Framework.Config.GetInstance.Store.ID };
                    feedbackList = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<ICustomerLocalService>().SearchCustomerFeedBack(_feedbackSCO).ToArray();
                }
                // A non-null result, even an empty one, leads to a recount. GetPages then shows
                // its own not-found warning and sets page 0 when the count is zero.
                if (feedbackList != null)
                {
                    ComplaintList.AddRange(feedbackList);
                    GetPages();
                }
                else
                {
                    // Without a result, the paging state is reset by hand, because no count is
                    // queued.
                    HavePage = false;
                    MAX_PAGE = 0;
                    PageSelected = 1;
                    DialogHelper.ShowErrorMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("NotFound"));
                }
            }
            catch (Exception ex)
            {
                if (ex is EndpointNotFoundException)
                {

                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when search feedback,exception{0}",ex.ToString()), "General", 2);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// LoadPage runs even when the guard is false, so the click still refetches the current
        /// page.
        /// </summary>
        public void GoFirst()
        {
            if (CanGoFirst)
            {
                PageSelected = 1;
            }
            LoadPage();
        }

        public void GoPrevious()
        {
            if (CanGoPrevious)
            {
                PageSelected--;
            }
            LoadPage();
        }

        public void GoNext()
        {
            if (CanGoNext)
            {
                // Guarded by CanGoNext, so the page number cannot pass MAX_PAGE; it then reloads
                // as in GoFirst.
                PageSelected++;
            }
            LoadPage();
        }

        public void GoLast()
        {
            if (CanGoLast)
            {
                // Jumps straight to MAX_PAGE from the last count, for example page 3 when the
                // count gave 45 rows at page size 20.
                PageSelected = MAX_PAGE;
            }
            LoadPage();
        }

        public void LoadSearchCondition()
        {
            // Refreshes the category, priority and status lookup lists that feed the search
            // filters and the edit form.
            LoadFeedbackCategoryList();
            LoadPriorityList();
            LoadStatusList();
        }

        /// <summary>
        /// Resets every filter input but does not run a search. The list keeps the previous results
        /// until SearchComplaint or a page load runs.
        /// </summary>
        public void Clear()
        {
            FeedbackId = string.Empty;
            CustomerCode = "";
            CusName = "";
            CusTel = "";
            SelectedAccountableStaff = null;
            NotificationReceipt = null;
            RequestedEnd = null;
            SelectedAssignedPerson = null;
            SelectedFeedbackType = null;
            SelectedCategoryType = null;
            SelectedPriorityType = null;
            SelectedStatusType = null;
            NotifyOfPropertyChange(() => FeedbackId);
            NotifyOfPropertyChange(() => CustomerCode);
            NotifyOfPropertyChange(() => CusName);
            NotifyOfPropertyChange(() => CusTel);
            NotifyOfPropertyChange(() => NotificationReceipt);
            NotifyOfPropertyChange(() => RequestedEnd);
        }
        /// <summary>
        /// Progress text written from the export thread during the page loop.
        /// </summary>
        public string PercentExport
        {
            get { return percentExport; }
            set
            {
                percentExport = value;
                NotifyOfPropertyChange("PercentExport");
            }
        }
        /// <summary>
        /// Checks the export permission and asks for a target file on the UI thread. It then hands
        /// the rest to a new thread so the page loop and workbook building run off it. Only an
        /// explicit false result cancels; a null result continues.
        /// </summary>
        public void ExportToExcel()
        {
            SaveFileDialog save_dlg;
            try
            {
                CheckPermission(ListOperationName_New.EXP_Cust_Feedback);
                save_dlg = new Microsoft.Win32.SaveFileDialog();
                // Default file extension
                save_dlg.DefaultExt = ".xlsx";
                // Filter files by extension
                save_dlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                bool? result = DialogHelper.ShowSaveFileDialog(save_dlg);
                App._fpreset();
                if (result == false)
                {
                    return;
                }
                IsBusy = Visibility.Visible;

                ThreadStart threadDelegate = new ThreadStart(() => { DoGetDataToExport(save_dlg); });
                newExportThread = new Thread(threadDelegate);
                newExportThread.Start();

            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Exception when export Customer's Feedback, exception{0}",ex.ToString()), "General", 2);

                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Runs on the export thread. It saves the grid's page size, pages through every record of
        /// the current criteria 1000 at a time, builds a workbook from the template, and saves it.
        /// The finally block restores the page size whether the export succeeds or fails.
        /// </summary>
        public void DoGetDataToExport(SaveFileDialog save_dlg)
        {
            PercentExport = "0%";
            double percent = 0;
            CurrentTaskStatus = constant.Exporting;
            int gridMaxResult = _feedbackSCO.maxResult;
            try
            {
                //get number of pages for export file
                _feedbackSCO.currentPage = 1;
                // This reuses the filters of the last load or search, so the workbook covers the
                // whole filtered list and not only the page on screen. Only the page number and
                // page size are changed here, and they are changed on the same criteria object the
                // grid pages with; the grid's page size is set back once the export ends.
                _feedbackSCO.maxResult = MAX_RESULT_EX;
                // The count always comes from the remote data service and overwrites MAX_RECORDS,
                // which GetPages also writes.
                MAX_RECORDS = dataService.countFeedback(_feedbackSCO);
                // Ceiling division written as (n-1)/1000 + 1. For example, 2500 records give 2 + 1
                // = 3 pages, and 1000 give 0 + 1 = 1. With 0 records, -1/1000 truncates to 0, so
                // one page is still requested.
                int exportPages = (int)((MAX_RECORDS - 1) / MAX_RESULT_EX) + 1;
                
                //Get data into table
                DataTable dtFeedback = new DataTable();
                // currentPage is left past the last page when the loop ends. The grid is
                // unaffected because LoadPage copies PageSelected into it before each fetch.
                while (_feedbackSCO.currentPage <= exportPages)
                {
                    //Update Data
                    var tm = dataService.searchFeedback(_feedbackSCO);
                    // The first page with rows becomes the table; later pages are copied in row by
                    // row. All pages come from ConvertFeedbackToTable, so the column sets match.
                    if (dtFeedback.Rows.Count == 0)
                    {
                        dtFeedback = ConvertFeedbackToTable(tm);
                    }
                    else
                    {
                        DataTable dt = new DataTable();
                        dt = ConvertFeedbackToTable(tm);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dtFeedback.ImportRow(dt.Rows[i]);
                        }
                    }
                    _feedbackSCO.currentPage++;
                    // Scaled to 95 and measured after the increment. For example, with 3 pages,
                    // page 1 shows 63% and page 2 shows 95%. After page 3 the value is 127, so the
                    // label keeps 95%.
                    percent = Math.Round(((double)_feedbackSCO.currentPage / (double)exportPages) * 95);
                    if (percent < 100)
                    {
                        PercentExport = string.Format("{0:0}%", percent.ToString());
                    }
                }

                //Export to File Excel

                String assemblyDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + constant.formatExport;
                IWorkbookSet sset = Factory.GetWorkbookSet();
                IWorkbook reportWorkbook = sset.Workbooks.Add();
                IWorkbook templateWB = sset.Workbooks.Open(assemblyDirectory);
                IWorksheet workSheetInMemory = reportWorkbook.Worksheets[0];
                

                // Tieu de
                IRange rangeToCopy = templateWB.Names["D_Title"].RefersToRange;
                int rowsCount = rangeToCopy.RowCount;
                int colsCount = rangeToCopy.ColumnCount;

                int insertedRange_top = 0;
                int insertedRange_left = 0;

                // The title block is placed at the top-left of the first sheet, at the same size
                // as the template's D_Title range.
                IRange newRange = workSheetInMemory.Cells[insertedRange_top, insertedRange_left,
                    insertedRange_top + rowsCount - 1,
                    insertedRange_left + colsCount - 1];
                // Formats are pasted first and then everything, so the copy carries both the
                // template's layout and its values.
                rangeToCopy.Copy(newRange, PasteType.Formats, PasteOperation.None,false,false);
                rangeToCopy.Copy(newRange, PasteType.All, PasteOperation.None,false,false);
                // The range is re-registered under the same name in the new workbook, and the
                // header position below is computed from it.
                IRange newHeaderRange = reportWorkbook.Names.Add("D_Title", "=" + newRange.Address).RefersToRange;

                // title Info
                IRange rangeToHeader = templateWB.Names["D_FeedbackInfo"].RefersToRange;
                int rowHeader = rangeToHeader.RowCount;
                int colHeader = rangeToHeader.ColumnCount;
                // Leaves two empty rows after the title. For example, a 3-row title at row 0 puts
                // the header at row 5, with rows 3 and 4 blank.
                int insertedHeader_top = newHeaderRange.Row + newHeaderRange.RowCount + 1 + 1;
                int insertedHeader_left = 0;
                IRange newHeader = workSheetInMemory.Cells[insertedHeader_top, insertedHeader_left,
                    insertedHeader_top + rowHeader - 1,
                    insertedHeader_left + colHeader - 1];
                rangeToHeader.Copy(newHeader, PasteType.Formats, PasteOperation.None,false,false);
                rangeToHeader.Copy(newHeader, PasteType.All, PasteOperation.None,false,false);
                reportWorkbook.Names.Add("D_FeedbackInfo", "=" + newHeader.Address);
                //Body
                workSheetInMemory.Cells[insertedHeader_top + 1, insertedHeader_left, insertedHeader_top + 2, insertedHeader_left].CopyFromDataTable(dtFeedback, SetDataFlags.AllText | SetDataFlags.NoColumnHeaders | SetDataFlags.InsertCells);

                //setting status load file 
                int saveResult = Save_Dialog(reportWorkbook, save_dlg);
                if (saveResult == 1)
                {
                    Action saveOkAction = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));
                    };
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, saveOkAction);
                }
                else if (saveResult == 0)
                {
                    Action saveOkAction = delegate
                    {
                        DialogHelper.ShowInformationMessage(LanguageResource.DataSavedFail);
                    };
                    UIDispatcher.BeginInvoke(DispatcherPriority.Normal, saveOkAction);
                }
                IsBusy = Visibility.Hidden;
                CurrentTaskStatus = null;
            }
            catch(ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                // Clears the busy state and status text before reporting, so the view is released
                // whatever the failure.
                IsBusy = Visibility.Hidden;
                CurrentTaskStatus = null;
                if (ex is EndpointNotFoundException)
                {

                    DialogHelper.ShowWarningMessage(LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("ServerDisconnect"));
                }
                else
                {
                    logWriter.Write(string.Format("Exception when export Customer's Feedback to excel, exception{0}",ex.ToString()), "General", 1);
                    if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }
            finally
            {
                _feedbackSCO.maxResult = gridMaxResult;
            }
        }
        /// <summary>
        /// Saves the workbook as .xlsx. A chosen ".xls" name is rewritten first, so
        /// "C:\Reports\list.xls" becomes "C:\Reports\list.xlsx", and the dialog's FileName is
        /// updated to match.
        /// </summary>
        public int Save_Dialog(IWorkbook reportWorkbook,SaveFileDialog save_dlg)
        {
            try
            {
                string newFileName = "";
                if (System.IO.Path.GetExtension(save_dlg.FileName) == ".xls")
                {
                    newFileName = save_dlg.FileName.Replace(".xls", ".xlsx");
                    save_dlg.FileName = newFileName;
                }
                // Always written in the Open XML workbook format, whatever extension remains on
                // the name.
                reportWorkbook.SaveAs(save_dlg.FileName, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                return 1;
            }
            catch (Exception e)
            {
                // Any save failure is reported as the file being open, and 0 is returned unless
                // the "UI Policy" rethrows.
                IsBusy = Visibility.Hidden;
                XmlDataProvider l_xmlProvider = (XmlDataProvider)Application.Current.Resources["Language"];
                DialogHelper.ShowErrorMessage(LanguageResource.FileIsOpened);

                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds a string table with one row per feedback. The column order must match the
        /// template's D_FeedbackInfo captions, because the rows are written without headers.
        /// </summary>
        public DataTable ConvertFeedbackToTable(feedbackVOView[] pFeedbackList)
        {
            DataTable dtFeedBack = new DataTable();
            try
            {
                dtFeedBack.Columns.Add(constant.NotificationReceipt);//0
                dtFeedBack.Columns.Add(constant.RequestedEnd);//1
                dtFeedBack.Columns.Add(constant.FeedbackType);//2
                dtFeedBack.Columns.Add(constant.FeedbackID);//3
                dtFeedBack.Columns.Add(constant.CustomerID);//4
                dtFeedBack.Columns.Add(constant.CustomerName);//5
                dtFeedBack.Columns.Add(constant.Telephone);//6
                dtFeedBack.Columns.Add(constant.FeedbackDescription);//7
                dtFeedBack.Columns.Add(constant.Category);//8
                dtFeedBack.Columns.Add(constant.Priority);//9
                dtFeedBack.Columns.Add(constant.AccountableStaffID);//10
                dtFeedBack.Columns.Add(constant.AccountableStaffName);//11
                dtFeedBack.Columns.Add(constant.AssignedPerson);//12
                dtFeedBack.Columns.Add(constant.ActionDescription);//13
                dtFeedBack.Columns.Add(constant.ActionTime);//14
                dtFeedBack.Columns.Add(constant.Status);//15
                // A null entry still adds a row, with every cell left empty.
                for (int i = 0; i < pFeedbackList.Length; i++)
                {
                    DataRow dr;
                    dr = dtFeedBack.NewRow();

                    //update item
                    if (pFeedbackList[i] != null)
                    {
                        //dd/MM/yyyy
                        if (pFeedbackList[i].receivedDateSpecified) dr[constant.NotificationReceipt] = pFeedbackList[i].receivedDate.ToString("dd/MM/yyyy");
                        else dr[constant.NotificationReceipt] = "";
                        // Dates are formatted as dd/MM/yyyy and left blank when the service marks
                        // them as unspecified.
                        if (pFeedbackList[i].resolvedDateSpecified) dr[constant.RequestedEnd] = pFeedbackList[i].resolvedDate.ToString("dd/MM/yyyy");
                        else dr[constant.RequestedEnd] = "";
                        dr[constant.FeedbackID] = pFeedbackList[i].feedbackId;

                        if (pFeedbackList[i].feedbackType != null)
                        {
                            dr[constant.FeedbackType] = pFeedbackList[i].feedbackType.name;
                        }
                        // Only feedbackType is checked for null. A null customer, category,
                        // priority, staff or status object throws here, and so does a null array
                        // at Length above.
                        dr[constant.CustomerID] = pFeedbackList[i].customerVO.customerCode;
                        
                        dr[constant.CustomerName] = pFeedbackList[i].customerVO.FullName;
                        dr[constant.Telephone] = pFeedbackList[i].customerVO.tel2;
                        dr[constant.FeedbackDescription] = pFeedbackList[i].description;
                        dr[constant.Category] = pFeedbackList[i].feedbackCategory.name;
                        dr[constant.Priority] = pFeedbackList[i].priority.name;
                        dr[constant.AccountableStaffID] = pFeedbackList[i].accountableStaffVO.staffCode;
                        // The accountable and assigned staff names are written as firstName then
                        // lastName.
                        dr[constant.AccountableStaffName] = pFeedbackList[i].accountableStaffVO.firstName + " " + pFeedbackList[i].accountableStaffVO.lastName;

                        dr[constant.AssignedPerson] = pFeedbackList[i].assignedStaffVO.firstName + " " + pFeedbackList[i].assignedStaffVO.lastName;
                        dr[constant.ActionDescription] = pFeedbackList[i].actionDescription;
                        dr[constant.Status] = pFeedbackList[i].status.name;
                    }
                    dtFeedBack.Rows.Add(dr);
                }
            }
            catch (Exception e)
            {

                // After logging, the table built so far is returned unless the "UI Policy"
                // rethrows, so an export can contain only the rows before the failing one.
                logWriter.Write(string.Format("Exception when convert Customer's Feedback to table, exception{0}",e.ToString()), "General", 2);
                if (ExceptionPolicy.HandleException(e, "UI Policy"))
                {
                    throw;
                }
            }
            return dtFeedBack;
        }                
        #endregion
    }
}
