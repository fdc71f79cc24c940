/*
 * A base view model for complaint and feedback tabs. It fills bindable lookup lists for feedback
 * category, priority, type and status, plus two staff lists, and exposes a ComplaintVO and
 * selection properties for the view to bind to. LoadData reads the lookup types from the master
 * data service and routes exceptions to the "General" exception policy. LoadData_Local reads the
 * same type classes from a local service with no try/catch. Both paths load the staff lists the
 * same way and end by putting a fresh ComplaintVO in place. CustomerID, CustomerName and Telephone
 * read and write through ComplaintVO, so it must be assigned before they are used.
 */
using Caliburn.Micro;
using BriviRen.Services.CustomerServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfMasterDataService;
using MivoLix.Models.Sales;

using MivoLix.Views.CRM.ValueObject;
using MivoLix.Views.Common;
using BriviRen.Framework;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.LocalService;
using System.Collections.Generic;


namespace MivoLix.Views.CRM
{
    /// <summary>
    /// Tab view model parameterised on ISSMCustomerService; every property setter here raises a
    /// change notification so bound controls refresh.
    /// </summary>
    public class BaseComplaintModel : MDITabViewBase<ISSMCustomerService>
    {
        /// <summary>
        /// Type-class keys passed to GetTypeByClass; the remote and local loaders use the same key
        /// for the same list.
        /// </summary>
        const string FeedbackType = "FEEDBACK_TYPE";
        const string FeedbackPriority = "FEEDBACK_PRIORITY";
        const string FeedbackCategory = "FEEDBACK_CATEGORY";
        const string FeedbackStatus = "FEEDBACK_STATUS";

        private BindableCollection<Person> _accountableStaffList;
        private BindableCollection<Person> _assignedStaffList;
        private BindableCollection<Person> _staffList;
        private BindableCollection<typeVO> _feedbackCategoryList, _feedbackPriorityList, _statusList;
        private BindableCollection<string> _reactionList;
        private BindableCollection<typeVO> _feedbackTypeList;
        private string _accountableStaffCode, _assignedPersonCode;
        private ComplaintVO _complaintVO;
        private typeVO _selectedFeedbackType, _selectedCategoryType, _selectedPriorityType, _selectedStatusType;
        private Person _selectedAccountableStaff;
        private Person _selectedAssignedPerson;

        /// <summary>
        /// Hands navigation to MainView; this class keeps no state about the list screen.
        /// </summary>
        public void Open_ComplaintList()
        {
            MainView.Open_CustomerComplaintList();
        }
        public BaseComplaintModel()
        {
        }
        /// <summary>
        /// Remote load path: the four typed lookups come from ISSMMasterDataService, the staff
        /// lists come from PoSHelper, and ComplaintVO is replaced last. The Selected* properties
        /// and the staff codes are not cleared here, so earlier selections survive a reload.
        /// </summary>
        public void LoadData()
        {
            LoadFeedbackCategoryList();
            LoadPriorityList();
            LoadFeedbackTypeList();
            LoadAccountableStaffList();
            LoadAssignedList();
            LoadStatusList();
            ComplaintVO = new ComplaintVO();
        }
        /// <summary>
        /// Local counterpart of LoadData. Only the category, priority, type and status lookups
        /// switch to IMasterLocalService; the two staff lists load through the same PoSHelper calls
        /// as the remote path. An exception from the local service is not caught here and reaches
        /// the caller, which then skips the remaining loads and the new ComplaintVO.
        /// </summary>
        public void LoadData_Local()
        {
            LoadFeedbackCategoryList_Local();
            LoadPriorityList_Local();
            LoadFeedbackTypeList_Local();
            LoadAccountableStaffList();
            LoadAssignedList();
            LoadStatusList_Local();
            ComplaintVO = new ComplaintVO();
        }
        /// <summary>
        /// Assigns a new empty collection first, raising the property change, then passes it to
        /// PoSHelper.GetListStaff. That call gets the column spec, ToStringProperty.Code and the
        /// group key as written.
        /// </summary>
        private void LoadAccountableStaffList()
        {
            AccountableStaffList = new BindableCollection<Person>();
            // Column spec: the literal "@staff_code@", then PoSHelper.SEPARATOR, then
            // "@staff_name@".
            string seletedItems = string.Format("@staff_code@{0}@staff_name@", PoSHelper.SEPARATOR);
            PoSHelper.GetListStaff(AccountableStaffList, seletedItems, ToStringProperty.Code, "staff_title_group_accoubtable_feedback");
          
        }
        /// <summary>
        /// Same pattern as LoadAccountableStaffList; only the target collection and the group key
        /// differ.
        /// </summary>
        private void LoadAssignedList()
        {
            AssignedStaffList = new BindableCollection<Person>();
            string seletedItems = string.Format("@staff_code@{0}@staff_name@", PoSHelper.SEPARATOR);
            PoSHelper.GetListStaff(AssignedStaffList, seletedItems, ToStringProperty.Code, "staff_title_group_assigne_feedback");
       
        }
        /// <summary>
        /// The new collection is assigned before the service call, so if the call throws or returns
        /// null, the view is still bound to an empty list rather than stale items.
        /// </summary>
        public void LoadFeedbackCategoryList()
        {
            FeedbackCategoryList = new BindableCollection<typeVO>();
            try
            {
                // The service is resolved from the container on every call rather than held in a
                // field.
                typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(FeedbackCategory);
                if (types != null)
                {
                    FeedbackCategoryList.AddRange(types);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including a failure to resolve the service, goes to the "General"
                // policy, and the list stays empty.
                ExceptionPolicy.HandleException(ex, "General");
            }
        }
        /// <summary>
        /// Like LoadFeedbackCategoryList, but backed by IMasterLocalService and without exception
        /// handling.
        /// </summary>
        public void LoadFeedbackCategoryList_Local()
        {
            FeedbackCategoryList = new BindableCollection<typeVO>();
            typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetTypeByClass(FeedbackCategory);
            if (types != null)
            {
                FeedbackCategoryList.AddRange(types);
            }

        }
        /// <summary>
        /// Same shape as LoadFeedbackCategoryList, keyed by FeedbackPriority.
        /// </summary>
        public void LoadPriorityList()
        {
            FeedbackPriorityList = new BindableCollection<typeVO>();
            try
            {
                typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(FeedbackPriority);
                if (types != null)
                {
                    FeedbackPriorityList.AddRange(types);
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
        }
        /// <summary>
        /// Local, uncaught variant of LoadPriorityList.
        /// </summary>
        public void LoadPriorityList_Local()
        {
            FeedbackPriorityList = new BindableCollection<typeVO>();
            typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetTypeByClass(FeedbackPriority);
            if (types != null)
            {
                FeedbackPriorityList.AddRange(types);
            }

        }
        /// <summary>
        /// Same shape as LoadFeedbackCategoryList, keyed by FeedbackStatus; the result goes to
        /// StatusList.
        /// </summary>
        public void LoadStatusList()
        {
            StatusList = new BindableCollection<typeVO>();
            try
            {
                typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(FeedbackStatus);
                if (types != null)
                {
                    StatusList.AddRange(types);
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }

        }
        /// <summary>
        /// Local, uncaught variant of LoadStatusList.
        /// </summary>
        public void LoadStatusList_Local()
        {
            StatusList = new BindableCollection<typeVO>();
            typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetTypeByClass(FeedbackStatus);
            if (types != null)
            {
                StatusList.AddRange(types);
            }

        }

        /// <summary>
        /// Same shape as LoadFeedbackCategoryList, keyed by FeedbackType.
        /// </summary>
        public void LoadFeedbackTypeList()
        {
            FeedbackTypeList = new BindableCollection<typeVO>();
            try
            {
                typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(FeedbackType);
                if (types != null)
                {
                    FeedbackTypeList.AddRange(types);
                }
            }
            catch (System.Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }

        }
        /// <summary>
        /// Local, uncaught variant of LoadFeedbackTypeList.
        /// </summary>
        public void LoadFeedbackTypeList_Local()
        {
            FeedbackTypeList = new BindableCollection<typeVO>();
            typeVO[] types = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().GetTypeByClass(FeedbackType);
            if (types != null)
            {
                FeedbackTypeList.AddRange(types);
            }

        }

        /// <summary>
        /// Replacing the whole collection raises a property change. Items added later via AddRange
        /// are reported through the collection's own change events instead.
        /// </summary>
        public BindableCollection<Person> AccountableStaffList
        {
            get { return _accountableStaffList; }
            set
            {
                _accountableStaffList = value;
                NotifyOfPropertyChange(() => AccountableStaffList);
            }
        }
        public BindableCollection<Person> AssignedStaffList
        {
            get { return _assignedStaffList; }
            set
            {
                _assignedStaffList = value;
                NotifyOfPropertyChange(() => AssignedStaffList);
            }
        }
        public BindableCollection<Person> StaffList
        {
            get { return _staffList; }
            set
            {
                _staffList = value;
                NotifyOfPropertyChange(() => StaffList);
            }
        }
        public BindableCollection<typeVO> FeedbackCategoryList
        {
            get { return _feedbackCategoryList; }
            set
            {
                _feedbackCategoryList = value;
                NotifyOfPropertyChange(() => FeedbackCategoryList);
            }
        }
        public BindableCollection<typeVO> FeedbackPriorityList
        {
            get { return _feedbackPriorityList; }
            set
            {
                _feedbackPriorityList = value;
                NotifyOfPropertyChange(() => FeedbackPriorityList);
            }
        }
        public BindableCollection<typeVO> StatusList
        {
            get { return _statusList; }
            set
            {
                _statusList = value;
                NotifyOfPropertyChange(() => StatusList);
            }
        }
        public BindableCollection<string> ReactionList
        {
            get { return _reactionList; }
            set
            {
                _reactionList = value;
                NotifyOfPropertyChange(() => ReactionList);
            }
        }

        public BindableCollection<typeVO> FeedbackTypeList
        {
            get { return _feedbackTypeList; }
            set
            {
                _feedbackTypeList = value;
                NotifyOfPropertyChange(() => FeedbackTypeList);
            }
        }
        /// <summary>
        /// Plain string holder, separate from SelectedAccountableStaff; nothing in this class keeps
        /// the two in step.
        /// </summary>
        public string AccountableStaffCode
        {
            get { return _accountableStaffCode; }
            set
            {
                _accountableStaffCode = value;
                NotifyOfPropertyChange(() => AccountableStaffCode);
            }
        }
        public string AssignedPersonCode
        {
            get { return _assignedPersonCode; }
            set
            {
                _assignedPersonCode = value;
                NotifyOfPropertyChange(() => AssignedPersonCode);
            }
        }

        /// <summary>
        /// Replacing ComplaintVO raises a change only for ComplaintVO itself, not for CustomerID,
        /// CustomerName or Telephone, which read through it.
        /// </summary>
        public ComplaintVO ComplaintVO
        {
            get { return _complaintVO; }
            set
            {
                _complaintVO = value;
                NotifyOfPropertyChange(() => ComplaintVO);
            }
        }

        /// <summary>
        /// Reads and writes ComplaintVO.CustomerCode directly, so it throws if ComplaintVO is still
        /// null, as it is after the empty constructor until a load method runs.
        /// </summary>
        public string CustomerID
        {
            get { return ComplaintVO.CustomerCode; }
            set
            {
                // The input is trimmed before storage, so " C001 " is stored and read back as
                // "C001".
                ComplaintVO.CustomerCode = StringHelper.Trim(value);
                NotifyOfPropertyChange(() => CustomerID);
            }
        }

        /// <summary>
        /// Stored on ComplaintVO as given, with no trimming, unlike CustomerID.
        /// </summary>
        public string CustomerName
        {
            get { return ComplaintVO.CustomerName; }
            set
            {
                ComplaintVO.CustomerName = value;
                NotifyOfPropertyChange(() => CustomerName);
            }
        }

        /// <summary>
        /// Stored on ComplaintVO untrimmed; like the other forwarding properties, it needs a
        /// non-null ComplaintVO.
        /// </summary>
        public string Telephone
        {
            get { return ComplaintVO.Telephone; }
            set
            {
                ComplaintVO.Telephone = value;
                NotifyOfPropertyChange(() => Telephone);
            }
        }

        /// <summary>
        /// The selection is kept only in this model; nothing here copies it into ComplaintVO.
        /// </summary>
        public typeVO SelectedFeedbackType
        {
            get { return _selectedFeedbackType; }
            set
            {
                _selectedFeedbackType = value;
                NotifyOfPropertyChange(() => SelectedFeedbackType);
            }
        }

        public typeVO SelectedCategoryType
        {
            get { return _selectedCategoryType; }
            set
            {
                _selectedCategoryType = value;
                NotifyOfPropertyChange(() => SelectedCategoryType);
            }
        }

        public typeVO SelectedPriorityType
        {
            get { return _selectedPriorityType; }
            set
            {
                _selectedPriorityType = value;
                NotifyOfPropertyChange(() => SelectedPriorityType);
            }
        }

        public typeVO SelectedStatusType
        {
            get { return _selectedStatusType; }
            set
            {
                _selectedStatusType = value;
                NotifyOfPropertyChange(() => SelectedStatusType);
            }
        }
        /// <summary>
        /// Holds the chosen Person from AccountableStaffList; setting it does not update
        /// AccountableStaffCode.
        /// </summary>
        public Person SelectedAccountableStaff
        {
            get { return _selectedAccountableStaff; }
            set
            {
                _selectedAccountableStaff = value;
                NotifyOfPropertyChange(() => SelectedAccountableStaff);
            }
        }
        /// <summary>
        /// Holds the chosen Person from AssignedStaffList; setting it does not update
        /// AssignedPersonCode.
        /// </summary>
        public Person SelectedAssignedPerson
        {
            get { return _selectedAssignedPerson; }
            set
            {
                _selectedAssignedPerson = value;
                NotifyOfPropertyChange(() => SelectedAssignedPerson);
            }
        }
    }
}
