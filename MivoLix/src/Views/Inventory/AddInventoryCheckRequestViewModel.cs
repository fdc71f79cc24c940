/*
 * Backs the screen for raising an inventory check request. The constructor works out the view
 * permission and calls Initialize. Initialize creates empty bindable lists and queues one job on
 * m_JobDispatcher. That job fills the counter, inventory type, axis, franchise, category and
 * function lists from the user, inventory and master data services. Save attaches the Counter
 * validator, stops on a validation error, then queues a job that stamps the request, sends it
 * through addInventoryCheck and reports the outcome, followed by a job that clears the busy state.
 * IsInProgress is shared by Save, Close and CanClose so that a second save is refused and closing
 * is guarded while work is pending.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using MivoLix.Views.Common;
using EntLib = Microsoft.Practices.EnterpriseLibrary;
using System.ServiceModel;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;

using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.UserServices;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Models.InventoryCheck;
using searchTextVO = BriviRen.WSProxy.WcfUserService.searchTextVO;
using inventorySCO = BriviRen.WSProxy.WcfInventoryService.inventorySCO;

namespace MivoLix.Views.Inventory
{
    public class AddInventoryCheckRequestViewModel : MDITabViewBase<ISSMInventoryService>
    {
        #region UIProperties

        /// <summary>
        /// Inventories found for the current staff member's counter codes, filled by LoadCounter.
        /// Each list setter here swaps the whole collection and raises a change notification, so
        /// bindings follow the new instance.
        /// </summary>
        private BindableCollection<inventoryVO> _counterList;
        public BindableCollection<inventoryVO> CounterList
        {
            get
            {
                return _counterList;
            }
            set
            {
                _counterList = value;
                NotifyOfPropertyChange(() => CounterList);
            }
        }

        private BindableCollection<typeVO> _inventoryTypeList;
        public BindableCollection<typeVO> InventoryTypeList
        {
            get
            {
                return _inventoryTypeList;
            }
            set
            {
                _inventoryTypeList = value;
                NotifyOfPropertyChange(() => InventoryTypeList);
            }
        }

        /// <summary>
        /// The four product hierarchy lists are replaced only when the service returns a non-null
        /// array. Otherwise they keep the empty collection created in Initialize.
        /// </summary>
        private BindableCollection<itemClassVO> _axisList;
        public BindableCollection<itemClassVO> AxisList
        {
            get
            {
                return _axisList;
            }
            set
            {
                _axisList = value;
                NotifyOfPropertyChange(() => AxisList);
            }
        }

        private BindableCollection<itemClassVO> _franchiseList;
        public BindableCollection<itemClassVO> FranchiseList
        {
            get
            {
                return _franchiseList;
            }
            set
            {
                _franchiseList = value;
                NotifyOfPropertyChange(() => FranchiseList);
            }
        }

        private BindableCollection<itemClassVO> _categoryList;
        public BindableCollection<itemClassVO> CategoryList
        {
            get
            {
                return _categoryList;
            }
            set
            {
                _categoryList = value;
                NotifyOfPropertyChange(() => CategoryList);
            }
        }

        private BindableCollection<itemClassVO> _functionList;
        public BindableCollection<itemClassVO> FunctionList
        {
            get
            {
                return _functionList;
            }
            set
            {
                _functionList = value;
                NotifyOfPropertyChange(() => FunctionList);
            }
        }

        /// <summary>
        /// The request being entered. Save attaches the validator to it and converts it with
        /// PutInventoryCheckVO before sending.
        /// </summary>
        private InventoryCheckDTO _inventoryCheck;
        public InventoryCheckDTO InventoryCheck
        {
            get
            {
                return _inventoryCheck;
            }
            set
            {
                _inventoryCheck = value;
                NotifyOfPropertyChange(() => InventoryCheck);
            }
        }

        /// <summary>
        /// An auto-property raises no change notification itself, so the constructor raises one
        /// after assigning it.
        /// </summary>
        public bool CanViewList { get; set; }
        #endregion

        #region OnGetError

        /// <summary>
        /// Validation callback attached to InventoryCheck.OnGetError. It returns null, meaning no
        /// error, for a null sender, an empty property name or any property other than Counter.
        /// </summary>
        private string OnValidateInventoryCheck(InventoryCheckDTO sender, string propertyName)
        {
            if (sender == null || String.IsNullOrEmpty(propertyName)) return null;

            string error = null;

            // For example, propertyName "Counter" with no counter chosen yields the MSG_INP_001
            // text formatted with "Counter".
            if (propertyName == "Counter" && sender.Counter == null)
            {
                error = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Counter");
            }

            return error;
        }

        #endregion OnGetError

        #region Constructors

        /// <summary>
        /// Created once in Initialize and shared by the load job and both jobs queued by Save.
        /// </summary>
        private CALDAVIODispatcher m_JobDispatcher;

        public AddInventoryCheckRequestViewModel()
        {
            CanViewList = HavePermission(ListOperationName_New.V_Phy_Count_His);
            NotifyOfPropertyChange(() => CanViewList);

            CheckPermission(ListOperationName_New.A_Phy_Count_Req);

            IconLogo = "../../../images/NavigatorIcon/NewIcon/btn_inventory_check_request.png";
            DisplayName =  LanguageResource.Title_AddInventoryCheckRequest;

           Initialize();
        }

        #region Initialize

        /// <summary>
        /// Assigns fresh empty collections and a new InventoryCheckDTO, then queues the service
        /// loads as a single job rather than calling the services directly.
        /// </summary>
        protected void Initialize()
        {
            logWriter.Write("AddInventoryCheckRequestViewModel initializing...", "General");

            // The empty collections go in first, so bindings never see null while the queued job
            // is still loading.
            CounterList = new BindableCollection<inventoryVO>();
            InventoryTypeList = new BindableCollection<typeVO>();
            AxisList = new BindableCollection<itemClassVO>();
            FranchiseList = new BindableCollection<itemClassVO>();
            CategoryList = new BindableCollection<itemClassVO>();
            FunctionList = new BindableCollection<itemClassVO>();
            InventoryCheck = new InventoryCheckDTO();

            if (m_JobDispatcher == null)
            {
                m_JobDispatcher = new CALDAVIODispatcher(true);
            }

            // Loads run in a fixed order inside one try block, so an exception stops every load
            // after it.
            m_JobDispatcher.AddJob(delegate()
            {
                try
                {
                    LoadCounter();
                    LoadInventoryType();
                    LoadAxis();
                    LoadFranchise();
                    LoadCategory();
                    LoadFunction();
                }
                catch (Exception ex)
                {
                    // HandleException returns true when the policy asks for a rethrow; otherwise
                    // the exception is swallowed. For example, if LoadAxis throws and is
                    // swallowed, the franchise, category and function lists stay empty.
                    if (EntLib.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Server Policy"))
                        throw;
                }
            });
        }

        #region LoadCounter
        
        /// <summary>
        /// Two lookups: first the current user's staff record, then the inventories listed in that
        /// record's counterCodes.
        /// </summary>
        private void LoadCounter()
        {
            IUserService userServiceProxy = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
            staffSCO SCO = new staffSCO();
            SCO.deleteFlag = false;
            SCO.deleteFlagSpecified = true;
            // Only staff records not flagged as deleted and whose staff code equals the signed-in
            // user's are searched for; the Specified flags make the service send the value-type
            // filters.
            SCO.staffCode = new searchTextVO() { eq = securityService.CurrentUser.StaffCode };
            staffVO[] lststaffResult = userServiceProxy.searchStaff(SCO);
            staffVO staffResult = new staffVO();
            // The first matching staff record is used. With none, the method returns and
            // CounterList keeps the empty collection from Initialize.
            if (lststaffResult != null && lststaffResult.Length > 0)
                staffResult = lststaffResult[0];
            else
                return;

            CounterList = new BindableCollection<inventoryVO>();
            inventorySCO inventorySCO = new inventorySCO();
            inventorySCO.deleteFlag = false;
            inventorySCO.deleteFlagSpecified = true;
            inventorySCO.channel = Config.GetInstance.Terminal.Channel;
            // Restricts the search to inventory type 1; eqSpecified must be true for the eq value
            // to be sent.
            inventorySCO.inventoryType = new BriviRen.WSProxy.WcfInventoryService.searchNumberVO()
                {
                    eq = 1d,
                    eqSpecified = true
                };
            // Limits the search to the counters assigned to the staff member, in the terminal's
            // configured channel.
            inventorySCO.inventoryCodes = staffResult.counterCodes;
            inventorySCO.channel = Config.GetInstance.Terminal.Channel;
            inventoryVO[] results = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(inventorySCO);
            if (results != null)
            {
                CounterList.AddRange(results);
            }
        }
        #endregion

        #region LoadInventoryType
        
        private void LoadInventoryType()
        {
            // The list is replaced before the service call, so a null result leaves it empty.
            InventoryTypeList = new BindableCollection<typeVO>();
            typeVO[] temp = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetTypeByClass(TypeClass.SUFIX_INVENTORY);
            if (temp != null)
            {
                InventoryTypeList.AddRange(temp);
            }
        }
        #endregion

        #region LoadAxis
        
        private void LoadAxis()
        {
            itemClassVO[] lstResults = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_AXE);
            if (lstResults != null)
            {
                AxisList = new BindableCollection<itemClassVO>(lstResults);
            }
        }
        #endregion

        #region LoadFranchise
        
        private void LoadFranchise()
        {
            itemClassVO[] lstResults = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_FRANCHISE);
            if (lstResults != null)
            {
                FranchiseList = new BindableCollection<itemClassVO>(lstResults);
            }
        }
        #endregion

        #region LoadFunction
        
        private void LoadFunction()
        {
            itemClassVO[] lstResults = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_FUNCTION);
            if (lstResults != null)
            {
                FunctionList = new BindableCollection<itemClassVO>(lstResults);
            }
        }
        #endregion

        #region LoadCategory
        
        private void LoadCategory()
        {
            itemClassVO[] lstResults = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetProductHierarchyByClass(TypeClass.ITEM_CLASS_CATEGORY);
            if (lstResults != null)
            {
                CategoryList = new BindableCollection<itemClassVO>(lstResults);
            }
        }
        #endregion

        #endregion Initialize

        #endregion Constructors

        #region UI Control Functions

        #region Save

        /// <summary>
        /// Validates, then sends the request on the dispatcher instead of the calling thread, and
        /// shows the outcome.
        /// </summary>
        public void Save() 
        {
            // Refuses a second save while one is still pending.
            if (IsInProgress)
                return;

            // Attaches the validator only when no handler is set, so repeated Save calls don't
            // subscribe it again.
            if (InventoryCheck.OnGetError == null)
            {
                InventoryCheck.OnGetError += OnValidateInventoryCheck;
            }

            // Self-assignment runs the setter only to raise a change notification for
            // InventoryCheck after the validator is attached.
            InventoryCheck = InventoryCheck;

            // Any non-null FistError stops the save before a job is queued, and the busy state
            // stays untouched.
            if (InventoryCheck.FistError != null) return;

            JobWithoutParam job = new JobWithoutParam(() =>
                {
                    inventoryCheckVO checkResult = new inventoryCheckVO();

                    try
                    {
                        // The request is stamped with the signed-in staff code, status 0, the
                        // current time and FirstCheck = true just before conversion.
                        InventoryCheck.StaffCode = securityService.CurrentUser.StaffCode;
                        InventoryCheck.StatusCode = 0;
                        InventoryCheck.CreateDate = System.DateTime.Now;
                        InventoryCheck.FirstCheck = true;

                        checkResult = InventoryCheck.PutInventoryCheckVO();

                        long result = dataService.addInventoryCheck(checkResult);

                        // A result of -1 is taken as a rejected save: the status shows Failed, no
                        // dialog appears and the tab stays open.
                        if (result == -1L)
                        {
                            CurrentTaskStatus = LanguageResource.Failed;
                            IsInProgress = false;
                            return;
                        }

                        IsInProgress = false;
                        CurrentTaskStatus = LanguageResource.Success;

                        // On success the confirmation dialog is shown, then the tab closes.
                        DialogHelper.ShowInformationMessage(LanguageResource.MsgDataSavedSuccess);

                        TryClose();

                    }
                    catch (Exception ex)
                    {
                        IsInProgress = false;
                        CurrentTaskStatus = LanguageResource.Error;

                        EntLib.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Server Policy");

                        // The inner exception's message is preferred when there is one.
                        string error = ex.InnerException == null ? ex.Message : ex.InnerException.Message;

                        FaultException<BriviRen.WSProxy.WcfReminderService.BusinessException> faultException = ex as FaultException<BriviRen.WSProxy.WcfReminderService.BusinessException>;

                        // A BusinessException fault replaces the text with the translated,
                        // localized error code.
                        if (faultException != null)
                        {
                            error = LanguageResource.GetLanguage(WSErrorCode.TranslateErrorCode((faultException as FaultException<BriviRen.WSProxy.WcfReminderService.BusinessException>).Detail.errorCode));
                        }

                        // The error dialog is posted through UIDispatcher rather than shown from
                        // inside the job.
                        Action action = delegate { DialogHelper.ShowErrorMessage(error); };
                        UIDispatcher.BeginInvoke(action);
                    }
                });
            // The busy flags are set before queuing, so the IsInProgress guard already holds when
            // the job starts.
            IsInProgress = true;
            IsBusy = Visibility.Visible;
            CurrentTaskStatus = LanguageResource.SendingDataToServer;
            m_JobDispatcher.AddJob(job);

            // Queued after the save job to clear both flags. The save job resets IsInProgress but
            // never hides IsBusy.
            m_JobDispatcher.AddJob(delegate()
            {
                    IsInProgress = false;
                    IsBusy = Visibility.Hidden;
            });  

        }
        #endregion Save

        #region CanClose
        /// <summary>
        /// While a save is pending, the user is asked whether to cancel before the base close logic
        /// runs.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (IsInProgress)
            {
                MessageBoxResult result = DialogHelper.ShowMessage(LanguageResource.TheApplicationIsBusyToProcess_DoYouWantToCancel, LanguageResource.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question);
                // Answering No returns without invoking the callback, so the close does not go
                // ahead.
                if (MessageBoxResult.No == result)
                {
                    return;
                }
            }
            base.CanClose(callback);
        }


        #endregion CanClose

        #region Close

        /// <summary>
        /// Closes quietly only when no save is pending; otherwise the call does nothing.
        /// </summary>
        public void Close()
        {
            if (IsInProgress) return;

            this.TryClose();
        }
        #endregion Close
        #endregion UI Control Functions
    }
}
